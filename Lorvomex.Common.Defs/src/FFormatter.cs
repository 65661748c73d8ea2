/*
 * Builds BinaryFormatter instances whose binder and surrogate selector are set up from a
 * per-session table that maps public key tokens to versions. The remap methods add, change,
 * remove, test and copy entries of that table, each holding a lock on the dictionary and catching
 * exceptions into the returned result. Every GetBinaryFormatter overload ends in the one taking
 * out IFormatter, which creates the formatter and calls AttachBinderToFormatter. In soft mode
 * CleverSurrogateSelector hands types that BinaryFormatter would reject a surrogate that writes no
 * data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Data.SqlClient;

namespace Lorvomex.Common.Defs
{
    internal class CleverSurrogateSelector : SurrogateSelector
    {
        private bool softSerialization;

        internal CleverSurrogateSelector(bool softSerialization)
        {
            this.softSerialization = softSerialization;
        }

        /// <summary>
        /// A surrogate registered on the base selector always wins. Only when none is found and
        /// soft mode is on are two kinds of type bypassed: SmartBinderNotResolvedType, and any type
        /// that neither carries the Serializable attribute nor implements ISerializable.
        /// </summary>
        public override ISerializationSurrogate GetSurrogate(Type type, StreamingContext context, out ISurrogateSelector selector)
        {
            ISerializationSurrogate surrogate = base.GetSurrogate(type, context, out selector);
            if (surrogate == null && softSerialization)
            {
                bool markedAsSerializable = type.IsSerializable;
                bool isISerializable = typeof(ISerializable).IsAssignableFrom(type);

                if (type == typeof(SmartBinderNotResolvedType) ||
                    !(markedAsSerializable || isISerializable))
                {
                    surrogate = new SerializationBypassSurrogate();
                }
            }
            return surrogate;
        }

    }

    /// <summary>
    /// GetObjectData adds nothing to the SerializationInfo, and SetObjectData returns null without
    /// reading it.
    /// </summary>
    internal class SerializationBypassSurrogate : ISerializationSurrogate
    {
        internal SerializationBypassSurrogate()
        {

        }
        public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
        {
        }

        public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
        {
            return null;
        }
    }

    public static class FFormatter
    {
        public enum FormatterType
        {
            Binary,
            XML,
            Soap
        }

        /// <summary>
        /// Key under which the obsolete bool-parameter GetBinaryFormatter overload stores the
        /// formatter in ResultData.
        /// </summary>
        [Obsolete("Proszę używać metody GetBinaryFormatter z parametrem out IFormatter")]
        [ObsoleteFrom("13.1.0.0")]
        public const string FORMATTER_KEY = "FormatterInstance";

        private class CSessionData
        {
            public Dictionary<string, Version> RemapTable = new Dictionary<string, Version>();

            public CSessionData()
            {

            }
        }

        /// <summary>
        /// Looks up the instance stored in the current session under typeof(FFormatter).Name and
        /// creates and stores one on first access, so each session has its own remap table.
        /// </summary>
        private static CSessionData SessionData
        {
            get
            {
                string isk = typeof(FFormatter).Name;
                CSessionData result = FCommonServer.CurrentSession.GetData<CSessionData>(isk);
                if (result == null)
                {
                    result = new CSessionData();
                    FCommonServer.CurrentSession[isk] = result;
                }
                return result;
            }
        }



        public static IResult AddVersionRemapping(string publicKeyToken, Version versionToMapTo)
        {
            CResult result = EVRIVIKParamsValidator.Validate("AddVersionRemapping",
                new CParamValidator("publicKeyToken", publicKeyToken, null, string.Empty),
                new CParamValidator("versionToMapTo", versionToMapTo, null)
                );
            // On validation failure the table is left untouched.
            if (!result.Success)
            {
                return result;
            }

            try
            {
                lock (SessionData.RemapTable)
                {
                    // An existing token is never overwritten here. A duplicate adds
                    // FormatterRemapAlreadyDefinedException to the result instead;
                    // ModifyVersionRemapping is the way to change an entry.
                    if (!SessionData.RemapTable.ContainsKey(publicKeyToken))
                    {
                        SessionData.RemapTable.Add(publicKeyToken, versionToMapTo);
                    }
                    else
                    {
                        result.Add(new FormatterRemapAlreadyDefinedException(publicKeyToken, versionToMapTo));
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        public static IResult ModifyVersionRemapping(string publicKeyToken, Version versionToMapTo)
        {
            CResult result = EVRIVIKParamsValidator.Validate("ModifyVersionRemapping",
                new CParamValidator("publicKeyToken", publicKeyToken, null, string.Empty),
                new CParamValidator("versionToMapTo", versionToMapTo, null)
                );
            if (!result.Success)
            {
                return result;
            }

            try
            {
                lock (SessionData.RemapTable)
                {
                    // Only an existing entry is replaced; an unknown token is not added but
                    // reported as FormatterRemapNotDefinedException.
                    if (SessionData.RemapTable.ContainsKey(publicKeyToken))
                    {
                        SessionData.RemapTable[publicKeyToken] = versionToMapTo;
                    }
                    else
                    {
                        result.Add(new FormatterRemapNotDefinedException(publicKeyToken));
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        public static IResult RemoveVersionRemapping(string publicKeyToken)
        {
            CResult result = EVRIVIKParamsValidator.Validate("RemoveVersionRemapping",
                new CParamValidator("publicKeyToken", publicKeyToken, null, string.Empty)
                );
            if (!result.Success)
            {
                return result;
            }

            try
            {
                lock (SessionData.RemapTable)
                {
                    // Removing an unknown token is reported as an error rather than ignored.
                    if (SessionData.RemapTable.ContainsKey(publicKeyToken))
                    {
                        SessionData.RemapTable.Remove(publicKeyToken);
                    }
                    else
                    {
                        result.Add(new FormatterRemapNotDefinedException(publicKeyToken));
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;

        }

        public static IResult GetCurrentRemappings(out Dictionary<string, Version> currentRemapTable)
        {
            // Assigned before validation, so the caller gets an empty dictionary even when
            // validation fails.
            currentRemapTable = new Dictionary<string, Version>();

            CResult result = EVRIVIKParamsValidator.Validate("GetCurrentRemappings");
            if (!result.Success)
            {
                return result;
            }

            try
            {
                lock (SessionData.RemapTable)
                {
                    // The copy is taken under the lock, so the caller's dictionary is separate
                    // from the session table and later changes to either do not affect the other.
                    currentRemapTable = new Dictionary<string, Version>(SessionData.RemapTable);
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        public static IResult IsRemappingDefined(string publicKeyToken, out bool defined)
        {
            // Stays false when validation fails or the lookup throws.
            defined = false;

            CResult result = EVRIVIKParamsValidator.Validate("IsRemappingDefined",
                new CParamValidator("publicKeyToken", publicKeyToken, null, string.Empty)
                );
            if (!result.Success)
            {
                return result;
            }

            try
            {
                lock (SessionData.RemapTable)
                {
                    defined = SessionData.RemapTable.ContainsKey(publicKeyToken);
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }


        [Obsolete("Proszę używać metody GetBinaryFormatter z parametrem out IFormatter")]
        [ObsoleteFrom("11.0.1.0")]
        public static IResult GetBinaryFormatter()
        {
            // Delegates with both flags false.
            return GetBinaryFormatter(false, false);
        }

        public static IResult GetBinaryFormatter(out IFormatter formatter)
        {
            return GetBinaryFormatter(out formatter, false, false);
        }

        public static IResult GetBinaryFormatter(out IFormatter formatter, bool forceRemapAllTypes, bool softSerialization)
        {
          
            CResult result = EVRIVIKParamsValidator.Validate("GetBinaryFormatter");

            // The formatter is created whatever the validation outcome. If the combined result
            // reports failure, including a failed binder attachment, the out value is reset to
            // null, so callers receive either a configured formatter or null.
            formatter = new BinaryFormatter();
            result.Check(AttachBinderToFormatter(formatter, forceRemapAllTypes, softSerialization));

            if (!result)
            {
                formatter = null;
            }
     
            return result;
        }


        [Obsolete("Proszę używać metody GetBinaryFormatter z parametrem out IFormatter")]
        [ObsoleteFrom("13.1.0.0")]
        public static IResult GetBinaryFormatter(bool forceRemapAllTypes, bool softSerialization)
        {
            IFormatter formatter;
            IResult result = GetBinaryFormatter(out formatter, forceRemapAllTypes, softSerialization);
            if (result.Success)
            {
                // The formatter is published in ResultData only on success.
                result.ResultData.Add(FORMATTER_KEY, formatter);
            }
            return result;
        }

        private static IResult AttachBinderToFormatter(IFormatter formatter, bool forceRemapAllTypes, bool softSerialization)
        {
          
            CResult result = EVRIVIKParamsValidator.Validate("AttachBinderToFormatter",
                new CParamValidator("formatter", formatter, null)
                );
            if (!result.Success)
            {
                return result;
            }

            try
            {
                // Session remaps are consulted only while a session is open. Otherwise the binder
                // gets just the two flags.
                if (FCommonServer.CurrentSessionOpened)
                {
                    lock (SessionData.RemapTable)
                    {
                        // An empty table uses the flag-only SmartBinder constructor, so the table
                        // is passed only when it holds at least one entry.
                        formatter.Binder =
                            SessionData.RemapTable.Count > 0 ?
                                    new SmartBinder(SessionData.RemapTable, forceRemapAllTypes, softSerialization) :
                                    new SmartBinder(forceRemapAllTypes, softSerialization);
                    }
                }
                else
                {
                    formatter.Binder = new SmartBinder(forceRemapAllTypes, softSerialization);
                }
                // Set after the binder on every path that does not throw, so soft mode applies to
                // both the binder and the surrogates.
                formatter.SurrogateSelector = new CleverSurrogateSelector(softSerialization);
            }
            catch(Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }
    }
}
