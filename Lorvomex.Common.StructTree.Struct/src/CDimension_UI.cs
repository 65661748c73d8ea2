/*
 * Provides UI support for dimensions of a classification. OrderBIUI turns a nullable order into a
 * 1-based label. CClasificationDimensionUI exposes that order only for dictionary dimensions and
 * adds a visibility check. The binding list lets an editor take a snapshot with SaveOldList, then
 * either restore it with CancelChanges or drop it with ClearOldList, and it reports whether
 * anything changed since the snapshot.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
	public class OrderBIUI
	{
		private byte? order;

		public OrderBIUI(byte? order)
		{
			this.order = order;
		}

		public override string ToString()
		{
			if (!order.HasValue) return "(nieokreślony)";
			// The order is shown 1-based with two digits: 0 gives "Wymiar 01", and 255 gives
			// "Wymiar 256" because order + 1 is computed as an int.
			return string.Format("Wymiar {0}", (order + 1).Value.ToString("D2"));
		}

		public byte? Order { get { return order; } }
	}

	public class CClasificationDimensionUI : CClasificationDimension
	{
		public CClasificationDimensionUI(IDimension src) : base(src) { }
		public CClasificationDimensionUI(IClasificationDimension src) : base(src) { }
		public CClasificationDimensionUI(CClasificationDimensionUI src)
		: base(src)
		{
		}
		public CClasificationDimensionUI() : base() { }

		public OrderBIUI DimOrderBIUI
		{
			get
			{
				// Only dictionary dimensions have an order; for other kinds the getter returns
				// null and the setter does nothing.
				if (DimType.DimType != DimensionTypes.dict) return null;
				return new OrderBIUI(this.DimOrderBI);
			}

			set
			{
				if (DimType.DimType != DimensionTypes.dict) return;
				if (value == null)
				{
					DimOrderBI = null;
					return;
				}
				DimOrderBI = value.Order;
			}
		}

		/// <summary>
		/// Visible only when the dimension is flagged visible and its kind is not notusable.
		/// </summary>
		public bool VisibleInUI { get { return DimVisible && DimType.DimType != DimensionTypes.notusable; } }
	}

	public class ClasificationDimensionsBindingList : DaltedorBindingList<CClasificationDimensionUI>
	{

		#region old list operations

		private ClasificationDimensionsBindingList oldList;
		private bool oldListSaved;
		private bool hasChanges;

		public virtual void SaveOldList()
		{
			// Only the first call takes a snapshot; later calls do nothing until ClearOldList or
			// CancelChanges resets the flag. Each item is stored as a new
			// CClasificationDimensionUI built from it.
			if (!oldListSaved)
			{
				oldList = new ClasificationDimensionsBindingList();
				foreach (CClasificationDimensionUI dim in this)
					oldList.Add(new CClasificationDimensionUI(dim));
				oldListSaved = true;
				hasChanges = false;
			}
		}

		public virtual void ClearOldList()
		{
			if (oldListSaved)
			{
				oldList = null;
				oldListSaved = false;
				hasChanges = false;
			}
		}

		public virtual void CancelChanges()
		{
			if (oldListSaved)
			{
				// Clearing and re-adding raise ListChanged while the snapshot flag is still set,
				// which marks changes; hasChanges is reset after the restore for that reason.
				this.Clear();
				foreach (CClasificationDimensionUI dim in oldList)
					this.Add(new CClasificationDimensionUI(dim));
				oldList = null;
				hasChanges = false;
				oldListSaved = false;
			}
		}
		#endregion old list operations

		#region IDataTarget Members

		protected override void OnListChanged(System.ComponentModel.ListChangedEventArgs e)
		{
			// Changes are tracked only while a snapshot exists; the base handler raises
			// ListChanged.
			if (oldListSaved)
				hasChanges = true;
			base.OnListChanged(e);
		}

		/// <summary>
		/// The requested state is ignored; only edits made since the last snapshot count as data.
		/// </summary>
		public override bool HasData(DataState state)
		{
			return hasChanges;
		}

		public static readonly string dataName = "ExtDimensions";
		public override string DataName
		{
			get { return dataName; }
		}
		#endregion
	}
}
