/*
 * Defines the serializable exception and warning types that module management raises. Most errors
 * derive from FModulesGeneralException and warnings from FModulesWarning.
 * FModulesCriticalException and FModulesNoModuleStartedException sit outside those two roots. Each
 * type builds its message by passing a resource or fixed template, plus arguments, to its base
 * constructor. The action types also carry a ModuleActionResultInfo, which they write to and read
 * from serialization data under the key "ActionInfo". Their parameterless constructors are private
 * or protected, so callers create instances through the constructors that take arguments.
 */
using System;
using System.Runtime.Serialization;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.Application 
{
    /// <summary>
    /// Common base for module errors; its constructors are protected, so only subclasses create
    /// instances.
    /// </summary>
    [Serializable]
    public class FModulesGeneralException : EVRIVIKException
    {
        protected FModulesGeneralException()
        {
        }

        public FModulesGeneralException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        /// <summary>
        /// Hands the message and its arguments unchanged to EVRIVIKException; the subclasses below
        /// pass either a resource string or a fixed template here.
        /// </summary>
        protected FModulesGeneralException(string message, params object[] p)
            : base(message, p)
        {
        }
    }

    /// <summary>
    /// Derives from EVRIVIKCriticalException, not FModulesGeneralException, so a catch for the
    /// general module type does not catch it.
    /// </summary>
    [Serializable]
    public class FModulesCriticalException : EVRIVIKCriticalException
    {
        private FModulesCriticalException()
        {
        }

        public FModulesCriticalException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        /// <summary>
        /// Internal, so only code in this assembly can raise it.
        /// </summary>
        internal FModulesCriticalException(string message, params object[] p)
            : base(message, p)
        {
        }
    }

    [Serializable]
    public class FModulesVerificationFailedException : FModulesGeneralException
    {
        private string modulesDesc;

        private FModulesVerificationFailedException()
        {
        }

        /// <summary>
        /// Reads back the description under "ModuleDescription", the same key GetObjectData writes;
        /// the two must stay in step or deserialization fails.
        /// </summary>
        public FModulesVerificationFailedException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            modulesDesc = information.GetString("ModuleDescription");
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);

            information.AddValue("ModuleDescription", ModuleDescription);
        }

        /// <summary>
        /// The same string serves as the message argument and as the value returned by
        /// ModuleDescription.
        /// </summary>
        internal FModulesVerificationFailedException(string modulesDesc)
            : base(Resource.EX_FMOD_VALIDATION, modulesDesc)
        {
            this.modulesDesc = modulesDesc;
        }

        public string ModuleDescription
        {
            get { return modulesDesc; }
        }
    }

    /// <summary>
    /// Common base for module warnings, kept apart from the exception hierarchy so they can be
    /// caught separately.
    /// </summary>
    [Serializable]
    public class FModulesWarning : EVRIVIKWarning
    {
        protected FModulesWarning()
        {
        }

        public FModulesWarning(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        internal FModulesWarning(string message, params object[] p)
            : base(message, p)
        {
        }
    }

    [Serializable]
    public class FModulesAlreadyOnListException : FModulesGeneralException
    {
        private FModulesAlreadyOnListException()
        {
        }

        public FModulesAlreadyOnListException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        internal FModulesAlreadyOnListException(string moduleName)
            : base(Resource.MSG_FMOD_ALREADY_ON_LIST, moduleName)
        {
        }

        /// <summary>
        /// Builds a name-and-Guid description from the module and passes it as the single message
        /// argument; the string overload above passes just a name.
        /// </summary>
        internal FModulesAlreadyOnListException(IModule module)
            : base(Resource.MSG_FMOD_ALREADY_ON_LIST, string.Format("o nazwie {0}, Guid: {1}", module.Name, module.Guid))
        {
        }
    }

    [Serializable]
    public class FModulesAlreadyLoadedException : FModulesGeneralException
    {
        private FModulesAlreadyLoadedException()
        {
        }

        public FModulesAlreadyLoadedException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        internal FModulesAlreadyLoadedException(string moduleName)
            : base(Resource.MSG_MODULE_ALREADY_LOADED, moduleName)
        {
        }

        /// <summary>
        /// Same pattern as the list exception: the module becomes one descriptive argument for the
        /// resource message.
        /// </summary>
        internal FModulesAlreadyLoadedException(IModule module)
            : base(Resource.MSG_MODULE_ALREADY_LOADED, string.Format("o nazwie {0}, Guid: {1}", module.Name, module.Guid))
        {
        }
    }
    
    [Serializable]
    public class FModulesStartedWithBuiltInConfigurationWarning : FModulesWarning
    {
        /// <summary>
        /// Takes no arguments; the message is the resource text alone.
        /// </summary>
        internal FModulesStartedWithBuiltInConfigurationWarning()
            : base(Resource.MSG_FMOD_BUILT_IN_LOAD_LISTS_USED)
        {
        }

        public FModulesStartedWithBuiltInConfigurationWarning(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// Base for failures of one module action; each subclass only chooses the resource message.
    /// </summary>
    [Serializable]
    public class FModulesActionException : FModulesGeneralException
    {
        private ModuleActionResultInfo actionInfo;

        public ModuleActionResultInfo ActionInfo
        {
            get { return actionInfo; }
        }

        protected FModulesActionException()
        {
            
        }

        /// <summary>
        /// Reads the stored value as IResult and casts it to ModuleActionResultInfo; a null stored
        /// value stays null.
        /// </summary>
        public FModulesActionException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            actionInfo = (ModuleActionResultInfo)information.GetValue("ActionInfo", typeof(IResult));
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("ActionInfo", ActionInfo);
        }

        /// <summary>
        /// Passes the module name first and the text of actionInfo second as message arguments.
        /// actionInfo and its ModuleInfo are dereferenced before the body runs, so neither may be
        /// null.
        /// </summary>
        internal FModulesActionException(string fmtmsg, ModuleActionResultInfo actionInfo)
            : base(fmtmsg, actionInfo.ModuleInfo.ModuleName, actionInfo.ToString())
        {
            this.actionInfo = actionInfo;
        }
    }

    /// <summary>
    /// Warning counterpart of FModulesActionException; here ActionInfo is private, so the result
    /// info is reachable only inside the class and through serialization.
    /// </summary>
    [Serializable]
    public class FModulesActionWarning : FModulesWarning
    {
        private ModuleActionResultInfo actionInfo;

        private ModuleActionResultInfo ActionInfo
        {
            get { return actionInfo; }
        }

        protected FModulesActionWarning()
        {
        }

        public FModulesActionWarning(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
            actionInfo = (ModuleActionResultInfo)information.GetValue("ActionInfo", typeof(IResult));
        }

        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
            information.AddValue("ActionInfo", ActionInfo);
        }

        internal FModulesActionWarning(string fmtmsg, ModuleActionResultInfo actionInfo)
            : base(fmtmsg, actionInfo.ModuleInfo.ModuleName, actionInfo.ToString())
        {
            this.actionInfo = actionInfo;
        }

        
    }

    /// <summary>
    /// This and the initialize, deinitialize, start and stop exceptions below differ only in the
    /// resource string handed to FModulesActionException.
    /// </summary>
    [Serializable]
    public class FModulesInternalPrepareException : FModulesActionException
    {
        private FModulesInternalPrepareException()
        {
        }

        public FModulesInternalPrepareException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        internal FModulesInternalPrepareException(ModuleActionResultInfo actionInfo)
            : base(Resource.EX_FMOD_INTERNAL_PREPARE, actionInfo)
        {
        }
    }

    [Serializable]
    public class FModulesInternalUnprepareException : FModulesActionException
    {
        private FModulesInternalUnprepareException()
        {
        }

        public FModulesInternalUnprepareException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        internal FModulesInternalUnprepareException(ModuleActionResultInfo actionInfo)
            : base(Resource.EX_FMOD_INTERNAL_UNPREPARE, actionInfo)
        {
        }
    }

    [Serializable]
    public class FModulesInitializeException : FModulesActionException
    {
        private FModulesInitializeException()
        {
        }

        public FModulesInitializeException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        internal FModulesInitializeException(ModuleActionResultInfo actionInfo)
            : base(Resource.EX_FMOD_INITIALIZE, actionInfo)
        {
        }
    }

    [Serializable]
    public class FModulesDeinitializeException : FModulesActionException
    {
        private FModulesDeinitializeException()
        {
        }

        public FModulesDeinitializeException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        internal FModulesDeinitializeException(ModuleActionResultInfo actionInfo)
            : base(Resource.EX_FMOD_DEINITIALIZE, actionInfo)
        {
        }
    }

    [Serializable]
    public class FModulesStartException : FModulesActionException
    {
        private FModulesStartException()
        {
        }

        public FModulesStartException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        /// <summary>
        /// Adds nothing beyond the base data; ActionInfo is already written by
        /// FModulesActionException.
        /// </summary>
        public override void GetObjectData(SerializationInfo information, StreamingContext context)
        {
            base.GetObjectData(information, context);
        }

        internal FModulesStartException(ModuleActionResultInfo actionInfo)
            : base(Resource.EX_FMOD_START, actionInfo)
        {
        }
    }

    [Serializable]
    public class FModulesStopException : FModulesActionException
    {
        private FModulesStopException()
        {
        }

        public FModulesStopException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        internal FModulesStopException(ModuleActionResultInfo actionInfo)
            : base(Resource.EX_FMOD_STOP, actionInfo)
        {
        }
    }

    [Serializable]
    public class FModulesRegistrationException : FModulesGeneralException
    {
        /// <summary>
        /// Carries an empty message with no arguments.
        /// </summary>
        internal FModulesRegistrationException()
            : base("")
        {
        }

        public FModulesRegistrationException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    /// <summary>
    /// Derives directly from EVRIVIKException rather than from FModulesGeneralException, so catch
    /// blocks for the module base type do not catch it. Its message is fixed text, not a resource.
    /// </summary>
    [Serializable]
    public class FModulesNoModuleStartedException : EVRIVIKException
    {
        public FModulesNoModuleStartedException() :
            base("Błąd startu lub inicjalizacji wymaganego modułu.")
        {
        }

        public FModulesNoModuleStartedException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }
    }

    [Serializable]
    public class FModulesRequiredModuleNotFoundException : FModulesGeneralException
    {
        private IModuleToLoad module;

        private FModulesRequiredModuleNotFoundException()
        {
        }

        public FModulesRequiredModuleNotFoundException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }
        
        /// <summary>
        /// Describes where loading was tried. A null CodeBase gives the executing assembly's
        /// directory in quotes plus "lub GAC". A CodeBase starting with ".\\" gives just that
        /// directory in quotes. Any other CodeBase is used verbatim. Example: Name "Mod" and
        /// CodeBase ".\\Mod.dll", with the host assembly in D:\Srv, gives "Mod (próba załadowania z
        /// 'D:\Srv')".
        /// </summary>
        public FModulesRequiredModuleNotFoundException(IModuleToLoad imtl) :
            base(EVRIVIKUtility.FormatString(Resource.CannotLoadRequiredModuleEx, new object[] { string.Format("{0} (próba załadowania z {1})", imtl.AssemblyName.Name, imtl.AssemblyName.CodeBase == null ? string.Format("'{0}' lub GAC", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)) : (imtl.AssemblyName.CodeBase.StartsWith(".\\") ? string.Format("'{0}'", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location)) : imtl.AssemblyName.CodeBase)) }))
        {
            module = imtl;
        }

        public IModuleToLoad Module
        {
            get { return module; }
        }
    }

    [Serializable]
    public class FModulesOptionalModuleNotFoundWarning : FModulesWarning
    {
        private IModuleToLoad module;

        private FModulesOptionalModuleNotFoundWarning()
        {
        }

        public FModulesOptionalModuleNotFoundWarning(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// Unlike the required-module case, there is no ".\\" branch: any non-null CodeBase is
        /// shown verbatim, and only a null one falls back to the directory plus "lub GAC".
        /// </summary>
        public FModulesOptionalModuleNotFoundWarning(IModuleToLoad imtl) :
            base(EVRIVIKUtility.FormatString(Resource.CannotLoadOptionalModuleWarn, new object[] { string.Format("{0} (próba załadowania z {1})", imtl.AssemblyName.Name, imtl.AssemblyName.CodeBase != null ? imtl.AssemblyName.CodeBase : string.Format("'{0}' lub GAC", System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location))) }))
        {
            module = imtl;
        }

        public IModuleToLoad Module
        {
            get { return module; }
        }
    }

    [Serializable]
    public class FModulesCircularReferenceException : FModulesGeneralException
    {
        private FModulesCircularReferenceException()
        {
        }

        public FModulesCircularReferenceException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// Joins module names with ", ", adding the separator only once the builder already holds
        /// text; an empty collection yields an empty string.
        /// </summary>
        private static string _MakeModulesListDesc(System.Collections.Generic.ICollection<IModule> modules)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (IModule module in modules)
            {
                if (builder.Length > 0)
                {
                    builder.Append(", ");
                }
                builder.Append(module.Name);
            }
            return builder.ToString();
        }

        /// <summary>
        /// modules must be non-null, since the static helper enumerates it before the base
        /// constructor runs.
        /// </summary>
        internal FModulesCircularReferenceException(System.Collections.Generic.ICollection<IModule> modules) :
            base("Moduł(y) znajdują się w pętli wzajemnej zależności: {0}", _MakeModulesListDesc(modules))
        {
        }
    }

    [Serializable]
    public class FModulesDependencyMissingException : FModulesGeneralException
    {
        private System.Collections.Generic.IDictionary<IModule, System.Collections.Generic.ICollection<ModuleDependency>> modules;

        private FModulesDependencyMissingException()
        {
        }

        public FModulesDependencyMissingException(SerializationInfo information, StreamingContext context)
            : base(information, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            base.GetObjectData(info, ctxt);
        }

        /// <summary>
        /// Writes one line per module: its name, then the friendly names of its dependencies joined
        /// by ", ". Because the ", " check looks at the whole builder, every module after the first
        /// line starts with ", ". Example: {A: [g1, g2], B: [g3]} gives "A: n1, n2" + NewLine + ",
        /// B: n3" + NewLine.
        /// </summary>
        private static string _MakeModulesListDesc(System.Collections.Generic.IDictionary<IModule, System.Collections.Generic.ICollection<ModuleDependency>> modules)
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            foreach (IModule module in modules.Keys)
            {
                if (builder.Length > 0)
                {
                    builder.Append(", ");
                }
                builder.Append(module.Name);
                builder.Append(": ");
                // Counts the dependencies written for the current module so separators go only
                // between them.
                int i = 0;
                foreach (var dependency in modules[module])
                {
                    if (i > 0)
                    {
                        builder.Append(", ");
                    }
                    builder.Append(_ModuleGuidFriendlyName(dependency.ModuleDependent));
                    i++;
                }

                builder.AppendLine();
            }
            return builder.ToString();
        }

        /// <summary>
        /// Compares the guid against a fixed set of known values in order and returns the first
        /// matching display text.
        /// </summary>
        private static string _ModuleGuidFriendlyName(Guid guid)
        {
            if (guid == new Guid("{FAC69B63-B58D-41DD-B19E-C9C5F0782C8E}"))
                return "Moduł warstwy abstrakcji danych - DAL";
            if (guid == new Guid("{401B662A-35C8-4b5f-BC37-DBE062770E40}"))
                return "Moduł obsługi silnika bazy danych MSSQL";
            if (guid == new Guid("{5545431A-3C65-47de-87CE-CF5E1DC43AE4}"))
                return "Moduł obsługi logowania użytkownika";
            if (guid == new Guid("{83C0CD94-B840-4ab5-81B0-4266E56C64F5}"))
                return "Moduł obsługi hierarchii i struktur danych";
            if (guid == new Guid("{4AAE6E6E-E9FC-4705-8AC9-303EC9C8A55D}"))
                return "Moduł obsługi środowiska Common Data";
            if (guid == new Guid("{C845E853-89C8-4a61-A03C-EAC55310E2E9}"))
                return "Zarządzanie innymi, zewnętrznymi modułami użytkownika";
            if (guid == new Guid("{1DB6DEA8-0685-4c46-A9AF-59CCE0752038}"))
                return "Obsługa sytuacji konfliktowych obiektów biznesowych";
            if (guid == new Guid("{0944FF23-58A3-479e-9732-F60EC1D23EF4}"))
                return "Zapewnia interfejs użytkownika dla opcji systemu oraz innych modułów";
            if (guid == new Guid("{5A04623F-EC5E-4154-ADAB-56080556C717}"))
                return "Moduł obsługi podmiotów wspólnych";
            if (guid == new Guid("{A71B2C0C-79F4-4e18-848F-1D99229A66B2}"))
                return "Moduł zarządzania użytkownikami";
            // Any guid not in the set is shown as generic text that includes the guid itself.
            return string.Format("Nieznany moduł ({0})", guid.ToString());
        }

        internal FModulesDependencyMissingException(System.Collections.Generic.IDictionary<IModule, System.Collections.Generic.ICollection<ModuleDependency>> modules) :
            base("Moduł(y) posiadają wymagane dependencje które nie zostały spełnione: {0}", _MakeModulesListDesc(modules))
        {
            // Stores the caller's dictionary reference as given, not a copy.
            Modules = modules;
        }

        public System.Collections.Generic.IDictionary<IModule, System.Collections.Generic.ICollection<ModuleDependency>> Modules
        {
            get 
            {
                return modules; 
            }
            private set 
            {
                modules = value; 
            }
        }
    }
}
