using System.Collections.Generic;
using System.Linq;

namespace PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.DTO
{
	/// <summary>
	/// Helper class for selection context related to <see cref="PrilaDex.Common.Metadata.ViewLayer.WPF.Renderer.ViewModel.GridUIItem"/>
	/// </summary>
	internal class GridSelectionContext
	{
		#region AUXILIARY FIELDS

		/// <summary>
		/// Null or empty means no selection was captured; see HasSelectionIndex.
		/// </summary>
		internal IEnumerable<int> _selectedIndexes;

		/// <summary>
		/// Null means no current row was captured.
		/// </summary>
		internal int? _currentIndex;

		#endregion AUXILIARY FIELDS

		#region CONSTRUCTORS

		/// <summary>
		/// Both values start unset, so the Has* properties return false until the fields are
		/// assigned.
		/// </summary>
		internal GridSelectionContext()
		{
			_selectedIndexes = null;
			_currentIndex = null;
		}

		#endregion CONSTRUCTORS

		#region AUXILIARY FUNCTIONS

		/// <summary>
		/// Indicates if the selected indexes was set/restored
		/// </summary>
		internal bool HasSelectionIndex => this._selectedIndexes?.Any() ?? false;

		/// <summary>
		/// Indicates if the current index was set/restored
		/// </summary>
		internal bool HasCurrentIndex
		{
			get { return _currentIndex.HasValue; }
		}

		#endregion AUXILIARY FUNCTIONS
	}
}
