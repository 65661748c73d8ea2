using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Data.Common;
using System.ComponentModel;
using Lorvomex.Common.DAL;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects;
using Lorvomex.Common.Subjects.Contacts;
using Lorvomex.Common.Subjects.Persons;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.StructTree.Struct;
using Lorvomex.Common.Application;

namespace Lorvomex.Common.Subjects.Contractors
{
	/// <summary>
	/// Klasa repreznetuje wszystkie wlasciwosci kontrahenta <see cref="IContractor"/>.
	/// </summary>
	[ComVisible(true), ClassInterface(ClassInterfaceType.AutoDual)]
	[TypeConverter(typeof(AllTypeConverter))]
	[ProgId("LorvomexCOM.CContractor.20.0")]
	public class CContractor : CDataTargetFasade4Subjects, IContractor
	{
		#region Zmienne wewnetrzne
		private CIdentifier id;
		private string shortcut;
		private string name;
		private bool active = true;
		private string nip;
		private string nip_ue;
		private string pesel;
		private string regon;
		private string note;
		private CIdentifier contactId;
		private CIdentifier bankinginfoId;
		private List<IExAttribute> flags;
		private IContact iContact;
		private IBankingInfo iBankingInfo;
		private IElement znacznikKh;
		private IElement rodzajKh;
		private IElement katalogKh;
		private bool limit;
		private double limitAmount;
		private string limitCurrency = "";
		private bool vies;
		private bool negotiation;
		IPerson mainPerson = null;
		internal bool DimAttrsReaded = false;
		private bool m_BankingInfoRead = false;
		private bool m_ContactRead = false;
		private ContractorPersonKind personKind;
		private bool vatPayerActive;
		private bool linkedUnit;
		private bool mainPersRead;
		private bool bCompleteRead = false;
		#endregion
		#region Konstruktory
		/// <summary>
		/// Konstruktor bezparametrowy
		/// </summary>
		public CContractor()
		{
			// The defaults give an empty, active company contractor with a fresh Element and no
			// lazy data loaded.
			id = CIdentifier.Empty;
			shortcut = name = nip = nip_ue = pesel = regon = note = String.Empty;
			active = true;
			limit = false;
			limitAmount = 0.00;
			limitCurrency = "";
			vies = false;
			negotiation = false;
			vatPayerActive = false;
			linkedUnit = false;
			mainPerson = null;
			Element = new CElement();
			iContact = null;
			contactId = CIdentifier.Empty;
			iBankingInfo = null;
			bankinginfoId = CIdentifier.Empty;
			flags = new List<IExAttribute>();
			DimAttrsReaded = false;
		}

		/// <summary>
		/// Konstruktor kopiujący
		/// </summary>
		public CContractor(IContractor contractor)
		{
			// The copy constructor relies on CopyFrom, which leaves this object's fields untouched
			// when the argument is not an IContractor.
			CopyFrom(contractor);
		}
		#endregion
		#region IIdentifiable Members
		/// <summary>
		/// Identyfikator obiektu.
		/// <para>Ustawienie tej wartości zawsze tworzy nowy, niezależny obiekt identyfikatora. Nie powoduje zatem powstania aliasu </para>
		/// </summary>
		public override IIdentifier Id
		{
			get { return id; }
			// A null value is ignored and keeps the current identifier.
			set { if (value != null) id = new CIdentifier(value); }
		}
		#endregion
		#region IContractor Members
		/// <summary>
		/// Identyfikator powiązanej osoby kontaktowej - nieistotny gdy <see cref="PersonKind"/> jest ustawiony na NaturalPerson lub NativePerson
		/// </summary>
		[Browsable(false)]
		public IIdentifier ContactId
		{
			get
			{
				// A loaded contact's own non-empty ID wins over the stored contactId, so the two
				// can differ after Contact is replaced.
				if (iContact != null && !CIdentifier.IsNullOrEmpty(iContact.Id)) return iContact.Id;
				return contactId;
			}
			set
			{
				if (value != null) contactId = new CIdentifier(value);
				else contactId = CIdentifier.Empty;
			}
		}
		/// <summary>
		/// Identyfikator sposobu zaplaty - nieistotny gdy <see cref="PersonKind"/> jest ustawiony na NaturalPerson lub NativePerson
		/// </summary>
		[Browsable(false)]
		public IIdentifier BankingInfoId
		{
			get
			{
				if (iBankingInfo != null && !CIdentifier.IsNullOrEmpty(iBankingInfo.Id)) return iBankingInfo.Id;
				return bankinginfoId;
			}
			set
			{
				if (value != null) bankinginfoId = new CIdentifier(value);
				else bankinginfoId = CIdentifier.Empty;
			}
		}
		/// <summary>
		/// Obiekt sposobu zaplaty - nieistotny gdy <see cref="PersonKind"/> jest ustawiony na NaturalPerson lub NativePerson
		/// </summary>
		[DisplayName("Informacja bankowa")]
		public IBankingInfo BankingInfo
		{
			get
			{
				// The cache is reloaded only when the wanted GUID differs from the cached object's
				// GUID. If the load fails, the previous object (possibly null) is returned. An
				// empty GUID never queries and returns whatever object was set.
				if (bankinginfoId.GuidId != System.Guid.Empty)
				{
					if (iBankingInfo == null || iBankingInfo.Id.GuidId != bankinginfoId.GuidId)
					{
						IBankingInfo bi;
						if (FBankingInfos.GetBankingInfo(bankinginfoId, out bi).Success)
							iBankingInfo = bi;
					}
				}
				m_BankingInfoRead = true;
				return iBankingInfo;
			}
			set
			{
				iBankingInfo = value;
				if (iBankingInfo != null)
					bankinginfoId = new CIdentifier(iBankingInfo.Id);
				// A null value clears the object but keeps bankinginfoId, so the getter can load
				// it again from the database.
				m_BankingInfoRead = (value != null);
			}
		}

		/// <summary>
		/// Obiekt informacji kontaktowej - nieistotny gdy <see cref="PersonKind"/> jest ustawiony na NaturalPerson lub NativePerson
		/// </summary>
		[DisplayName("Kontakt")]
		public IContact Contact
		{
			get
			{
				// Same rule as BankingInfo: reload when the GUID changes, and keep the old value
				// when the load fails.
				if (contactId.GuidId != System.Guid.Empty)
				{
					if (iContact == null || iContact.Id.GuidId != contactId.GuidId)
					{
						IContact c;
						if (FContacts.GetContact(contactId, out c).Success)
							iContact = c;
					}
				}
				m_ContactRead = true;
				return iContact;
			}
			set
			{
				iContact = value;
				if (iContact != null)
					contactId = new CIdentifier(iContact.Id);
				// A null value keeps contactId, so the next read can fetch the contact again.
				m_ContactRead = (value != null);
			}
		}
		/// <summary>
		/// Skrót - nazwa używana przy wyświetlaniu listy kontrahentów.
		/// </summary>
		[DisplayName("Skrót")]
		public string Shortcut {get {return shortcut;} set { shortcut = value; }}
		/// <summary>
		/// Nazwa - określa nazwę kontrahent przez którą jest istotny dla użytkownika.
		/// </summary>
		[DisplayName("Nazwa")]
		public string Name {get {return name;} set { name = value; }}
		/// <summary>
		/// Obiekt rodzaj płatnika istotny jest wtedy <see cref="PersonKind"/> == NativePerson lub <see cref="PersonKind"/> == NaturalPerson
		/// </summary>
		[DisplayName("Osoba fizyczna")]
		[Obsolete("Nalezy używać właściwości PersonKind")]
		public bool NaturalPerson
		{
			get
			{
				switch (PersonKind)
				{
					case ContractorPersonKind.NaturalPerson:
					case ContractorPersonKind.NativePerson:
						return true;
					default:
						return false;
				}
			}
			set
			{
				PersonKind = value ? ContractorPersonKind.NaturalPerson : ContractorPersonKind.ContactOnly;
			}
		}
		/// <summary>
		/// Obiekt rodzaj płatnika
		/// </summary>
		public ContractorPersonKind PersonKind
		{
			get
			{
				return personKind;
			}
			set
			{
				// Only the two natural-person kinds need a main person. Reading MainPerson here
				// may query the database once per instance.
				if (value == ContractorPersonKind.NaturalPerson || value == ContractorPersonKind.NativePerson)
				{
					if (MainPerson == null)
						throw new ContractorHasNoMainPersonException();
				}
				personKind = value;
			}
		}
		/// <summary>
		/// Stan aktywności kontrahenta - <see cref="true"/> jeżeli aktywny lub <see cref="false"/> jeżeli nieaktywny.
		/// </summary>
		[DisplayName("Aktywny")]
		public bool Active
		{
			// The attached Element's state takes precedence. The field is used only when there is
			// no Element.
			get
			{
				if (Element != null)
					return Element.Active;
				return active;
			}
			set 
			{
				// The value is pushed to the Element only when it is a CElement. The field is
				// updated in every case.
				var ele = Element as CElement;
				if (ele != null)
					ele.Active = value;
				active = value;
			}
		}
		/// <summary>
		/// Numer identyfikacyjny NIP.
		/// </summary>
		public string NIP {get {return nip;} set { nip = value; } }
		/// <summary>
		/// Numer identyfikacyjny NIP UE.
		/// </summary>
		[DisplayName("NIP UE")]
		public string NIP_UE {get {return nip_ue;} set { nip_ue = value; }}
		/// <summary>
		/// Numer identyfikacyjny PESEL.
		/// </summary>
		public string PESEL {get {return pesel;} set { pesel = value; }}
		/// <summary>
		/// Numer identyfikacyjny REGON.
		/// </summary>
		public string REGON {get {return regon;} set { regon = value; }}
		/// <summary>
		/// Notatka.
		/// </summary>
		[DisplayName("Notatka")]
		public string Note {get {return note;} set { note = value; }}
		/// <summary>
		/// Flagi widoczności kontrahenta dla danej aplikacji.
		/// </summary>
		[Browsable(false)]
		public IExAttribute[] Flags
		{
			get
			{
				// The getter returns a copy, so changing the returned array does not alter the
				// stored flags.
				return flags.ToArray();
			}
			set
			{
				// The array is copied into a new list, so later changes to the caller's array do
				// not reach this object. A null value throws ArgumentNullException.
				flags = new List<IExAttribute>(value);
			}
		}

		void FillClasifiedElements()
		{
			Dictionary<string, IElement> results;
			// All three dictionary keys are required. A missing key throws KeyNotFoundException.
			// On failure DimAttrsReaded stays false, so each getter retries the query.
			if (FContractors.GetClasificatedElements(Id, out results).Success && results != null)
			{
				znacznikKh = results[FContractors.Dict_ZnacznikKh_Shortcut];
				rodzajKh = results[FContractors.Dict_RodzajKh_Shortcut];
				katalogKh = results[FContractors.Dict_KatalogKh_Shortcut];
				DimAttrsReaded = true;
			}
		}

		/// <summary>
		/// Element cechy kontrahenta.
		/// </summary>
		[DisplayName("Znacznik")]
		public IElement ZnacznikKh
		{
			get
			{
				if (!DimAttrsReaded)
					FillClasifiedElements();
				return znacznikKh;
			}
		}

		/// <summary>
		/// Element grupy kontrahenta.
		/// </summary>
		[DisplayName("Katalog kontrahenta")]
		public IElement KatalogKh
		{
			get
			{
				if (!DimAttrsReaded)
					FillClasifiedElements();
				return katalogKh;
			}
		}

		/// <summary>
		/// Element grupy działań kontrahenta.
		/// </summary>
		[DisplayName("Rodzaj kontrahneta")]
		public IElement RodzajKh
		{
			get
			{
				if (!DimAttrsReaded)
					FillClasifiedElements();
				return rodzajKh;
			}
		}

		/// <summary>
		/// Informacja z limitem płatności kontrahenta - <see cref="true"/> jeżeli limit istnieje lub <see cref="false"/> jeżeli nie.
		/// </summary>
		[DisplayName("Limit płatności")]
		public bool Limit {get {return limit;} set { limit = value; }}
		/// <summary>
		/// Kwota limitu płatności kontrahenta - istotne gdy <see cref="Limit"/> = true
		/// </summary>
		[DisplayName("Kwota limitu płatności")]
		public double LimitAmount { get { return limitAmount; } set { limitAmount = value; } }
		/// <summary>
		/// Waluta limitu płatności kontrahenta - istotne gdy <see cref="Limit"/> = true
		/// </summary>
		[DisplayName("Waluta limitu płatności")]
		public string LimitCurrency { get { return limitCurrency; } set { limitCurrency = value; } }
		/// <summary>
		/// Informacja o stanie flagi VIES - <see cref="true"/> jeżeli ustawiona lub <see cref="false"/> jeżeli wyłączona.
		/// </summary>
		public bool VIES {get {return vies;} set { vies = value; }}
		/// <summary>
		/// Informacja o stanie flagi negocjacji cen - <see cref="true"/> jeżeli włączona lub <see cref="false"/> jeżeli wyłączona.
		/// </summary>
		[DisplayName("Negocjacja cen")]
		public bool Negotiation {get {return negotiation;} set { negotiation = value; }}
		/// <summary>
		/// Informacja o stanie flagi instytucji VATu lub GTU - <see cref="true"/> jeżeli	włączona lub <see cref="false"/> jeżeli wyłączona.
		/// </summary>
		[DisplayName("Podatnik VAT czynny")]
		public bool VATPayerActive { get { return vatPayerActive; } set { vatPayerActive = value; } }
		/// <summary>
		/// Informacja o stanie flagi jednostki powiązanej - <see cref="true"/> jeżeli	włączona lub <see cref="false"/> jeżeli wyłączona.
		/// </summary>
		[DisplayName("Jednostka powiązana")]
		public bool LinkedUnit { get { return linkedUnit; } set { linkedUnit = value; } }
		/// <summary>
		/// Główna osoba - istotna gdy <see cref="PersonKind"/>
		/// </summary>
		[DisplayName("Osoba")]
		public IPerson MainPerson
		{
			get
			{
				if (!mainPersRead)
				{
					IPerson pers = null;
					// The lookup runs only when no person is assigned yet and the low bit of
					// id.Kind is set. mainPersRead is set even when the lookup fails or returns
					// null, so a failure is not retried. Assigning through the setter does not
					// reset that flag.
					if (mainPerson == null && ((int)id.Kind & 1) == 1)
					{
						if (FContractors.GetMainPerson(id, out pers).Success && pers != null)
						{
							// The loaded person is wrapped in a new CPerson rather than kept as
							// the instance the lookup returned.
							mainPerson = new CPerson(pers);
						}
					}
					mainPersRead = true;
				}
				return mainPerson;
			}
			set { mainPerson = value; }
		}

		#endregion
		#region _IElementable Members

		internal override DREnumerable<CElement> _ElemsDREnumerable
		{
			get
			{
				DSSubjects ds = new DSSubjects();
				DREnumerable<CElement> recordset;
				// The elements are joined through the contractor–element link table and filtered
				// by this contractor's Id, or by its GUID when either one matches.
				EVRIVIKUtility.Verify(FElements.GetElements(out recordset,
				                                        null,
				                                        new IJoinCriteria[]
				                                        	{
				                                        		new CJoinCriteria(ds.Elements.GuidColumn, ds.ContractorsElements.ElementGuidColumn),
				                                        		new CJoinCriteria(ds.ContractorsElements.ContractorGuidColumn, ds.Contractors.GuidColumn)
				                                        	},
				                                        null,
				                                        new ICondition[]
				                                        	{
				                                        		new CCondition(DALMaker.MakeIdentifierCondition(Id, ds.Contractors.IdColumn, ds.Contractors.GuidColumn, SSOperationType.Equal))
				                                        	},
				                                        -1));

				return recordset;
			}
		}

		#endregion
		
		#region IDataTargetFasade

		/// <summary>
		/// DataSupplier operujacy na encje CContractor
		/// </summary>
		private CContractorSupplier m_ccs = new CContractorSupplier();

		///<summary>
		///Zwraca IDataSupplier zwiazany z obiektem
		///</summary>
		protected override IDaltedorDataSupplier GetDataSupplier()
		{
			return m_ccs;
		}

		/// <summary>
		/// Aplikacje uzywajace kontrahenta.
		/// </summary>
		[Browsable(false)]
		[Obsolete("Zaniechano uzycia referencji")]
		[ObsoleteFrom("12.0.36.0")]
		public bool ReferencedForApplication
		{
			get {
				bool bRet = false;
				// InstanceId is matched exactly against each reference string.
				foreach (string reference in References)
				{
					if (reference.Equals(FApplication.InstanceId))
					{
						bRet = true;
						break;
					}
				}
				return bRet;
			}
		}

		/// <summary>
		/// Obiekt jest całkiem odczytany jeżeli wszystkie jego właściwości są obsadzone.
		/// </summary>
		[Browsable(false)]
		public override bool CompleteRead
		{
			get
			{
				bool addSucc = true;
				foreach (IElement ele in AdditionalElements)
				{

					if (ele != null && !ele.CompleteRead)
					{
						addSucc = false;
						break;
					}
				}
				// Every loaded part must also be complete. Reading BankingInfo and Contact here
				// can trigger lazy database loads.
				return bCompleteRead &&
					(CBankingInfo.IsNullOrEmpty(BankingInfo) || BankingInfo.CompleteRead) &&
					(CContact.IsNullOrEmpty(Contact) || Contact.CompleteRead) &&
					(mainPerson == null || mainPerson.CompleteRead) &&
					(Element == null || Element.CompleteRead) &&
					addSucc;
			}

			set
			{
				// Setting false clears only this object's flag. Child objects keep their own
				// state.
				if (!value)
				{
					bCompleteRead = false;
					return;
				}
				if (!bCompleteRead)
				{
					// The base flag is raised only for an object with a real identifier.
					if (!CIdentifier.IsNullOrEmpty(id))
						base.CompleteRead = true;
					bCompleteRead = true;
				}

				if (mainPerson != null) mainPerson.CompleteRead = value;
				// These getters may load the banking info and contact from the database before
				// marking them complete.
				if (BankingInfo != null) BankingInfo.CompleteRead = value;
				if (Contact != null) Contact.CompleteRead = value;
				if (Element != null) Element.CompleteRead = value;
				foreach (IElement ele in AdditionalElements)
				{
					if (ele != null) ele.CompleteRead = value;
				}
			}
		}

		/// <summary>
		/// Wkleja właściwości obiektu 'source'.
		/// <para>Uwaga! Nie alokuje kolekcji właściwych dla obiektu</para>
		/// </summary>
		/// <param name="source">Obiekt kopiowany</param>
		public override void CopyFrom(object source)
		{
			IContractor contractor;
			if ((contractor = source as IContractor) != null)
			{
				Id = contractor.Id;
				Name = contractor.Name;
				Active = contractor.Active;
				NIP = contractor.NIP;
				NIP_UE = contractor.NIP_UE;
				// The IDs are set first, then Contact and BankingInfo. The object setters
				// overwrite the IDs only when the object is non-null, so a null object keeps the
				// copied ID for a later lazy load.
				ContactId = contractor.ContactId;
				BankingInfoId = contractor.BankingInfoId;
				PESEL = contractor.PESEL;
				REGON = contractor.REGON;
				Note = contractor.Note;
				Shortcut = contractor.Shortcut;
				Contact = contractor.Contact;
				BankingInfo = contractor.BankingInfo;
				Element = contractor.Element;
				// These three are written to the fields, so reading them from the source may load
				// the source's classification. DimAttrsReaded is then set, so the copy never
				// reloads them from the database.
				katalogKh = contractor.KatalogKh;
				rodzajKh = contractor.RodzajKh;
				znacznikKh = contractor.ZnacznikKh;
				limit = contractor.Limit;
				limitAmount = contractor.LimitAmount;
				limitCurrency = contractor.LimitCurrency;
				vies = contractor.VIES;
				negotiation = contractor.Negotiation;
				vatPayerActive = contractor.VATPayerActive;
				linkedUnit = contractor.LinkedUnit;
				mainPerson = contractor.MainPerson;
				// PersonKind must be assigned after mainPerson. Its setter throws
				// ContractorHasNoMainPersonException for NaturalPerson or NativePerson when
				// MainPerson is null. Moving this line earlier makes copying such a contractor
				// fail.
				PersonKind = contractor.PersonKind;
				Flags = contractor.Flags;
				// The completeness flag is taken from the source's full CompleteRead check, which
				// may itself load the source's child objects.
				bCompleteRead = contractor.CompleteRead;
				DimAttrsReaded = true;
				base.CopyFrom(source);
			}
		}
		#endregion
		#region IDataTargetFasadeOO Members

		/// <summary>
		/// Odczytuje obiekt z DbDataReader'a wiersza zaleznego od natury encji.
		/// </summary>
		/// <param name="dr_">DbDataReader zawierajacy wiersz dla natury obiektu (jako ze DataSupplier powinien happendlowac)</param>
		/// <param name="kols">Slownik w ktorym Key jest nazwa kolumny a value - obsadzany jej aliasem</param>
		/// <returns>true jezeli sie udalo - false wpp</returns>
		[ComVisible(false)]
		public bool Read(DbDataReader dr_, Dictionary<string, string> kols)
		{
			CResult res = new CResult("CContractor_Read");
			DALDataReader dr = (DALDataReader)dr_;
			// The reader is cast to DALDataReader. Any other DbDataReader throws
			// InvalidCastException.
			res.Check(FContractors.ReadContractor(dr, kols, this));
			if (res.Error)
				return false;
			return true;
		}
		#endregion

		#region IComparable Members

		/// <summary>
		/// Comparison logic itself, use this function not CompareTo
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="result"></param>
		/// <returns></returns>
		protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
		{
			result = false;
			CResult res = EVRIVIKParamsValidator.Validate("OnCompare", new CParamValidator("obj", obj));
			IContractor contractor;
			// When obj is not an IContractor, an error is added to the result. The base comparison
			// runs first.
			if ((contractor = obj as IContractor) == null)
				res.Add(new ArgumentException(FContractorsResource.ObjectToCompareInvalidType));
			res.Check(base.OnCompare(obj, out result));
			if (!result)
				return res;

			// All scalar, identifier and child-object properties must match. For each nullable
			// member, two nulls (or two empties) count as equal, while one empty and one filled
			// count as different. Flags are only compared by count here; their contents are
			// checked in the loop below. Reading BankingInfo, Contact, MainPerson and the Kh
			// elements here can trigger database loads on both objects.
			if (Active == contractor.Active && 
				(CBankingInfo.IsNullOrEmpty(BankingInfo) && CBankingInfo.IsNullOrEmpty(contractor.BankingInfo) || (!CBankingInfo.IsNullOrEmpty(BankingInfo) && !CBankingInfo.IsNullOrEmpty(contractor.BankingInfo) && BankingInfo.CompareTo(contractor.BankingInfo) == 0)) &&
				((CIdentifier.IsNullOrEmpty(BankingInfoId) && CIdentifier.IsNullOrEmpty(contractor.BankingInfoId)) || (!CIdentifier.IsNullOrEmpty(BankingInfoId) && !CIdentifier.IsNullOrEmpty(contractor.BankingInfoId) && this.BankingInfoId.Equals(contractor.BankingInfoId)))
				&& ((CContact.IsNullOrEmpty(Contact) && CContact.IsNullOrEmpty(contractor.Contact)) || (!CContact.IsNullOrEmpty(Contact) && !CContact.IsNullOrEmpty(contractor.Contact) && Contact.CompareTo(contractor.Contact) == 0)) &&
				((CIdentifier.IsNullOrEmpty(ContactId) && CIdentifier.IsNullOrEmpty(contractor.ContactId)) || (!CIdentifier.IsNullOrEmpty(ContactId) && !CIdentifier.IsNullOrEmpty(contractor.ContactId) && this.ContactId.Equals(contractor.ContactId)))
				&& ((Element == null && contractor.Element == null) || (Element != null && contractor.Element != null && Element.CompareTo(contractor.Element) == 0)) &&
				((Flags == null && contractor.Flags == null) || (Flags != null && contractor.Flags != null && Flags.Length == contractor.Flags.Length)) &&
				((CIdentifier.IsNullOrEmpty(Id) && CIdentifier.IsNullOrEmpty(contractor.Id)) || (!CIdentifier.IsNullOrEmpty(Id) && !CIdentifier.IsNullOrEmpty(contractor.Id) && this.Id.Equals(contractor.Id))) &&
				NaturalPerson == contractor.NaturalPerson &&
				this.Limit == contractor.Limit &&
				this.LimitAmount == contractor.LimitAmount &&
                EVRIVIKUtility.SafeCompare(LimitCurrency, contractor.LimitCurrency) == 0 &&
				EVRIVIKUtility.SafeCompare(Name, contractor.Name) == 0 &&
				this.Negotiation == contractor.Negotiation &&
				this.VATPayerActive == contractor.VATPayerActive &&
				this.LinkedUnit == contractor.LinkedUnit &&
				EVRIVIKUtility.SafeCompare(NIP, contractor.NIP) == 0 &&
				EVRIVIKUtility.SafeCompare(NIP_UE, contractor.NIP_UE) == 0 &&
				EVRIVIKUtility.SafeCompare(Note, contractor.Note) == 0 &&
				EVRIVIKUtility.SafeCompare(PESEL, contractor.PESEL) == 0 &&
				EVRIVIKUtility.SafeCompare(REGON, contractor.REGON) == 0 &&
				EVRIVIKUtility.SafeCompare(Shortcut, contractor.Shortcut) == 0 &&
				this.VIES == contractor.VIES &&
				((RodzajKh == null && contractor.RodzajKh == null) ||  (RodzajKh != null && contractor.RodzajKh != null && RodzajKh.CompareTo(contractor.RodzajKh) == 0)) &&
				((MainPerson == null && contractor.MainPerson == null) || (MainPerson != null && contractor.MainPerson != null && MainPerson.CompareTo(contractor.MainPerson) == 0)) &&
				((KatalogKh == null && contractor.KatalogKh == null) || (KatalogKh != null && contractor.KatalogKh != null && KatalogKh.CompareTo(contractor.KatalogKh) == 0)) &&
				((ZnacznikKh == null && contractor.ZnacznikKh == null) || (ZnacznikKh != null && contractor.ZnacznikKh != null && ZnacznikKh.CompareTo(contractor.ZnacznikKh) == 0)))
			{
				result = true;
				// Each non-null flag on this object is matched to flags on the other object by
				// ExAttributeGuid. When the GUIDs match, AccessFlag, Name, Title and Value must
				// all be equal, or the result becomes false.
				if (Flags != null && contractor.Flags != null)
				{
					for (int i = 0; i < Flags.Length; ++i)
					{
						if (Flags[i] != null)
						{
							int iFlagIndex = -1;
							for (int j = 0; j < contractor.Flags.Length; ++j)
							{
								if (contractor.Flags[j] != null)
								{
									if (Flags[i].ExAttributeGuid == contractor.Flags[j].ExAttributeGuid)
									{
										iFlagIndex = j;
										if (Flags[i].AccessFlag != contractor.Flags[j].AccessFlag ||
												EVRIVIKUtility.SafeCompare(Flags[i].Name, contractor.Flags[j].Name) != 0 ||
												EVRIVIKUtility.SafeCompare(Flags[i].Title, contractor.Flags[j].Title) != 0 ||
												Flags[i].Value != contractor.Flags[j].Value)
										{
											result = false;
											break;
										}
									}
								}
							}
							if (!result)
								break;
							else if (iFlagIndex < 0)
							{
								result = false;
								break;
							}
						}
					}
				}
			}
			return res;
		}
		#endregion
		#region IXmlTransport Members
		/// <summary>
		/// Zapisanie obiektu do XMLa
		/// </summary>
		/// <param name="writer">Defines a writer</param>
		/// <param name="options">Export options</param>
		protected override void ExportToXmlBody(XmlWriter writer, XmlExportOptions options)
		{
     		XmlTransportHelper.ExportElementSimple(writer, "Active", Active, options);
			// Exporting BankingInfo, Contact and MainPerson reads the lazy getters, which may
			// query the database first.
			XmlTransportHelper.ExportElementWithType(writer, "BankingInfo", BankingInfo, options);
			XmlTransportHelper.ExportElementWithType(writer, "Contact", Contact, options);
			XmlTransportHelper.ExportElementWithType(writer, "Element", Element, options);
			XmlTransportHelper.ExportElementsSimple(writer, "Flags", "Flag", Flags, options);
			XmlTransportHelper.ExportElementSimple(writer, "Limit", Limit, options);
			XmlTransportHelper.ExportElementSimple(writer, "LimitAmount", LimitAmount, options);
			XmlTransportHelper.ExportElementSimple(writer, "LimitCurrency", LimitCurrency, options);
			XmlTransportHelper.ExportElementSimple(writer, "MainPerson", MainPerson, options);
			XmlTransportHelper.ExportElementSimple(writer, "Name", Name, options);
			XmlTransportHelper.ExportElementSimple(writer, "Negotiation", Negotiation, options);
			XmlTransportHelper.ExportElementSimple(writer, "NIP", NIP, options);
			XmlTransportHelper.ExportElementSimple(writer, "NIP_UE", NIP_UE, options);
			XmlTransportHelper.ExportElementSimple(writer, "Note", Note, options);
			XmlTransportHelper.ExportElementSimple(writer, "PESEL", PESEL, options);
			XmlTransportHelper.ExportElementSimple(writer, "REGON", REGON, options);
			XmlTransportHelper.ExportElementSimple(writer, "Shortcut", Shortcut, options);
			XmlTransportHelper.ExportElementSimple(writer, "VIES", VIES, options);
			XmlTransportHelper.ExportElementSimple(writer, "PersonKind", PersonKind, options);
			XmlTransportHelper.ExportElementSimple(writer, "VATPayerActive", VATPayerActive, options);
			XmlTransportHelper.ExportElementSimple(writer, "LinkedUnit", LinkedUnit, options);
		}
		/// <summary>
		/// Inicjuje obiekt, ktory zostal utworzony przez IImportFactory.
		/// </summary>
		/// <param name="reader">Defines a reader</param>
		/// <param name="options">Defines options</param>
		protected override void ImportFromXmlBody(XmlReader reader, XmlImportOptions options)
		{
			// The reader scans every following element until the stream ends. Element names are
			// matched case-insensitively, and unknown names are skipped.
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					switch (reader.Name.ToLower())
					{
						// Fields are written directly, so the PersonKind main-person check and the
						// ID sync of the Contact and BankingInfo setters are bypassed.
						case "active": active = Convert.ToBoolean(reader.ReadString()); break;
						case "bankinginfo": iBankingInfo = XmlTransportHelper.ImportElementSubtree<CBankingInfo>(reader, options); break;
						case "contact": iContact = XmlTransportHelper.ImportElementSubtree<CContact>(reader, options); break;
						case "element": Element = XmlTransportHelper.ImportElementSubtree<CElement>(reader, options); break;
						// Flags are appended to the existing list, so importing into an object
						// that already has flags accumulates them.
						case "flag": flags.Add(XmlTransportHelper.ImportElementSubtree<CExAttribute>(reader, options)); break;
						case "limit": limit = Convert.ToBoolean(reader.ReadString()); break;
						case "limitamount": limitAmount = Convert.ToDouble(reader.ReadString()); break;
						case "limitcurrency": limitCurrency = reader.ReadString(); break;
						case "mainperson": mainPerson = XmlTransportHelper.ImportElementSubtree<CPerson>(reader, options); break;
						case "name": name = reader.ReadString(); break;
						case "negotiation": negotiation = Convert.ToBoolean(reader.ReadString()); break;
						case "nip": nip = reader.ReadString(); break;
						case "nip_ue": nip_ue = reader.ReadString(); break;
						case "note": note = reader.ReadString(); break;
						case "pesel": pesel = reader.ReadString(); break;
						case "regon": regon = reader.ReadString(); break;
						case "shortcut": shortcut = reader.ReadString(); break;
						case "vies": vies = Convert.ToBoolean(reader.ReadString()); break;
						// The legacy tag carries a boolean value.
						case "naturalperson": personKind = Convert.ToBoolean(reader.ReadString()) ? ContractorPersonKind.NaturalPerson : ContractorPersonKind.ContactOnly; break;
						// The tag value is parsed as a ContractorPersonKind member name. Text
						// that names no member throws ArgumentException.
						case "personkind": personKind = (ContractorPersonKind)Enum.Parse(typeof(ContractorPersonKind),reader.ReadString()); break;
						case "vatpayeractive": vatPayerActive = Convert.ToBoolean(reader.ReadString()); break;
						case "linkedunit": linkedUnit = Convert.ToBoolean(reader.ReadString()); break;
					}
				}
			}
			// After an import the object counts as complete, so no database reload is attempted.
			bCompleteRead = true;
		}
		#endregion
		/// <summary>
		/// Metoda zwraca obiekt do prezentacji w UI.
		/// </summary>
		/// <returns>Obiekt jest reprezentowany przez jego nazwe (<see cref="Name">property</see>).</returns>
		public override string ToString()
		{
			return Name;
		}
		private class CContractorSupplier : CDataSupplierOO<IContractor>
		{
			/// <summary>
			/// Default constructor
			/// </summary>
			public CContractorSupplier()
				:
				base(FContractors.NewContractor, FContractors.GetContractor, FContractors.SaveContractor, FContractors.ValidateContractor, FContractors.DeleteContractor)
			{
			}
		}
	}
}
