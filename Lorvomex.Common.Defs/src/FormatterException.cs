namespace Lorvomex.Common.Defs
{
    using System;

    /// <summary>
    /// The exception contains the data which was processed by the formatter.
    /// </summary>
    [Serializable]
    public class FormatterException : EVRIVIKException
    {
        /// <summary>
        /// Stop supporting
        /// </summary>
        protected FormatterException()
        {
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="message">A message explaining the cause of the exception.</param>
        /// <param name="p">Additional data to be stored in the message.</param>
        internal FormatterException(string message, params Object[] p) :
            base(message, p)
        {
        }

        /// <summary>
        /// Stop supporting
        /// </summary>
        protected FormatterException(
         System.Runtime.Serialization.SerializationInfo info,
         System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }

        /// <summary>
        /// Adds nothing of its own; derived formatter exceptions append their fields after calling
        /// this.
        /// </summary>
        public override void GetObjectData(
    System.Runtime.Serialization.SerializationInfo info,
    System.Runtime.Serialization.StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }
    }

    /// <summary>
    /// Represents the exception when the remap has already been defined.
    /// </summary>
    [Serializable]
    public class FormatterRemapAlreadyDefinedException : FormatterException
    {
        /// <summary>
        /// Kept as a field and also passed to the base message, so it survives serialization
        /// separately from the formatted text.
        /// </summary>
        private string publicKeyToken;
        private Version versionBindedTo;

        private FormatterRemapAlreadyDefinedException()
        { }

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="publicKeyToken">The public key token of the Lorvomex assembly.</param>
        /// <param name="versionBindedTo">The current version of the given assembly.</param>
        internal FormatterRemapAlreadyDefinedException(string publicKeyToken, Version versionBindedTo) :
            base(FormatterResources.EX_REMAP_ALREADY_DEFINED, publicKeyToken, versionBindedTo)
        {
            this.publicKeyToken = publicKeyToken;
            this.versionBindedTo = versionBindedTo;
        }

        /// <summary>
        /// Reads back the names written by GetObjectData; the key strings must match in both
        /// places.
        /// </summary>
        protected FormatterRemapAlreadyDefinedException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            publicKeyToken = info.GetString("PublicKeyToken");
            // The version travels as a string; a null version here fails in Version.ToString when
            // serializing, and in the Version constructor when deserializing.
            versionBindedTo = new Version(info.GetString("VersionBindedTo"));
        }

        public override void GetObjectData(
    System.Runtime.Serialization.SerializationInfo information,
    System.Runtime.Serialization.StreamingContext context)
        {
            // The base data must be written first so the base deserialization constructor finds
            // its entries.
            base.GetObjectData(information, context);

            information.AddValue("PublicKeyToken", publicKeyToken);
            information.AddValue("VersionBindedTo", versionBindedTo.ToString());
        }

        /// <summary>
        /// A public key token of the Lorvomex.Common assembly which was trying to be re-mapped.
        /// </summary>
        public string PublicKeyToken
        {
            get { return publicKeyToken; }
        }

        /// <summary>
        /// The version the assembly is previously binded to.
        /// </summary>
        public Version VersionBindedTo
        {
            get { return versionBindedTo; }
        }
    }

    /// <summary>
    /// Represents the exception when the remap has not been defined.
    /// </summary>
    [Serializable]
    public class FormatterRemapNotDefinedException : FormatterException
    {
        private string publicKeyToken;
        private FormatterRemapNotDefinedException()
        { }

        /// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="publicKeyToken">The public key token of the assembly.</param>
        internal FormatterRemapNotDefinedException(string publicKeyToken) :
            base(FormatterResources.EX_REMAP_NOT_DEFINED, publicKeyToken)
        {
            this.publicKeyToken = publicKeyToken;
        }

        /// <summary>
        /// Restores the token stored under "PublicKeyToken" by GetObjectData below.
        /// </summary>
        protected FormatterRemapNotDefinedException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            publicKeyToken = info.GetString("PublicKeyToken");
        }

        public override void GetObjectData(
    System.Runtime.Serialization.SerializationInfo information,
    System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(information, context);

            information.AddValue("PublicKeyToken", publicKeyToken);
        }

        /// <summary>
        /// The public key token of the assembly which no re-mapping information has been defined.
        /// </summary>
        public string PublicKeyToken
        {
            get { return publicKeyToken; }
        }
    }

    /// <summary>
    /// Represents the exception when the formatter has a failure during the binding process.
    /// </summary>
    [Serializable]
    public class FormatterTypeBindingFailureException : FormatterException
    {
        private string assembly;
        private string type;
        private FormatterTypeBindingFailureException()
        { }

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="origAssemblyName"></param>
        /// <param name="origTypeName"></param>
        internal FormatterTypeBindingFailureException(string origAssemblyName, string origTypeName) :
            base(FormatterResources.EX_BINDING_FAILURE, origAssemblyName, origTypeName)
        {
            assembly = origAssemblyName;
            type = origTypeName;
        }

        /// <summary>
        /// Key names "OriginalAssemblyName" and "OriginalTypeName" must stay identical to those in
        /// GetObjectData.
        /// </summary>
        protected FormatterTypeBindingFailureException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            assembly = info.GetString("OriginalAssemblyName");
            type = info.GetString("OriginalTypeName");
        }

        public override void GetObjectData(
    System.Runtime.Serialization.SerializationInfo information,
    System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(information, context);

            information.AddValue("OriginalAssemblyName", assembly);
            information.AddValue("OriginalTypeName", type);
        }

        /// <summary>
        /// The assembly name to be bound.
        /// </summary>
        public string OriginalAssemblyName
        {
            get { return assembly; }
        }

        /// <summary>
        /// The type in the assembly to be bound.
        /// </summary>
        public string OriginalTypeName
        {
            get { return type; }
        }
    }
}
