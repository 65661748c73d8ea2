// Stand-in for DevExpress: the data-source reading shared by the grid, lookups and reports (a list source's
// list and the properties of its items), written out here because Mono's ListBindingHelper lacks parts of it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace DevExpress.Data
{
	internal static class ListHelper
	{
		/// <summary>The list a data source stands for (a DataTable's view, an IListSource's list, a DataSet member's table).</summary>
		public static object GetList(object dataSource, string dataMember = null)
		{
			if (dataSource == null)
				return null;
			DataSet ds = dataSource as DataSet;
			if (ds != null && !string.IsNullOrEmpty(dataMember))
			{
				DataTable t = ds.Tables[dataMember];
				return t == null ? null : t.DefaultView;
			}
			object list = dataSource is IListSource ? ((IListSource)dataSource).GetList() : dataSource;
			if (!string.IsNullOrEmpty(dataMember) && list != null)
			{
				PropertyDescriptor pd = GetItemProperties(list).Find(dataMember, true);
				object first = FirstItem(list);
				if (pd != null && first != null)
					return pd.GetValue(first);
			}
			return list;
		}

		private static object FirstItem(object list)
		{
			IEnumerable e = list as IEnumerable;
			if (e == null || list is string)
				return list;
			foreach (object o in e)
				return o;
			return null;
		}

		/// <summary>The properties of the list's items: the typed list's, the element type's, or the first item's.</summary>
		public static PropertyDescriptorCollection GetItemProperties(object list)
		{
			if (list == null)
				return PropertyDescriptorCollection.Empty;
			ITypedList typed = list as ITypedList;
			if (typed != null)
				return typed.GetItemProperties(null);
			Type element = ElementType(list.GetType());
			if (element != null && element != typeof(object))
				return TypeDescriptor.GetProperties(element);
			object first = FirstItem(list);
			return first == null ? PropertyDescriptorCollection.Empty : TypeDescriptor.GetProperties(first);
		}

		private static Type ElementType(Type listType)
		{
			if (listType.IsArray)
				return listType.GetElementType();
			foreach (Type i in new[] { listType }.Concat(listType.GetInterfaces()))
				if (i.IsGenericType && (i.GetGenericTypeDefinition() == typeof(IList<>) || i.GetGenericTypeDefinition() == typeof(IEnumerable<>)))
					return i.GetGenericArguments()[0];
			return null;
		}
	}
}
