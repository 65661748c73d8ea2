using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Application;
using System.Runtime.Serialization;

namespace Lorvomex.Common.DAL
{
	/// <summary>
	///		Generyczny wyjątek dla modułów danych
	/// </summary>
	[Serializable]
	public class ModulesVersionsException : EVRIVIKException
	{
		/// <summary>
		///		Konstruktor domyślny
		/// </summary>
		protected ModulesVersionsException()
		{
		}

		/// <summary>
		///		Konstruktor
		/// </summary>
		/// <param name="msg">Opis błędu w formacie jak dla funkcji <see cref="String.Format(string,object[])"/></param>
		/// <param name="p">Parametry opisu</param>
		public ModulesVersionsException(string msg, params object[] p) : base(msg, p)
		{
		}

		/// <summary>
		///		Konstruktor dla serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="context">Kontekst serializacji</param>
		protected ModulesVersionsException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		///		Implementacja serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="ctxt">Kontekst serializacji</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
	}

	/// <summary>
	///		Wyjątek - nieodpowiednia wersja systemu i/lub wersja bazy danych serwera SQL
	/// </summary>
	[Serializable]
	public class IncompatibleModulesVersionsException : EVRIVIKException
	{
		/// <summary>
		///		Konstruktor domyślny
		/// </summary>
		protected IncompatibleModulesVersionsException()
		{
		}

		/// <summary>
		///		Konstruktor
		/// </summary>
		/// <param name="msg">Opis błędu w formacie jak dla funkcji <see cref="String.Format(string,object[])"/></param>
		/// <param name="p">Parametry opisu</param>
		public IncompatibleModulesVersionsException(string msg, params object[] p) : base(msg, p)
		{
		}

		/// <summary>
		///		Konstruktor dla serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="context">Kontekst serializacji</param>
		protected IncompatibleModulesVersionsException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		///		Implementacja serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="ctxt">Kontekst serializacji</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
	}

	/// <summary>
	///		Wyjątek - wersja systemu lub wersja bazy danych serwera SQL jest wyższa niż w plikach lub pliku DLL klienta
	/// </summary>
	[Serializable]
	public class SystemOrModuleVersionTooHihgException : IncompatibleModulesVersionsException
	{
		/// <summary>
		/// This holds the database system version that is newer than the client's.
		/// </summary>
		private Version dbSysVersion;

		/// <summary>
		///		Konstruktor domyślny
		/// </summary>
		protected SystemOrModuleVersionTooHihgException()
		{
		}

		/// <summary>
		///		Konstruktor
		/// </summary>
		/// <param name="v">Wersja systemu w bazie danych przekraczająca wersję klienta</param>
		/// <param name="msg">Opis błędu w formacie jak dla funkcji <see cref="String.Format(string,object[])"/></param>
		/// <param name="p">Parametry opisu</param>
		public SystemOrModuleVersionTooHihgException(Version v, string msg, params object[] p)
			: base(msg, p)
		{
			// dbSysVersion is not written in GetObjectData, and the serialization constructor does
			// not restore it. After a round trip DBSysVersion is null.
			dbSysVersion = v;
		}

		/// <summary>
		///		Konstruktor dla serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="context">Kontekst serializacji</param>
		protected SystemOrModuleVersionTooHihgException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		///		Wersja systemu w bazie danych przekraczająca wersję klienta
		/// </summary>
		public Version DBSysVersion
		{
			get { return dbSysVersion; }
		}

		/// <summary>
		///		Implementacja serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="ctxt">Kontekst serializacji</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
	}

	/// <summary>
	///		Ostrzeżenie o braku szukanej wersji modułu danych
	/// </summary>
	[Serializable]
	public class ModuleVersionNotFoundWarning
		: ObjectNotFoundWarning
	{
		/// <summary>
		/// A private parameterless constructor. Instances are created only through the internal
		/// constructors or by deserialization.
		/// </summary>
		private ModuleVersionNotFoundWarning() : base(string.Empty) { }

		internal ModuleVersionNotFoundWarning(IIdentifier verId)
			: base(EVRIVIKUtility.FormatString("Nie odnaleziono wersji modułu o podanym identyfikatorze '{0}'", verId))
		{
			// Only one of verId and code is set, depending on the constructor. The other stays
			// null and is serialized as null.
			this.verId = verId;
		}

		internal ModuleVersionNotFoundWarning(string code)
			: base(EVRIVIKUtility.FormatString("Nie odnaleziono wersji modułu o podanym kodzie '{0}'", code))
		{
			this.code = code;
		}


		/// <summary>
		///		Konstruktor dla serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="context">Kontekst serializacji</param>
		protected ModuleVersionNotFoundWarning(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The keys "VerId" and "Code" must match the names used in GetObjectData.
			verId = (IIdentifier)info.GetValue("VerId", typeof(IIdentifier));
			code = (string)info.GetValue("Code", typeof(string));
		}

		/// <summary>
		///		Implementacja serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="ctxt">Kontekst serializacji</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			// The values are written under the same keys that the serialization constructor reads.
			info.AddValue("VerId", VerId);
			info.AddValue("Code", Code);
		}

		/// <summary>
		///		Identyfikator szukanego modułu danych
		/// </summary>
		public IIdentifier VerId
		{
			get { return verId; }
		}
		private IIdentifier verId;

		/// <summary>
		///		Kod szukanego modułu danych
		/// </summary>
		public string Code
		{
			get { return code; }
		}
		private string code;

	}

	/// <summary>
	///		Wyjątek - nie można użyć parametru jako źródła
	///		w metodzie CopyFrom
	/// </summary>
	[Serializable]
	public class ModulesVersionsInvalidCopyFromSourceException : ModulesVersionsException
	{
		/// <summary>
		///		Konstruktor
		/// </summary>
		public ModulesVersionsInvalidCopyFromSourceException()
			: base("Obiekt wskazany jako parametr metody CopyFrom() nie może zostać użyty")
		{
		}

		/// <summary>
		///		Konstruktor dla serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="context">Kontekst serializacji</param>
		protected ModulesVersionsInvalidCopyFromSourceException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		/// <summary>
		///		Implementacja serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="ctxt">Kontekst serializacji</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}

	}

	/// <summary>
	///		Wyjątek informujący, że należy wykonać instalację lub konwersję wersji bazy danych
	/// </summary>
	[Serializable]
	public class ModulesInstallOrUpgradeNeededException : ModulesVersionsException
	{
		/// <summary>
		///		Konstruktor
		/// </summary>
		/// <param name="modulesToInstallOrUpgrade">Moduły danych wymagające instalacji lub konwersji</param>
        internal ModulesInstallOrUpgradeNeededException(IList<IModuleDataBaseVersion> modulesToInstallOrUpgrade)
			:
			base("Wymagana jest instalacja lub konwersja danych modułów do nowej wersji.")
		{
			// The list is kept by reference, not copied.
			m_ModulesToInstallOrUpgrade = modulesToInstallOrUpgrade;
		}


		/// <summary>
		///		Konstruktor dla serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="context">Kontekst serializacji</param>
		protected ModulesInstallOrUpgradeNeededException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The list is read back as object and cast with as. If the stored value is not an
			// IList<IModuleDataBaseVersion>, the property comes back null instead of throwing.
			m_ModulesToInstallOrUpgrade = info.GetValue("ModulesToInstallOrUpgrade", typeof(object)) as IList<IModuleDataBaseVersion>;
		}
		/// <summary>
		///		Implementacja serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="ctxt">Kontekst serializacji</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
			// Serializing this value requires the list and its elements to be serializable.
			info.AddValue("ModulesToInstallOrUpgrade", m_ModulesToInstallOrUpgrade);
		}

		/// <summary>
		///		Lista zarejestrowanych modułów danych z wersjami bazy danych, dla ktorych konieczna jest
		///		instalacja lub konwersja wersji bazy danych
		/// </summary>
        public IList<IModuleDataBaseVersion> ModulesToInstallOrUpgrade
		{
			get { return m_ModulesToInstallOrUpgrade; }
		}

		private IList<IModuleDataBaseVersion> m_ModulesToInstallOrUpgrade;
	}

	/// <summary>
	///		Wyjątek informujący, że ostatnia konwersja bazy danych się nie powiodła
	/// </summary>
	[Serializable]
	public class LastDBConversionFailedException : ModulesVersionsException
	{
		/// <summary>
		/// The constructor is internal, so this exception is only raised from inside this assembly.
		/// </summary>
		internal LastDBConversionFailedException(string msg, params object[] p)
			: base(msg, p)
		{
		}

		/// <summary>
		///		Konstruktor dla serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="context">Kontekst serializacji</param>
		protected LastDBConversionFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		/// <summary>
		///		Implementacja serializacji
		/// </summary>
		/// <param name="info">Informacje serializacji</param>
		/// <param name="ctxt">Kontekst serializacji</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
		{
			base.GetObjectData(info, ctxt);
		}
	}
}
