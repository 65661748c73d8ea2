/*
 * Child control lifecycle: open, load by id, edit, validate, save, cancel, close, plus a change
 * check.
 */
namespace PrilaDex.Common.Interfaces;

public interface ITableChildControl
{
  void Open();

  void Load(int id);

  void Edit();

  bool Validate();

  bool Save();

  void Cancel();

  void Close();

  bool IsChanged();
}
