using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// Represents a property on the property grid.
	/// </summary>
	public class CResHolderDescriptor: PropertyDescriptor
	{
		/// <summary>
		/// Create a new object.
		/// </summary>
		/// <param name="ResHolder">The resource holder object.</param>
		/// <param name="ResName">Name of the resource, which is created by this descriptor object.</param>
		/// <param name="ResValue">Value of the resource, which is created by this descriptor object.</param>
		/// <param name="MainCultureInfoName">The name of the main culture.</param>
		/// <exception cref="Exception" />
		public CResHolderDescriptor(CResHolder ResHolder, string ResName, object ResValue, string MainCultureInfoName): base(ResName, null)
		{
			try
			{
				this.ResHolder = ResHolder;
			
				if (ResValue != null)
				{
					// The resource type always follows the runtime type of the value; a null value
					// falls back to object.
					_ResourceType = ResValue.GetType();	
				}
				else
				{
					_ResourceType = typeof(object);
				}

				_ResourceValue = ResValue;

				// The editor must exist before ResourceName is assigned below, because the
				// ResourceName setter writes to TypeEditor.UIEditor.
				TypeEditor = new CResHolderTypeEditor(this, _ResourceType);
				TypeEditor.MainCultureInfoName = MainCultureInfoName;

				_MainCultureInfoName = MainCultureInfoName;
	
				ResourceName = ResName;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Create a new object.
		/// </summary>
		/// <param name="ResHolder">The resource holder object.</param>
		/// <param name="ResName">Name of the resource, which is created by this descriptor object.</param>
		/// <param name="ResType">Type of the resource, which is created by this descriptor object.</param>
		/// <param name="MainCultureInfoName">The name of the main culture.</param>
		/// <exception cref="Exception" />
		public CResHolderDescriptor(CResHolder ResHolder, string ResName, Type ResType, string MainCultureInfoName): base(ResName, null)
		{
			try
			{
				this.ResHolder = ResHolder;

				_ResourceType = ResType;
				// With only a type known, the value is a prototype built for that type, and
				// _ResourceType keeps the type that was passed in.
				_ResourceValue = CPropertyDescriptorUtility.GetPrototypeValue(ResType);

				TypeEditor = new CResHolderTypeEditor(this, _ResourceType);
				TypeEditor.MainCultureInfoName = MainCultureInfoName;

				_MainCultureInfoName = MainCultureInfoName;
	
				ResourceName = ResName;
			}
			catch
			{
				throw;
			}
		}

		#region Properties

		/// <summary>
		/// Stores the name of the main culture.
		/// </summary>
		protected string _MainCultureInfoName;
		/// <summary>
		/// Get and set the name of the main culture.
		/// </summary>
		public string MainCultureInfoName
		{
			get
			{
				return _MainCultureInfoName;
			}
			set
			{
				// The editor gets the culture name first so it stays in step with the descriptor.
				TypeEditor.MainCultureInfoName = value;
				_MainCultureInfoName = value;
			}
		}

		/// <summary>
		/// Stores the name of the resource linked with this descriptor.
		/// </summary>
		protected string _ResourceName;
		/// <summary>
		/// Get and set the name of the resource linked with this descriptor.
		/// </summary>
		public string ResourceName
		{
			get
			{
				return _ResourceName;
			}
			set
			{
				_ResourceName = value;

				TypeEditor.UIEditor.Text = _ResourceName;
			}
		}

		/// <summary>
		/// Stores the value of the resource linked with this descriptor.
		/// </summary>
		protected object _ResourceValue;
		/// <summary>
		/// Get and set the value of the resource linked with this descriptor.
		/// </summary>
		public object ResourceValue
		{
			get
			{
				return _ResourceValue;
			}
			set
			{
				// Setting a value also resets the type to the value's runtime type, or to object
				// when the value is null.
				_ResourceValue = value;

				if (_ResourceValue != null)
				{
					_ResourceType = _ResourceValue.GetType();	
				}
				else
				{
					_ResourceType = typeof(object);
				}
			}
		}

		/// <summary>
		/// Stores the type of the resource linked to this descriptor.
		/// </summary>
		protected Type _ResourceType;
		/// <summary>
		/// Get and set the type of the resource linked with this descriptor.
		/// </summary>
		public Type ResourceType
		{
			get
			{
				return _ResourceType;
			}
			set
			{
				// The type can only be changed while there is no value, so it never disagrees with
				// a stored value.
				if (_ResourceValue == null)
				{
					_ResourceType = value;	
				}			
			}
		}

		/// <summary>
		/// Get the name of the resource linked with this descriptor.
		/// </summary>
		public override string DisplayName
		{
			get
			{
				return(ResourceName);
			}
		}

		/// <summary>
		/// Get the type of the resource holder (parent of resource linked with this descriptor).
		/// </summary>
		public override Type ComponentType
		{
			get
			{
				return(ResHolder.GetType());
			}
		}

		/// <summary>
		/// Get the name of the type of the resource linked with this descriptor.
		/// </summary>
		public override string Category
		{
			get
			{
				// The grid groups entries by the short type name, such as "String" or "Bitmap".
				return(_ResourceType.Name);
			}
		}

		/// <summary>
		/// Is the resource linked with this descriptor read-only (should not be edited from UI level)?
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Get the type of the property shown on the property grid.
		/// </summary>
		public override Type PropertyType
		{
			get
			{
				// The grid always treats the property as a string; the real value type is handled
				// by the custom editor.
				return typeof(string);
			}
		}

		/// <summary>
		/// Should the value of the resource linked to this descriptor be reset?
		/// </summary>
		/// <param name="Component">The component to check for a reset capability. This parameter is ignored in this method.</param>
		public override bool CanResetValue(object Component)
		{
			return false;
		}

		/// <summary>
		/// Get the value of the resource linked with this descriptor.
		/// </summary>
		/// <param name="Component">The component with the resource for which to retrieve the value. This parameter is ignored in this method.</param>
		public override object GetValue(object Component)
		{
			return ResourceValue;
		}

		/// <summary>
		/// Reset the value of the resource linked to this descriptor.
		/// </summary>
		/// <param name="Component">The component with the resource which should be reset to its default value. This parameter is ignored in this method.</param>
		public override void ResetValue(object Component)
		{
		}

		/// <summary>
		/// Set the value of the resource linked to this descriptor.
		/// </summary>
		/// <param name="Component">The component with the resource which value should be set. This parameter is ignored in this method.</param>
		/// <param name="ResValue">The new value of the resource linked to this descriptor. This parameter is ignored in this method.</param>
		public override void SetValue(object Component, object ResValue)
		{
		}

		/// <summary>
		/// Should the value of the resource linked to this descriptor be persisted?
		/// </summary>
		/// <param name="Component">The component with the resource which should be serialized. This parameter is ignored in this method.</param>
		public override bool ShouldSerializeValue(object Component)
		{
			return false;
		}	

		/// <summary>
		/// Get a type editor (UITypeEditor instance) for this property (resource).
		/// </summary>
		/// <param name="EditorBaseType">UITypeEditor type, used to confirm whether the requested editor type is proper.</param>
		public override object GetEditor(Type EditorBaseType)
		{
			// Only requests for a UITypeEditor get the custom editor; any other editor type is
			// left to the base class.
			if (EditorBaseType == typeof(UITypeEditor))
			{
				// If the type editor wasn't created, create it now.
				if (TypeEditor == null)
				{
					TypeEditor = new CResHolderTypeEditor(this, _ResourceType);
					TypeEditor.MainCultureInfoName = _MainCultureInfoName;
				}

				return(TypeEditor);
			} 
			else
			{
				return base.GetEditor(EditorBaseType);
			}
		}

		#endregion

		#region Members

		/// <summary>
		/// TypeEditor instance handling this descriptor
		/// </summary>
		public CResHolderTypeEditor TypeEditor;

		/// <summary>
		/// CResHolder instance which is the container for all resources.
		/// </summary>
		protected CResHolder ResHolder;

		#endregion
	}
}
