using System;
using System.ComponentModel;

namespace Csla.WORMapper.Util
{
	/// <summary>
	/// The properties a grid shows for the items of a list: the item type's browsable properties.
	/// </summary>
	public static class ListBindingHelper
	{
		public static PropertyDescriptorCollection GetListItemProperties(Type itemType)
		{
			return TypeDescriptor.GetProperties(itemType, new Attribute[] { BrowsableAttribute.Yes });
		}

		/// <summary>The list behind a data source (an IListSource gives its list; anything else is itself).</summary>
		public static object GetList(object dataSource)
		{
			return System.Windows.Forms.ListBindingHelper.GetList(dataSource);
		}
	}
}
