using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrilaDex.OnlineLicencing.Interfaces.Entities
{
    /// <summary>Represents collectio of access tokens. It is general container for public and private token.</summary>
    public class Tokens
    {
        /// <summary>Initializes a new instance of the Tokens class. </summary>
        public Tokens()
        {
            // Starts empty, so callers can add tokens at once; each item is written as a Token
            // element.
            Items = new List<Token>();
        }

        /// <summary>Gets and sets access token items.</summary>
        [XmlElement("Token")]
        public List<Token> Items { get; set; }
    }
}
