using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// The main grid's "..." editor of a resource: CResHolderTypeEditorForm shows the resource's
	/// value in each culture of the set, and the values changed there are written back.
	/// </summary>
	public class CResHolderTypeEditor : UITypeEditor
	{
		/// <summary>
		/// The descriptor of the resource edited.
		/// </summary>
		protected CResHolderDescriptor Descriptor;

		/// <summary>
		/// The name of the main culture, whose value the descriptor shows.
		/// </summary>
		public string MainCultureInfoName;

		/// <summary>
		/// The editor window.
		/// </summary>
		public CResHolderTypeEditorForm UIEditor;

		public CResHolderTypeEditor(CResHolderDescriptor Descriptor, Type ResourceType)
		{
			try
			{
				this.Descriptor = Descriptor;
				UIEditor = new CResHolderTypeEditorForm();
			}
			catch
			{
				throw;
			}
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext Context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Shows the resource in each culture of the holder (Context.Instance), then writes each
		/// changed value into its culture; the main culture's value goes to the descriptor too.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext Context, IServiceProvider Provider, object Value)
		{
			CResHolder ResHolder = (CResHolder) Context.Instance;
			CResHolderItem ResHolderItem = new CResHolderItem();

			foreach (string CultureInfoName in ResHolder.CultureInfoNames)
			{
				object CultureValue = ResHolder.GetResources(CultureInfoName)[Descriptor.ResourceName];
				string Label = CResHolder.GetCultureInfoLabel(CultureInfoName);

				if (CultureValue != null)
				{
					ResHolderItem.PropDescCol.Add(new CResHolderItemDescriptor(ResHolderItem, Label, CultureValue));
				}
				else
				{
					ResHolderItem.PropDescCol.Add(new CResHolderItemDescriptor(ResHolderItem, Label, Descriptor.ResourceType));
				}
			}

			UIEditor.PropGrid.SelectedObject = ResHolderItem;

			IWindowsFormsEditorService EditorService = (Provider == null) ? null : (IWindowsFormsEditorService) Provider.GetService(typeof(IWindowsFormsEditorService));
			if (EditorService != null)
			{
				EditorService.ShowDialog(UIEditor);
			}
			else
			{
				UIEditor.ShowDialog();
			}

			foreach (string CultureInfoName in ResHolder.CultureInfoNames)
			{
				CResHolderItemDescriptor ItemDescriptor = (CResHolderItemDescriptor) ResHolderItem.PropDescCol.Find(CResHolder.GetCultureInfoLabel(CultureInfoName), false);

				if (ItemDescriptor.DirtyFlag)
				{
					ResHolder.GetResources(CultureInfoName)[Descriptor.ResourceName] = ItemDescriptor.ResourceValue;

					if (CultureInfoName == MainCultureInfoName)
					{
						Descriptor.ResourceValue = ItemDescriptor.ResourceValue;
					}
				}
			}

			return Descriptor.ResourceValue;
		}
	}
}
