namespace PrilaDex.Common.Interfaces.CardIndex;

/// <summary>
/// The value newer marks a form that holds a new, unsaved record.
/// </summary>
public enum FormState
{
  noneditable,
  editable,
  newer,
  // The names the metadata forms open with (MetadataModule.ShowForm): a form to view, one to edit.
  View = noneditable,
  Edited = editable,
  // The name the metadata view pool opens its cached forms with (in edit mode).
  EditMode = editable,
}
