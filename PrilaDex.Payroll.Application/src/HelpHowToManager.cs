/*
 * Help lookup table loaded from a JSON file into a static list of categories, each holding
 * elements that map an element id to one or more help identifiers. Init must succeed before
 * GetHelpHowToID can return anything other than 0. A lookup walks category, then element, then
 * clamps the requested index to the last available identifier.
 */
using Newtonsoft.Json;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PrilaDex.Payroll.Application
{
    public static class HelpHowToMgr
    {
        /// <summary>
        /// Stays null until Init parses the file; a failed parse leaves any earlier value
        /// untouched.
        /// </summary>
        public static List<HelpCategory> List;

        public static bool Init(string xmlPath)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(xmlPath);
                // A missing file returns false without touching List.
                if( !fileInfo.Exists )
                    return false;

                string fileContent = string.Empty;
                using ( StreamReader streamReader = fileInfo.OpenText() )
                {
                    fileContent = streamReader.ReadToEnd();
                }

                List = JsonConvert.DeserializeObject( fileContent, typeof( List<HelpCategory> ) ) as List<HelpCategory>;
            }
            catch
            {
                // Read or parse errors are swallowed and reported only as false.
                return false;
            }

            return true;
        }
        public static ulong GetHelpHowToID( HelpCategoryEnum category, object objectID, int idNum = 0 )
        {
            if( HelpHowToMgr.List == null || HelpHowToMgr.List == null )
                return 0;
            HelpCategory helpCategory = HelpHowToMgr.List.FirstOrDefault( ( HelpCategory c ) => c.Category == category );
            if( helpCategory == null || helpCategory.HelpElements == null )
                return 0;
            // Both sides are compared as strings, so an integer objectID of 5 matches an ElementID
            // of "5".
            HelpElement helpElement = helpCategory.HelpElements.FirstOrDefault( ( HelpElement e ) => string.Equals( 
                                                                                                               e.ElementID.ToString(),
                                                                                                               objectID.ToString() ) );
            if( helpElement == null || helpElement.HelpHowToID == null || helpElement.HelpHowToID.Count == 0 )
                return 0;
            // Indexes past the end fall back to the last identifier: with 3 identifiers, idNum 7
            // becomes 2 while idNum 1 stays 1.
            idNum = ( idNum < helpElement.HelpHowToID.Count ) ? idNum : helpElement.HelpHowToID.Count - 1;
            // Identifiers are stored as strings and parsed here; non-numeric text makes Convert
            // throw FormatException.
            return Convert.ToUInt64( helpElement.HelpHowToID[idNum] );
        }
    }

    public class HelpCategory
    {
        [JsonProperty]
        public HelpCategoryEnum Category { get; set; }

        [JsonProperty]
        public List<HelpElement> HelpElements { get; set; }
    }

    public class HelpElement
    {
        [JsonProperty]
        public string ElementID { get; set; }

        [JsonProperty]
        public List<string> HelpHowToID { get; set; }
    }
}
