using System;

namespace PrilaDex.UI
{
  #region SpecialListedComboBoxItem class CLASS
  /// <summary>
  /// The data representation of an item used by special ComboBoxes <see cref="SpecialListedComboBox"/>. This version allows data widening in the insert operation.
  /// </summary>
  class SpecialListedComboBoxItem
  {
    #region FIELDS

    /// <summary>
    /// The identifier and label are fixed at construction; no setter exists, so a changed element
    /// needs a new item.
    /// </summary>
    Guid _guid;
    string _descr;

    #endregion

    #region PUBLIC PROPERTIES

    /// <summary>
    /// Gets the identifier fo the element this item represents.
    /// </summary>
    public Guid Id
    {
      get { return _guid; }
    }

    #endregion

    #region CONSTRUCTOR

    /// <summary>
    /// Creates the inslatce of the instance of this item.
    /// </summary>
    /// <param name="guid">Identifier of the element used as value of this combo box item.</param>
    /// <param name="descr">Description used as element's label.</param>
    public SpecialListedComboBoxItem(Guid guid, string descr)
    {
      _guid = guid;
      _descr = descr;
    }

    #endregion

    #region PUBLIC METHODS

    /// <summary>
    /// Overrdes base method and provides the description of element used by this item.
    /// </summary>
    /// <returns>Element's description.</returns>
    public override string ToString()
    {
      // The combo box shows this text, so a null description shows as an empty entry.
      return _descr;
    }

    #endregion
  }
  #endregion
}
