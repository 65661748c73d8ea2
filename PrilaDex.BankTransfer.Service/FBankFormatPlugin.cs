using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Lorvomex.Common.Defs;

namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// Bank file format plugins and the folders bank files go to. The formats are the classes implementing
    /// <see cref="IBankFormat"/> (public, with a constructor without parameters) in the assemblies loaded in the program.
    /// </summary>
    public static class FBankFormatPlugin
    {
        private static readonly object formatsLock = new object();
        private static List<IBankFormat> formatsFound;
        private static int assembliesSearched;

        /// <summary>
        /// Folder under which each account gets its folder of transfer files unless one is chosen: "Wymiana
        /// bankowa\Przelewy" in the user's documents.
        /// </summary>
        public static string GetTransfersDefaultDirectoryPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Wymiana bankowa", "Przelewy");
        }

        /// <summary>
        /// Folder under which each account gets its folder of statement files unless one is chosen: "Wymiana
        /// bankowa\Wyciągi" in the user's documents.
        /// </summary>
        public static string GetStatementsDefaultDirectoryPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Wymiana bankowa", "Wyciągi");
        }

        /// <summary>
        /// Creates the folder (with its parents) when it does not exist.
        /// </summary>
        public static void CreateDirectoryIfNotExists(string path)
        {
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);
        }

        /// <summary>
        /// All format plugins, each once, ordered by name. The assemblies are searched again only when more of them
        /// have been loaded since the last search.
        /// </summary>
        public static IResult GetBankFormats(out IList<IBankFormat> formats)
        {
            CResult result = new CResult("FBankFormatPlugin.GetBankFormats");
            List<IBankFormat> list = new List<IBankFormat>();
            formats = list;
            try
            {
                Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
                lock (formatsLock)
                {
                    if (formatsFound != null && assembliesSearched == assemblies.Length)
                    {
                        list.AddRange(formatsFound);
                        return result;
                    }
                }
                foreach (Assembly assembly in assemblies)
                {
                    if (assembly.IsDynamic)
                        continue;
                    Type[] types;
                    try
                    {
                        types = assembly.GetTypes();
                    }
                    catch (ReflectionTypeLoadException ex)
                    {
                        types = ex.Types.Where(t => t != null).ToArray();
                    }
                    foreach (Type type in types)
                    {
                        if (type.IsClass && !type.IsAbstract && type.IsPublic && typeof(IBankFormat).IsAssignableFrom(type)
                            && type.GetConstructor(Type.EmptyTypes) != null)
                        {
                            IBankFormat format = (IBankFormat)Activator.CreateInstance(type);
                            if (!list.Any(f => f.Id.GuidId == format.Id.GuidId))
                                list.Add(format);
                        }
                    }
                }
                list.Sort((a, b) => String.Compare(a.FormatName, b.FormatName, StringComparison.CurrentCultureIgnoreCase));
                lock (formatsLock)
                {
                    formatsFound = new List<IBankFormat>(list);
                    assembliesSearched = assemblies.Length;
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }
            return result;
        }

        /// <summary>
        /// The format plugin of the identifier; null when the identifier is empty or no plugin has it.
        /// </summary>
        public static IBankFormat GetBankFormat(IIdentifier formatId)
        {
            if (CIdentifier.IsNullOrEmpty(formatId))
                return null;
            IList<IBankFormat> formats;
            CResult.Verify(GetBankFormats(out formats));
            return formats.FirstOrDefault(f => f.Id.GuidId == formatId.GuidId);
        }
    }
}
