/*
 * Keeps, for each element type, a user-scoped configuration entry holding up to ListMAX recently
 * chosen element GUIDs. Get10 reads that entry and always yields a non-null list. Set10 puts a new
 * selection in front of the stored one and writes the result back. The entry name is built from
 * the type identifier, so each type has its own list.
 */
using PrilaDex.Tools;
using Lorvomex.Common.Defs;
using System;
using System.Collections.Generic;

namespace PrilaDex.UI
{
  /// <summary>
  /// Kontener, ktory przechowuje do 10 ostatnich wybranych wartości, 
  ///   dla zadanego typu (rozdzielona instancja dla każdego typu).
  /// </summary>
  internal static class Config10Chosen
  {
    #region CONSTANTS
    internal static readonly int ListMAX = 10;
    /// <summary>
    /// Entry name template, where {0} is replaced by the type identifier string.
    /// </summary>
    private static readonly string strEntityNameMask = @"xLDELast10({0})";
    #endregion CONSTANTS

    #region METHODS
    /// <summary>
    /// Pobierz 10 last values
    /// </summary>
    /// <param name="type">Typ elementu</param>
    /// <param name="guids">Zwrocona lista ostatnich 10 wyborów elementu zadanego typu</param>
    internal static void Get10(
        IListedDetailedElementType type,
        out List<Guid> guids)
    {
      guids = null;
      try
      {
        bool isAlreadyExisting = false;

        string strEntityName = string.Format(
            strEntityNameMask,
            type.Identifier.ToString());

        EVRIVIKUtility.Verify(
            FConfig.EntityExists(strEntityName, ConfigEntryScope.User, out isAlreadyExisting));

        // If no entry is stored yet, the method returns early and finally supplies an empty list.
        if (!isAlreadyExisting)
        {
          return;
        }

        EVRIVIKUtility.Verify(
            FConfig.GetEntityValue(strEntityName, ConfigEntryScope.User, out guids));
      }
      catch (Exception e)
      {
        string s = e.Message;
      }
      finally
      {
        // Ensures callers get an empty list when the entry is missing or holds null, or when any
        // earlier step threw.
        if (guids == null)
        {
          guids = new List<Guid>();
        }
      }
    }

    /// <summary>
    /// Set 10 last values
    /// </summary>
    internal static void Set10(
        IListedDetailedElementType type,
        List<Guid> new_guids)
    {
      try
      {
        // Trims the caller's own list in place to its first ListMAX GUIDs.
        if (new_guids.Count >= ListMAX)
        {
          new_guids.RemoveRange(ListMAX, new_guids.Count - ListMAX);
        }

        string strEntityName = string.Format(
            strEntityNameMask,
            type.Identifier.ToString());

        #region Pobieram ostatnie referencje. Jak nie ma, to je sobie zakladam.
        List<Guid> old_guids = null;

        bool alreadyExists = false;

        EVRIVIKUtility.Verify(
          FConfig.EntityExists(strEntityName, ConfigEntryScope.User, out alreadyExists));

        // An absent entry is first defined with an empty list before its value is set below.
        if (alreadyExists)
          EVRIVIKUtility.Verify(
              FConfig.GetEntityValue(strEntityName, ConfigEntryScope.User, out old_guids));
        else
          EVRIVIKUtility.Verify(
              FConfig.DefineEntity(strEntityName, new List<Guid>(), ConfigEntryScope.User));

        if (old_guids == null)
          old_guids = new List<Guid>();
        else
        {
          // Removes stored GUIDs that reappear in the new selection, so each is kept once at its
          // new position.
          foreach (var item in new_guids)
          {
            if (old_guids.Contains(item))
              old_guids.Remove(item);
          }
        }
        #endregion Pobieram ostatnie referencje. Jak nie ma, to je sobie zakladam.

        // Appends the remaining stored GUIDs until ListMAX is reached or the stored list runs out;
        // for example, new [A,B] and stored [B,C,D] become [C,D] after removal and are saved as
        // [A,B,C,D].
        for (int i = 0; new_guids.Count < ListMAX; i++)
        {
          if (old_guids.Count <= i)
            break;
          new_guids.Add(old_guids[i]);
        }

        EVRIVIKUtility.Verify(
            FConfig.SetEntityValue(strEntityName, new_guids, ConfigEntryScope.User));
      }
      catch (Exception e)
      {
        string s = e.Message;
      }
    } //internal static void Set10
    #endregion METHODS
  } //internal static class Config10Chosen
} //namespace PrilaDex.UI
