using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Resources;

namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// The resource set being edited: each culture's resources by name, read from Base.resx and its
	/// sibling Base.culture.resx files. As the main grid's selected object it holds one
	/// CResHolderDescriptor per resource name, valued from the main culture.
	/// </summary>
	public class CResHolder : CResHolderItem
	{
		/// <summary>
		/// The label shown where the invariant culture's name would stand.
		/// </summary>
		public const string INVARIANT_CULTURE_NAME = "(Invariant)";

		/// <summary>
		/// The extension of every file of the set.
		/// </summary>
		public const string FILE_EXTENSION = ".resx";

		public enum SELECT_TYPE
		{
			RESOURCE_KEY,
			RESOURCE_VALUE,
			RESOURCE_EMPTY
		}

		public enum ORDER_BY
		{
			RESOURCE_NAME,
			CULTURE_INFO_NAME
		}

		/// <summary>
		/// The set starts with the main culture, the invariant one, and no resources.
		/// </summary>
		public CResHolder()
		{
			try
			{
				LocRM = new ResourceManager("Resources.ResItLib", Assembly.GetExecutingAssembly());
				GetResources(MainCultureInfoName);
			}
			catch
			{
				throw;
			}
		}

		#region Members

		private ResourceManager LocRM;

		/// <summary>
		/// The names of the set's cultures; "" stands for the invariant culture.
		/// </summary>
		public ArrayList CultureInfoNames = new ArrayList();

		/// <summary>
		/// Each culture's resources (a Hashtable of values by resource name), by culture name.
		/// </summary>
		public Hashtable CultureResources = new Hashtable();

		/// <summary>
		/// The culture whose values the main grid shows.
		/// </summary>
		public string MainCultureInfoName = CultureInfo.InvariantCulture.Name;

		/// <summary>
		/// Folder and base file name of the set's files; null while the set has no files.
		/// </summary>
		public string DirectoryName;
		public string BaseFileName;

		#endregion

		#region Methods

		/// <summary>
		/// The name shown for a culture: its own, or INVARIANT_CULTURE_NAME for the invariant one.
		/// </summary>
		public static string GetCultureInfoLabel(string CultureInfoName)
		{
			return (CultureInfoName == "") ? INVARIANT_CULTURE_NAME : CultureInfoName;
		}

		/// <summary>
		/// A culture's resources; a culture that the set lacks is added to it, empty.
		/// </summary>
		public Hashtable GetResources(string CultureInfoName)
		{
			if (CultureResources.Contains(CultureInfoName) == false)
			{
				CultureInfoNames.Add(CultureInfoName);
				CultureResources[CultureInfoName] = new Hashtable();
			}
			return (Hashtable) CultureResources[CultureInfoName];
		}

		/// <summary>
		/// The file that holds a culture's resources: Base.resx or Base.culture.resx.
		/// </summary>
		public string GetFileName(string CultureInfoName)
		{
			return Path.Combine(DirectoryName, BaseFileName + ((CultureInfoName == "") ? "" : "." + CultureInfoName) + FILE_EXTENSION);
		}

		/// <summary>
		/// True if Name is the name of a known culture other than the invariant one.
		/// </summary>
		protected static bool IsCultureInfoName(string Name)
		{
			foreach (CultureInfo CI in CultureInfo.GetCultures(CultureTypes.AllCultures))
			{
				if (Name != "" && CI.Name == Name)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Loads the set that FileName belongs to, the invariant file or a culture's, with every
		/// sibling Base.culture.resx in its folder.
		/// </summary>
		/// <exception cref="Exception" />
		public void Load(string FileName)
		{
			try
			{
				if (File.Exists(FileName) == false)
				{
					throw new FileNotFoundException(LocRM.GetString("CResHolder_MsgTxt_FileNotFound") + " " + FileName, FileName);
				}

				DirectoryName = Path.GetDirectoryName(Path.GetFullPath(FileName));
				BaseFileName = Path.GetFileNameWithoutExtension(FileName);
				if (IsCultureInfoName(Path.GetExtension(BaseFileName).TrimStart('.')))
				{
					BaseFileName = Path.GetFileNameWithoutExtension(BaseFileName);
				}

				if (File.Exists(GetFileName(MainCultureInfoName)))
				{
					ReadFile(MainCultureInfoName);
				}

				foreach (string SiblingFileName in Directory.GetFiles(DirectoryName, BaseFileName + ".*" + FILE_EXTENSION))
				{
					string CultureInfoName = Path.GetFileNameWithoutExtension(SiblingFileName).Substring(BaseFileName.Length + 1);
					if (IsCultureInfoName(CultureInfoName))
					{
						ReadFile(CultureInfoName);
					}
				}

				BuildPropDescCol();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Reads a culture's file into its resources.
		/// </summary>
		protected void ReadFile(string CultureInfoName)
		{
			Hashtable Resources = GetResources(CultureInfoName);
			ResXResourceReader Reader = new ResXResourceReader(GetFileName(CultureInfoName));
			Reader.BasePath = DirectoryName;
			try
			{
				foreach (DictionaryEntry Entry in Reader)
				{
					Resources[Entry.Key] = Entry.Value;
				}
			}
			finally
			{
				Reader.Close();
			}
		}

		/// <summary>
		/// Writes every culture to its file.
		/// </summary>
		/// <exception cref="Exception" />
		public void Save()
		{
			try
			{
				foreach (string CultureInfoName in CultureInfoNames)
				{
					Hashtable Resources = (Hashtable) CultureResources[CultureInfoName];
					ArrayList ResourceNames = new ArrayList(Resources.Keys);
					ResourceNames.Sort();

					ResXResourceWriter Writer = new ResXResourceWriter(GetFileName(CultureInfoName));
					try
					{
						foreach (string ResourceName in ResourceNames)
						{
							Writer.AddResource(ResourceName, Resources[ResourceName]);
						}
						Writer.Generate();
					}
					finally
					{
						Writer.Close();
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Writes the set to other files, which it belongs to from then on.
		/// </summary>
		/// <exception cref="Exception" />
		public void SaveIn(string DirectoryName, string BaseFileName)
		{
			this.DirectoryName = DirectoryName;
			this.BaseFileName = BaseFileName;
			Save();
		}

		/// <summary>
		/// Builds one descriptor per resource name of any culture.
		/// </summary>
		protected void BuildPropDescCol()
		{
			_PropDescCol = new PropertyDescriptorCollection(null);

			foreach (string CultureInfoName in CultureInfoNames)
			{
				foreach (DictionaryEntry Entry in (Hashtable) CultureResources[CultureInfoName])
				{
					if (_PropDescCol.Find((string) Entry.Key, false) == null)
					{
						AddDescriptor((string) Entry.Key, (Entry.Value == null) ? typeof(object) : Entry.Value.GetType());
					}
				}
			}
		}

		/// <summary>
		/// Adds a resource's descriptor, valued from the main culture where it holds the resource,
		/// else with ResourceType's prototype value.
		/// </summary>
		protected void AddDescriptor(string ResourceName, Type ResourceType)
		{
			CResHolderDescriptor Descriptor = new CResHolderDescriptor(this, ResourceName, ResourceType, MainCultureInfoName);
			Hashtable MainResources = (Hashtable) CultureResources[MainCultureInfoName];

			if (MainResources != null && MainResources[ResourceName] != null)
			{
				Descriptor.ResourceValue = MainResources[ResourceName];
			}
			_PropDescCol.Add(Descriptor);
		}

		/// <summary>
		/// Throws if the set already holds a resource of that name.
		/// </summary>
		protected void CheckNewResourceName(string ResourceName)
		{
			if (_PropDescCol.Find(ResourceName, false) != null)
			{
				throw new ArgumentException(LocRM.GetString("CResHolder_MsgTxt_ResourceExists") + " " + ResourceName);
			}
		}

		/// <summary>
		/// Adds a resource to the main culture, with ResourceType's prototype value.
		/// </summary>
		/// <exception cref="Exception" />
		public void AddResource(string ResourceName, Type ResourceType)
		{
			try
			{
				CheckNewResourceName(ResourceName);
				GetResources(MainCultureInfoName)[ResourceName] = CPropertyDescriptorUtility.GetPrototypeValue(ResourceType);
				AddDescriptor(ResourceName, ResourceType);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Renames a resource in every culture.
		/// </summary>
		/// <exception cref="Exception" />
		public void RenameResource(string ResourceNameOld, string ResourceNameNew)
		{
			try
			{
				if (ResourceNameNew == ResourceNameOld)
				{
					return;
				}
				CheckNewResourceName(ResourceNameNew);

				foreach (Hashtable Resources in CultureResources.Values)
				{
					if (Resources.Contains(ResourceNameOld))
					{
						Resources[ResourceNameNew] = Resources[ResourceNameOld];
						Resources.Remove(ResourceNameOld);
					}
				}

				CResHolderDescriptor Descriptor = (CResHolderDescriptor) _PropDescCol.Find(ResourceNameOld, false);
				_PropDescCol.Remove(Descriptor);
				AddDescriptor(ResourceNameNew, Descriptor.ResourceType);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Takes a culture out of the set; with PhysicalFiles its file is deleted too.
		/// </summary>
		/// <exception cref="Exception" />
		public void DeleteCulture(string CultureInfoName, bool PhysicalFiles)
		{
			try
			{
				if (PhysicalFiles && BaseFileName != null)
				{
					File.Delete(GetFileName(CultureInfoName));
				}

				CultureInfoNames.Remove(CultureInfoName);
				CultureResources.Remove(CultureInfoName);

				// Only a resource that no remaining culture holds loses its descriptor.
				foreach (CResHolderDescriptor Descriptor in new ArrayList(_PropDescCol))
				{
					bool Held = false;
					foreach (Hashtable Resources in CultureResources.Values)
					{
						Held = Held || Resources.Contains(Descriptor.ResourceName);
					}
					if (Held == false)
					{
						_PropDescCol.Remove(Descriptor);
					}
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// True if Text contains Catchword.
		/// </summary>
		protected static bool Contains(string Text, string Catchword, bool IgnoreCase)
		{
			return CultureInfo.InvariantCulture.CompareInfo.IndexOf(Text, Catchword, IgnoreCase ? CompareOptions.OrdinalIgnoreCase : CompareOptions.Ordinal) >= 0;
		}

		/// <summary>
		/// Lists the matches (CResHolderSelectItem) of a search: resources whose name contains
		/// Catchword, resources and cultures whose value contains it, or resources and cultures
		/// without a value; sorted as OrderBy says.
		/// </summary>
		/// <exception cref="Exception" />
		public ArrayList Search(SELECT_TYPE SearchRange, string Catchword, ORDER_BY OrderBy, bool IgnoreCase)
		{
			try
			{
				ArrayList Result = new ArrayList();

				foreach (CResHolderDescriptor Descriptor in _PropDescCol)
				{
					if (SearchRange == SELECT_TYPE.RESOURCE_KEY)
					{
						if (Contains(Descriptor.ResourceName, Catchword, IgnoreCase))
						{
							Result.Add(new CResHolderSelectItem(Descriptor.ResourceName, "", Descriptor.Category));
						}
						continue;
					}

					foreach (string CultureInfoName in CultureInfoNames)
					{
						object Value = ((Hashtable) CultureResources[CultureInfoName])[Descriptor.ResourceName];
						bool Match;

						if (SearchRange == SELECT_TYPE.RESOURCE_VALUE)
						{
							Match = Value != null && Contains(Value.ToString(), Catchword, IgnoreCase);
						}
						else
						{
							Match = Value == null || Value.Equals("");
						}

						if (Match)
						{
							Result.Add(new CResHolderSelectItem(Descriptor.ResourceName, GetCultureInfoLabel(CultureInfoName), Descriptor.Category));
						}
					}
				}

				if (OrderBy == ORDER_BY.CULTURE_INFO_NAME)
				{
					Result.Sort(new CResHolderSelectItemCultureInfoNameComparer());
				}
				else
				{
					Result.Sort(new CResHolderSelectItemResourceNameComparer());
				}
				return Result;
			}
			catch
			{
				throw;
			}
		}

		#endregion
	}
}
