/*
 * Base class for XML model classes. Setters call its helpers to strip characters the regex
 * matches, to cut strings to a maximum length, and to turn zero numbers into null so those values
 * can be left out. The getters pair with these and turn null back into zero. The static regex is
 * shared by all instances.
 */
using System;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Lorvomex.PodatekCukrowy.XML.Common;

/// <summary>
/// Klasa bazowa obslugujaca serializacje
/// </summary>
public class BaseSerialization : IDisposable
{
  /// <summary>
  /// Set once Dispose(bool) has run; nothing else is released.
  /// </summary>
  protected bool v = false;

  /// <summary>
  /// Utkając lub obcinając ciąg nie może kończyć takim nic jak 
  /// U+00C3 z Tablicy Unicode, wtedy wirtualka zgłasza błąd
  /// </summary>
  /// <param name="variable"></param>
  /// <param name="value"></param>
  /// <param name="legth"></param>
  protected void SetString(ref string variable, string value, int legth)
  {
    // Cleans before cutting, so the limit applies to the cleaned text. For example, a
    // 250-character value holding 20 matched characters keeps all 230 that remain when legth is
    // 240. Whitespace-only input becomes null through ReplaceInvalidChars, and null passes through
    // unchanged.
    if (value != null)
    {
      if (value.Length > legth)
      {
        variable = ReplaceInvalidChars(value);
        if (variable != null && variable.Length > legth)
        {
          variable = variable.Substring(0, legth);
        }
      }
      else
      {
        variable = ReplaceInvalidChars(value);
      }

    }
    else
    {
      variable = value;
    }
  }

  protected void SetNullableDecimal(ref decimal? variable, decimal value)
  {
    // Zero maps to null. Other values are rounded to two places with ties away from zero, so 2.345
    // becomes 2.35 and -2.345 becomes -2.35. A value such as 0.004 is not zero, so it is stored as
    // 0.00 rather than null.
    if (value == 0.00M)
    {
      variable = null;
    }
    else
    {
      variable = Math.Round(value, 2, MidpointRounding.AwayFromZero);
    }
  }

  protected void SetNullableInt(ref int? variable, int value)
  {
    // Same zero-to-null rule as the decimal setter, without rounding.
    if (value == 0)
    {
      variable = null;
    }
    else
    {
      variable = value;
    }
  }

  protected int GetNullableInt(ref int? variable)
  {
    // Inverse of the nullable setters: a missing value reads back as 0, so a stored 0 and an
    // absent value look the same.
    if (variable.HasValue)
    {
      return variable.Value;
    }
    else
    {
      return 0;
    }
  }

  protected decimal GetNullableDecimal(ref decimal? variable)
  {
    if (variable.HasValue)
    {
      return variable.Value;
    }
    else
    {
      return 0.00M;
    }
  }

  protected bool ShouldSerializeString(ref string variable)
  {
    return !string.IsNullOrWhiteSpace(variable) && variable != null;
  }

  /// <summary>
  /// Matches unpaired high or low surrogate halves, control characters other than tab, line feed
  /// and carriage return, the range from DEL through the C1 block, U+FEFF, U+FFFE and U+FFFF.
  /// </summary>
  public static Regex _invalidXMLChars = new Regex(
    @"(?<![\uD800-\uDBFF])[\uDC00-\uDFFF]|[\uD800-\uDBFF](?![\uDC00-\uDFFF])|[\x00-\x08\x0B\x0C\x0E-\x1F\x7F-\x9F\uFEFF\uFFFE\uFFFF]",
    RegexOptions.Compiled);

  public static string ReplaceInvalidChars(string input)
  {
    // Empty or whitespace-only input returns null rather than an empty string; otherwise every
    // match is removed.
    input = string.IsNullOrWhiteSpace(input) ? null : _invalidXMLChars.Replace(input, "");
    return input;
  }

  public static string ReplaceInvalidChars256(string input)
  {
    input = string.IsNullOrWhiteSpace(input) ? null : _invalidXMLChars.Replace(input, "");
    if (input != null)
    {
      input = input.Length > 256 ? input.Substring(0, 255) : input;
    }
    return input;
  }

  ~BaseSerialization()
  {
    this.Dispose(false);
  }

  /// <summary>
  /// Implement IDisposable.
  /// </summary>
  public void Dispose()
  {
    this.Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing)
  {
    if (!this.v)
    {
      // nie zwalnia zewnetrznych
    }
    this.v = true;
  }
}
