/*
 * Cancelable event arguments that name a dictionary id and an action name. Both are set once in
 * the constructor and can only be read afterwards.
 */
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.StructTree.Struct
{
  public class CancelActionDictionaryEventArgs : EVRIVIKCancelEventArgs
  {
    public CancelActionDictionaryEventArgs(IIdentifier idDictionary, string acName)
    {
      idDict = idDictionary;
      actionName = acName;
    }
    public IIdentifier IdDictinaty
    {
      get
      {
        return idDict;
      }
    }
    public string ActionName
    {
      get
      {
        return actionName;
      }
    }
    private IIdentifier idDict;
    private string actionName;
    
  }
}
