using System;

namespace PrilaDex.UI
{
  /// <summary>
  /// The data representation of an item used by normal ComboBoxes. This version allows data widening in the insert operation.
  /// </summary>
  class ComboBoxItem<T>
  {
    /// <summary>
    /// Data, identifier and label are set only by the constructor and never change afterwards.
    /// </summary>
    T _data;
    Guid _id;
    string _desc;

    public Guid Id
    {
      get { return _id; }
    }

    public T Data
    {
      get { return _data; }
    }

    public ComboBoxItem(T data, Guid identifier, string description)
    {
      _data = data;
      _id = identifier;
      _desc = description;
    }
    public override string ToString()
    {
      // The combo box draws the item with this text, independent of Data.
      return _desc;
    }
  }

}
