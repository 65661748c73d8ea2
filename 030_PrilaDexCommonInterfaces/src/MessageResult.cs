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
  Deleting = 128, // 0x00000080
}

public enum PossibleResults
{
  OK,
  OKCancel,
  AbortRetryIgnore,
  YesNoCancel,
  YesNo,
  RetryCancel,
}
