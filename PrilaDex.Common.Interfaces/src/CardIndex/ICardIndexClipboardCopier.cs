/*
 * One-method contract that takes RawDataUseParameters for a copy to the clipboard.
 */
namespace PrilaDex.Common.Interfaces.CardIndex;

public interface ICardIndexClipboardCopier
{
  void Copy2Clipboard(RawDataUseParameters rawDataUseParameters);
}
