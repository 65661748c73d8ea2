using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Lorvomex.Common.Defs;
 
namespace Lorvomex.Common.UI.Controls
{
	/// <summary>Reprezentuje stan kolumny łącznie z indeksem posortowania i kierunkiem sortowania.</summary>
	[System.Serializable()]
	public class DaltedorStoredColumnState : ISerializable
	{
		/// <summary>
		/// Layout of one column as it is stored and restored: position, visibility, width and its
		/// place in a multi-column sort.
		/// </summary>
		private int m_VisibleIndex;
		private bool m_Visible;
		private int m_Width;
		private SortOrder m_SortOrder;
		private int m_SortIndex;

		/// <summary>Konstruuje obiekt stanu kolumny.</summary>
		public DaltedorStoredColumnState() { }

		/// <summary>Konstruuje obiekt stanu kolumny.</summary>
		/// <param name="visibleIndex">Indeks widocznosci kolumny</param>
		/// <param name="visible">Widocznosc kolumny</param>
		/// <param name="width">Szerokosc kolumny</param>
		/// <param name="sortOrder">Kierunek sortowania</param>
		/// <param name="sortIndex">Indeks sortowania</param>
		public DaltedorStoredColumnState(int visibleIndex, bool visible, int width, SortOrder sortOrder, int sortIndex)
		{
			m_VisibleIndex = visibleIndex;
			m_Visible = visible;
			m_Width = width;
			m_SortOrder = sortOrder;
			m_SortIndex = sortIndex;
		}

		/// <summary>Konstruuje obiekt stanu kolumny.</summary>
		/// <param name="visibleIndex">Indeks widocznosci kolumny</param>
		/// <param name="visible">Widocznosc kolumny</param>
		/// <param name="width">Szerokosc kolumny</param>
		/// <param name="sortOrder">Kierunek sortowania</param>
		/// <param name="sortIndex">Indeks sortowania</param>
		public DaltedorStoredColumnState(int visibleIndex, bool visible, int width, DevExpress.Data.ColumnSortOrder sortOrder, int sortIndex)
		{
			m_VisibleIndex = visibleIndex;
			m_Visible = visible;
			m_Width = width;
			// ColumnSortOrder and SortOrder list None, Ascending and Descending in the same order.
			m_SortOrder = (SortOrder)sortOrder;
			m_SortIndex = sortIndex;
		}

		/// <exclude />
		protected DaltedorStoredColumnState(SerializationInfo info, StreamingContext context)
		{
			m_VisibleIndex = info.GetInt32("m_VisibleIndex");
			m_Visible = info.GetBoolean("m_Visible");
			m_Width = info.GetInt32("m_Width");
			// The stored value is cast straight to SortOrder, so the type written by GetObjectData
			// and the type read here must stay the same.
			m_SortOrder = (SortOrder)info.GetValue("m_SortOrder", typeof(object));
			m_SortIndex = info.GetInt32("m_SortIndex");

		}

		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		/// <exclude />
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// These key names are the stored format; renaming a key or a field here breaks reading
			// of layouts that are already saved.
			info.AddValue("m_VisibleIndex", m_VisibleIndex, typeof(int));
			info.AddValue("m_Visible", m_Visible, typeof(bool));
			info.AddValue("m_Width", m_Width, typeof(int));
			info.AddValue("m_SortOrder", m_SortOrder, typeof(SortOrder));
			info.AddValue("m_SortIndex", m_SortIndex, typeof(int));
		}

		/// <summary>Indeks widoczności kolumny</summary>
		public int VisibleIndex
		{
			get { return m_VisibleIndex; }
			set { m_VisibleIndex = value; }
		}

		/// <summary>Widoczność kolumny</summary>
		public bool Visible
		{
			get { return m_Visible; }
			set { m_Visible = value; }
		}

		/// <summary>Szerokość kolumny</summary>
		public int Width
		{
			get { return m_Width; }
			set { m_Width = value; }
		}

		/// <summary>Kierunek sortowania</summary>
		public SortOrder SortOrder
		{
			get { return m_SortOrder; }
			set { m_SortOrder = value; }
		}

		/// <summary>Indeks sortowania</summary>
		public int SortIndex
		{
			get { return m_SortIndex; }
			set { m_SortIndex = value; }
		}



	}
}
