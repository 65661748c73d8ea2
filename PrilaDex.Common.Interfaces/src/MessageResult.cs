using System;

namespace PrilaDex.Common.Interfaces;

/// <summary>
/// Values follow the classic message box icon flags; Stop and Exclamation are aliases, so equal
/// values compare as the same member.
/// </summary>
[Flags]
public enum MessageType
{
  None = 0,
  Error = 16, // 0x00000010
  Stop = Error, // 0x00000010
  Question = 32, // 0x00000020
  /// <summary>
  /// 48 is 0x30, equal to Error|Question, so a flag test such as HasFlag(Error) is also true for
  /// Warning.
  /// </summary>
  Warning = 48, // 0x00000030
  Exclamation = Warning, // 0x00000030
  Information = 64, // 0x00000040
  /// <summary>
  /// A plain message, shown as Information.
  /// </summary>
  Message = Information,
  Standard = Information,
  Deleting = 128, // 0x00000080
  UnhandledError = 256, // 0x00000100
  ApplicationError = 512, // 0x00000200
}

public enum PossibleResults
{
  /// <summary>
  /// No buttons.
  /// </summary>
  None = -1,
  OK,
  Ok = OK,
  OkOnly = OK,
  OKCancel,
  OkCancel = OKCancel,
  AbortRetryIgnore,
  YesNoCancel,
  YesNo,
  RetryCancel,
}

/// <summary>
/// Button the user chose, numbered as the classic message box results. Checked is a flag OR-ed
/// into the button when the dialog's checkbox was ticked (OK | Checked).
/// </summary>
public enum MessageResult
{
  Unknown = 0,
  OK = 1,
  Ok = OK,
  Cancel = 2,
  Abort = 3,
  Retry = 4,
  Ignore = 5,
  Yes = 6,
  No = 7,
  Checked = 256, // 0x00000100
}
