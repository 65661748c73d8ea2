/*
 * Walks an object graph by reflection and replaces each "\n" in string data with a space, in
 * place. It recurses into collection items and class-typed properties. String elements of
 * indexable lists are rewritten directly, since strings are immutable.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Lorvomex.PL.Common.eArchive.DTO.Helpers
{
	public static class KsefInvoiceDTOHelper
	{
		public static void RemoveNewLineCharacters(object invoiceDTO)
		{
			if (invoiceDTO == null)
			{
				return;
			}
			PropertyInfo[] properties = invoiceDTO.GetType().GetProperties();
			foreach (PropertyInfo property in properties)
			{
				if (property.PropertyType == typeof(string))
				{
					string currentValue = (string)property.GetValue(invoiceDTO);
					if (!string.IsNullOrEmpty(currentValue))
					{
						// Only "\n" is replaced, so "a\r\nb" becomes "a\r b". A non-empty string
						// property without a setter makes SetValue throw.
						currentValue = currentValue.Replace("\n", " ");
						property.SetValue(invoiceDTO, currentValue);
					}
				}
				else if (typeof(IEnumerable).IsAssignableFrom(property.PropertyType))
				{
					IEnumerable list = (IEnumerable)property.GetValue(invoiceDTO, null);
					if (list != null)
					{
						foreach (var item in list)
						{
							RemoveNewLineCharacters(item);
						}
						// Recursing into a string item can't change that item, so string elements
						// are replaced here by index: ["x\ny"] becomes ["x y"]. Arrays count as
						// IList too.
						IList indexedList = list as IList;
						if (indexedList != null)
						{
							for (int i = 0; i < indexedList.Count; i++)
							{
								string text = indexedList[i] as string;
								if (!string.IsNullOrEmpty(text))
								{
									indexedList[i] = text.Replace("\n", " ");
								}
							}
						}
					}
				}
				else if (property.PropertyType.IsClass && property.PropertyType != typeof(string))
				{
					object nestedObject = property.GetValue(invoiceDTO);
					if (nestedObject != null)
					{
						RemoveNewLineCharacters(nestedObject);
					}
				}
			}
		}
	}
}
