/*
 * Lets a property grid show an object whose properties are defined at run time: the grid asks this
 * object's ICustomTypeDescriptor for its properties and gets whatever PropertyDescriptorCollection
 * is stored in PropDescCol. The collection starts empty and can be swapped wholesale through the
 * property, so the visible properties change with no new type. Attributes and events come back as
 * empty collections, and the converter, editor, names and defaults come back null.
 */
using System;
using System.ComponentModel;

namespace Zenvifen.Res.Gui
{
	/// <summary>
	/// CustomTypeDescriptor's type abstraction of dynamically redefinable item holder.
	/// 
	/// <see cref="System.Windows.Forms.PropertyGrid"/>
	/// <see cref="System.ComponentModel.PropertyDescriptorCollection"/>
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class CResHolderItem : ICustomTypeDescriptor
	{
		#region Constructors

		public CResHolderItem()
		{
			try
			{
				// Starting with an empty collection means GetProperties returns a usable
				// collection until someone assigns null to PropDescCol.
				_PropDescCol = new PropertyDescriptorCollection (null);
			}
			catch
			{
				throw;
			}
		}

		#endregion // Constructors

		#region Fields

		protected PropertyDescriptorCollection _PropDescCol;

		#endregion // Fields

		#region Properties

		/// <summary>
		/// Replacing the collection takes effect the next time a grid asks for properties, since
		/// both GetProperties overloads read this field directly.
		/// </summary>
		public PropertyDescriptorCollection PropDescCol
		{
			get { return _PropDescCol; }
			set { _PropDescCol = value; }
		}

		#endregion // Properties

		#region Abstract.
		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return new AttributeCollection(null);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return null;
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return null;
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return null;
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return null;
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			return null;
		}

		object ICustomTypeDescriptor.GetEditor(Type EditorBaseType)
		{
			return null;
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return new EventDescriptorCollection(null);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] Attributes)
		{
			return new EventDescriptorCollection(null);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return _PropDescCol;
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] Attributes)
		{
			// The attribute filter is ignored, so the same collection is returned whatever
			// attributes the caller asks for.
			return _PropDescCol;
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor PropDesc)
		{
			// Every descriptor is told that this object owns the property values, so reads and
			// writes go to this holder.
			return this;
		} 
		#endregion /// Abstract.
	}
}
