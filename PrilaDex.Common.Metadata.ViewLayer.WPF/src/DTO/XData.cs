/*
 * Holds one XML value in two forms, a parsed XDocument and its text, converting lazily: a missing
 * form is built from the other on first read and cached. Setting either form discards the other,
 * so the two never disagree. Assign picks the form by runtime type, and AcceptChanges resets the
 * text cache after the document is edited in place.
 */
using System;
using System.Xml.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.DTO
{
	/// <summary>
	/// Wrapper for XmlDocument and string. Ctor overloading could not do it, 
	/// because first overloaded method applies too often - in strange situations... 
	/// </summary>
	public class XData
	{
		private string str;

		private XDocument doc;

		#region INTERFACE STRUCTURES

		public XDocument Doc
		{
			get
			{
				if (doc == null && !string.IsNullOrEmpty(str))
				{
					// Parse throws on malformed text, so the exception comes out of this getter.
					doc = XDocument.Parse(str);
				}
				return doc;
			}
			set
			{
				if (value == null || !ReferenceEquals(value, doc))
				{
					doc = value;
					str = null;
				}
			}
		}

		public string Str
		{
			get
			{
				if (doc != null && string.IsNullOrEmpty(str))
				{
					str = doc.ToString();
				}
				return str;
			}
			set
			{
				if (value == null || !string.Equals(value, str))
				{
					str = value;
					doc = null;
				}
			}
		}

		#endregion INTERFACE STRUCTURES

		#region CONSTRUCTORS

		public XData()
		{
		}

		public XData(XDocument doc)
		{
			this.doc = doc;
		}

		public XData(string xml)
		{
			str = xml;
		}

		#endregion CONSTRUCTORS

		#region AUXILIARY METHODS

		public void Clear()
		{
			doc = null;
			str = null;
		}

		public bool IsEmpty()
		{
			return doc == null && string.IsNullOrEmpty(str);
		}

		public void AcceptChanges(bool updateCache = false)
		{
			// With updateCache false the text is dropped and rebuilt from doc on the next Str
			// read; if doc is null, both forms end up empty.
			str = updateCache ? doc?.ToString() : null;
		}

		public void Assign(object src)
		{
			if (src is XDocument)
			{
				Doc = (XDocument)src;
			}
			else if (src is string)
			{
				Str = (string)src;
			}
			else
			{
				Clear();
			}
		}

		public override string ToString()
		{
			return Str;
		}

		#endregion AUXILIARY METHODS
	}
}
