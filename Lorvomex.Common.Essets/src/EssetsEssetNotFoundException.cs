using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Essets
{
    /// <summary>
    /// EssetNotFoundException
    /// </summary>
    [Serializable()]
    public class EssetsEssetNotFoundException:EssetsException
    {
        private string essetDefinition;

        /// <summary>
        /// Private and empty, so callers always supply the definition.
        /// </summary>
        private EssetsEssetNotFoundException()
        {

        }

        ///<summary>
        ///</summary>
        ///<param name="essetDefinition">E-set definition</param>
        public EssetsEssetNotFoundException(string essetDefinition) : base(EVRIVIKUtility.FormatString(Resource.ESetNotFound, essetDefinition))
        {
            // Kept separately from the message, whose text is localized and formatted.
            this.essetDefinition = essetDefinition;
        }

        ///<summary>
        /// serialisers, arguably better if these are hidden or only visible to serialisers
        ///</summary>
        protected EssetsEssetNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // deserialize
            essetDefinition = info.GetString("essetDefinition");
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            // Call the base first so the message and other Exception state are written before the
            // definition is added; the deserializing constructor reads it back under the same key.
            base.GetObjectData(information, context);

            // serialise
            information.AddValue("essetDefinition", essetDefinition);
        }


    } // class
} // namespace
