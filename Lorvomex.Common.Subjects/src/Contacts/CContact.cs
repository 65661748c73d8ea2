/*
 * Models a contact that holds a name, an identifier and a list of details made of postal addresses
 * and tele-IT contacts, with one of each kind optionally marked as main. Details load lazily:
 * reading Details or setting CompleteRead to true fetches them once through FContacts for a
 * non-empty id. The in-memory main details are then merged into the loaded list so that both refer
 * to the same objects. Main details are found or created under fixed reserved names, and
 * comparison, equality and XML export read them through getters that may add those defaults.
 * Persistence goes through the base class using a nested supplier wired to FContacts, while XML
 * import rebuilds state locally and marks it loaded.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Xml;
using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Subjects.Contacts
{
	/// <summary>
	/// Exposed to COM with an auto-dual interface; equality is value-based through CompareTo, and
	/// the == operator follows it.
	/// </summary>
	[TypeConverter(typeof(AllTypeConverter))]
	[ProgId("LorvomexCOM.CContact.20.0")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	//---------------------------------------------
	public class CContact : _CDataTargetFasade, IContact, IXmlExport, IXmlImport
	{
		/// <summary>
		/// Built with completeRead set to true, so reading its details never reaches the data
		/// store; its id is empty anyway.
		/// </summary>
		private static readonly IContact EmptyValue = new CContact(true);
		[Browsable(false)]
		//-------------------------------------------
		public static CContact Empty
		{
			// Each access returns a fresh copy, so a caller that mutates the result, or that calls
			// main-detail getters on it, leaves the shared sentinel unchanged.
			get { return new CContact(EmptyValue); }
		}

		private CIdentifier id = CIdentifier.Empty;
		private string name;
		private List<IContactDetail> details;
		internal IPostOfficeAddress mainPostOfficeAddress;
		internal ITeleITContact mainTeleITContact;
		/// <summary>
		/// False means the details have not yet been loaded from the store; the first Details read
		/// turns it on and loads them.
		/// </summary>
		private bool bCompleteRead;
		private ContactsSupplier m_supp = new ContactsSupplier();
		//--------------------
		private CContact(bool completeRead)
		{
			// Used only for the sentinel; the flag decides whether Details will later try to load.
			this.id = CIdentifier.Empty;
			this.name = "";
			this.details = new List<IContactDetail>();
			this.bCompleteRead = completeRead;
		}
		/// <summary>
		/// Starts as not loaded, so the first Details read after an Id is assigned fetches the
		/// stored details.
		/// </summary>
		public CContact()
		{
			this.id = CIdentifier.Empty;
			this.name = "";
			this.details = new List<IContactDetail>();
			this.bCompleteRead = false;
		}

		[Browsable(false)]
		[ComVisible(false)]
		//--------------------
		public IContactDetail[] this[ContactDetailType cdtype]
		{
			get
			{
				// Reading Details here forces the lazy load before filtering; an unmatched type
				// yields an empty array, not null.
				List<IContactDetail> details = new List<IContactDetail>();
				foreach (IContactDetail d in Details)
				{
					if (d.Type == cdtype)
						details.Add(d);
				}
				return details.ToArray();
			}
		}
		//--------------------
		public CContact(IContact srcContact)
		{
			CopyFrom(srcContact);
		}
		//--------------------
		public override IIdentifier Id
		{
			get	{return this.id;}
			set	
			{
				// Stores a new CIdentifier built from the value rather than the passed reference.
				this.id = new CIdentifier(value);
			}
		}

		[DisplayName("Nazwa")]
		//--------------------
		public string Name
		{
			get	{return this.name;}
			set	{this.name = value;}
		}

		[DisplayName("Szczegóły kontaktu")]
		//--------------------
		public IContactDetail[] Details
		{
			get
			{
				// Triggers the one-time load, so the returned array reflects stored details plus
				// any main details merged in.
				CompleteRead = true;
				return details.ToArray();
			}
			set
			{
				// Marking the contact as loaded stops a later CompleteRead from replacing the
				// assigned list with stored data.
				bCompleteRead = true;
				details = new List<IContactDetail>();
				if (value != null)
				{
					this.details.AddRange(value);
				}
				// The main details are re-added so they stay listed; each Add call skips a name
				// that is already present in the new list.
				if (this.mainTeleITContact != null)
				{
					this.AddTeleITContact(this.mainTeleITContact);
				}
				if (this.mainPostOfficeAddress != null)
				{
					this.AddPostOfficeAddress(this.mainPostOfficeAddress);
				}
			}
		}

		[ComVisible(false)]
		[DisplayName("Lista adresów pocztowych")]
		//--------------------
		public IDictionary<string, IPostOfficeAddress> PostOfficeAddresses
		{
			get
			{
				Dictionary<string, IPostOfficeAddress> ret = new Dictionary<string, IPostOfficeAddress>();
				IList<IContactDetail> details = this[ContactDetailType.PostOfficeAddress];
				if (details != null)
				{
					foreach (IPostOfficeAddress poa in details)
					{
						// Keys are address names; two addresses sharing a name make Dictionary.Add
						// throw ArgumentException.
						ret.Add(poa.AddressName, poa);
					}
				}
				return ret;
			}
		}

		[ComVisible(false)]
		[DisplayName("Lista kontaktów teleinformatycznych")]
		//--------------------
		public IDictionary<String, ITeleITContact> TeleITContacts
		{
			get
			{
				Dictionary<string, ITeleITContact> ret = new Dictionary<string, ITeleITContact>();
				IList<IContactDetail> details = this[ContactDetailType.TeleITContact];
				if (details != null)
				{
					foreach (ITeleITContact tic in details)
					{
						ret.Add(tic.Name, tic);
					}
				}
				return ret;
			}
		}

		//--------------------
		public bool IsMainPostOfficeAddressNull
		{
			// Reads the field directly, unlike MainPostOfficeAddress, which would create a default
			// address.
			get { return this.mainPostOfficeAddress == null; }
		}

		[DisplayName("Adres pocztowy główny")]
		//--------------------
		public IPostOfficeAddress MainPostOfficeAddress
		{
			get
			{
				// Only an instance of CPostOfficeAddress carrying the reserved default name is
				// adopted as main; other implementations are ignored.
				if (this.mainPostOfficeAddress == null && Details != null)
				{
					foreach (IContactDetail d in Details)
					{
						if (d.Type == ContactDetailType.PostOfficeAddress)
						{
							CPostOfficeAddress poa = d as CPostOfficeAddress;
							if (poa != null && poa.AddressName == "adres domyślny")
							{
								this.mainPostOfficeAddress = poa;
								break;
							}
						}
					}
				}
				if (this.mainPostOfficeAddress == null)
				{
					// Goes through the setter, which cannot throw here because the field is null.
					// AddPostOfficeAddress then skips the object if the setter already listed it,
					// because its name is now present, so it appears once. The getter therefore
					// never returns null.
					this.MainPostOfficeAddress = new CPostOfficeAddress();
					this.mainPostOfficeAddress.AddressName = "adres domyślny";
					this.AddPostOfficeAddress(this.mainPostOfficeAddress);
				}
				return this.mainPostOfficeAddress;
			}
			set
			{
				// A main address can be replaced only while the current one has no GuidId, meaning
				// it is not yet stored.
				if (this.mainPostOfficeAddress != null && this.mainPostOfficeAddress.Id != null && this.mainPostOfficeAddress.Id.GuidId != Guid.Empty)
				{
					throw new ContactMainDetailExists("Adres pocztowy wyróżniony jako główny jest już ustawiony");
				}
				this.mainPostOfficeAddress = value;
				// When details are not loaded yet, the address is only remembered; the
				// CompleteRead setter merges it into the list after loading.
				if (value != null && this.bCompleteRead)
					this.AddPostOfficeAddress(this.mainPostOfficeAddress);
			}
		}

		//--------------------
		public bool IsMainTeleItContactNull
		{
			// Reads the field without creating the default tele-IT contact the getter would add.
			get { return this.mainTeleITContact == null; }
		}

		[DisplayName("Kontakt teleinformatyczny główny")]
		//--------------------
		public ITeleITContact MainTeleITContact
		{
			get
			{
				if (this.mainTeleITContact == null && Details != null)
				{
					foreach (IContactDetail d in Details)
					{
						if (d.Type == ContactDetailType.TeleITContact)
						{
							CTeleITContact poa = d as CTeleITContact;
							// Matched by the reserved default name, the same name the fallback
							// below gives a newly created contact.
							if (poa != null && poa.Name == "domyślny adres IT")
							{
								this.mainTeleITContact = poa;
								break;
							}
						}
					}
				}
				if (this.mainTeleITContact == null)
				{
					// Same pattern as the main address: the setter may list the new object, and
					// the following Add call then finds its name and adds nothing.
					this.MainTeleITContact = new CTeleITContact();
					this.mainTeleITContact.Name = "domyślny adres IT";
					this.AddTeleITContact(this.mainTeleITContact);
				}
				return this.mainTeleITContact;
			}
			set
			{
				// Replacing a main tele-IT contact is refused once the current one has a non-empty
				// GuidId.
				if (this.mainTeleITContact != null && this.mainTeleITContact.Id != null && this.mainTeleITContact.Id.GuidId != Guid.Empty)
				{
					throw new ContactMainDetailExists("Kontakt teleinformatyczny wyróżniony jako główny jest już ustawiony");
				}
				this.mainTeleITContact = value;
				if (value != null && this.bCompleteRead)
					this.AddTeleITContact(this.mainTeleITContact);
			}
		}

		[Browsable(false)]
		//--------------------
		public override bool CompleteRead
		{
			get
			{
				return this.bCompleteRead;
			}
			set
			{
				// Clearing the flag keeps the current list; the next true reload replaces it only
				// when the id is non-empty.
				if (!value)
				{
					this.bCompleteRead = false;
					return;
				}

				if (!this.bCompleteRead)
				{
					// For an empty id nothing is fetched and the in-memory details stay as they
					// are.
					base.CompleteRead = true;
					if (!CIdentifier.IsNullOrEmpty(this.id))
					{
						List<IContactDetail> newDetails;

						IResult rv = FContacts.GetContactDetails(this.id, out newDetails);
						// A store error surfaces as an exception. A non-error, non-success result
						// or a null list leaves an empty list.
						if (rv.Error)
							throw new BadResultException(rv);

						if (rv.Success && newDetails != null)
						{
							this.details = newDetails;
						}
						else
							this.details = new List<IContactDetail>();
					}
					// Setting the flag before the merge keeps later Details reads inside this
					// setter from reloading.
					this.bCompleteRead = true;
					if (this.details != null)
					{
						for (int i = 0; i < this.details.Count; i++)
						{
							IContactDetail d = this.details[i];
							// Loaded entries whose names match the main details are replaced by
							// the main objects, so edits made to the mains before loading are what
							// the list holds.
							if (this.mainTeleITContact != null && d.Type == ContactDetailType.TeleITContact && (d as ITeleITContact).Name == this.mainTeleITContact.Name)
							{
								this.details[i] = this.mainTeleITContact;
							}
							if (this.mainPostOfficeAddress != null && d.Type == ContactDetailType.PostOfficeAddress && (d as IPostOfficeAddress).AddressName == this.mainPostOfficeAddress.AddressName)
							{
								this.details[i] = this.mainPostOfficeAddress;
							}
						}
					}
					else
						this.details = new List<IContactDetail>();
					// Mains absent from the stored list, such as new unsaved ones, are appended.
					if (this.mainTeleITContact != null)
						if (!this.details.Contains(this.mainTeleITContact))
							this.details.Add(this.mainTeleITContact);
					if (this.mainPostOfficeAddress != null)
						if (!this.details.Contains(this.mainPostOfficeAddress))
							this.details.Add(this.mainPostOfficeAddress);
				}
			}
		}

		//--------------------
		public override void CopyFrom(object source)
		{
			// Sources that are not IContact are ignored apart from what the base class does.
			IContact other = source as IContact;
			if (other != null)
			{
				this.Id = new CIdentifier(other.Id);
				this.Name = other.Name;
				this.bCompleteRead = other.CompleteRead;
				this.details = new List<IContactDetail>();
				// Details are copied only when the source is loaded, and only CTeleITContact and
				// CPostOfficeAddress instances are copied; other implementations are left out.
				if (this.bCompleteRead)
				{
					foreach (IContactDetail d in other.Details)
					{
						if (d is CTeleITContact)
						{
							this.details.Add(new CTeleITContact((CTeleITContact)d));
						}
						else if (d is CPostOfficeAddress)
						{
							this.details.Add(new CPostOfficeAddress((CPostOfficeAddress)d));
						}
					}
				}
				// The null flags are checked first so the source's getters do not create default
				// main details on it.
				if (other.IsMainTeleItContactNull)
					this.mainTeleITContact = null;
				else
					this.mainTeleITContact = new CTeleITContact(other.MainTeleITContact);

				if (other.IsMainPostOfficeAddressNull)
					this.mainPostOfficeAddress = null;
				else
					this.mainPostOfficeAddress = new CPostOfficeAddress(other.MainPostOfficeAddress);
				
				// As in CompleteRead, copied list entries that share a name with the copied mains
				// are swapped for those main objects, so list and mains refer to the same
				// instances.
				if (this.details != null)
				{
					for (int i = 0; i < this.details.Count; i++)
					{
						IContactDetail d = this.details[i];
						if (this.mainTeleITContact != null && d.Type == ContactDetailType.TeleITContact && (d as ITeleITContact).Name == this.mainTeleITContact.Name)
						{
							this.details[i] = this.mainTeleITContact;
						}
						if (this.mainPostOfficeAddress != null && d.Type == ContactDetailType.PostOfficeAddress && (d as IPostOfficeAddress).AddressName == this.mainPostOfficeAddress.AddressName)
						{
							this.details[i] = this.mainPostOfficeAddress;
						}
					}
				}
				base.CopyFrom(source);
			}
		}

		[ComVisible(false)]
		//--------------------
		public int CompareTo(object ob)
		{
			// Non-contacts sort after nothing: the method returns 1 for null or a foreign type.
			if (ob == null)
				return 1;
			//nie akceptuj innych
			IContact j2 = ob as IContact;
			if (j2 == null)
				return 1;

			int r = 0;
			r = String.Compare(this.name, j2.Name);
			if (r != 0)
				return r;

			// Differing ids give -1 whichever side is compared, so this ordering serves equality
			// more than sorting.
			if (!this.id.Equals(j2.Id))
				return -1;

			//następnie pełne porównywanie
			int l = this.PostOfficeAddresses.Count;
			r = l.CompareTo(j2.PostOfficeAddresses.Count);
			if (r != 0)
				return r;

			l = this.TeleITContacts.Count;
			r = l.CompareTo(j2.TeleITContacts.Count);
			if (r != 0)
				return r;

			foreach (KeyValuePair<string, IPostOfficeAddress> item in this.PostOfficeAddresses)
			{
				string key = item.Key;
				IPostOfficeAddress poa = item.Value;
				if (j2.PostOfficeAddresses.ContainsKey(key))
				{
					r = poa.CompareTo(j2.PostOfficeAddresses[key]);
					if (r != 0)
					{
						return r;
					}
				}
				else
				{
					// A key missing on the other side returns 1; because the counts are already
					// equal, this means the name sets differ.
					return 1;
				}
			}
			foreach (KeyValuePair<string, ITeleITContact> item in this.TeleITContacts)
			{
				string key = item.Key;
				ITeleITContact tic = item.Value;
				if (j2.TeleITContacts.ContainsKey(key))
				{
					r = tic.CompareTo(j2.TeleITContacts[key]);
					if (r != 0)
					{
						return r;
					}
				}
				else
				{
					return 1;
				}
			}
			// These getters create default main details when none exist, so the null branches are
			// not reached, and comparing mutates both contacts.
			if (this.MainPostOfficeAddress == null)
			{
				if (j2.MainPostOfficeAddress != null)
					return -1;
			}
			else
			{
				r = this.MainPostOfficeAddress.CompareTo(j2.MainPostOfficeAddress);
				if (r != 0)
					return r;
			}

			if (this.MainTeleITContact == null)
			{
				if (j2.MainTeleITContact != null)
					return -1;
			}
			else
			{
				r = this.MainTeleITContact.CompareTo(j2.MainTeleITContact);
				return r;
			}

			return r;
		}
		//--------------------
		public static bool IsNullOrEmpty(IContact icontact)
		{
			if (icontact == null)
				return true;
			// Empty yields a fresh copy, so this compares against a contact with an empty id, a
			// blank name and no details.
			if (icontact.Equals(Empty))
				return true;
			// Comparing gives both contacts their default main details, so a blank contact that was
			// compared before is compared again with a copy of the sentinel that has them too.
			CContact emptyWithMainDetails = Empty;
			if (emptyWithMainDetails.MainPostOfficeAddress != null && emptyWithMainDetails.MainTeleITContact != null && icontact.Equals(emptyWithMainDetails))
				return true;
			return false;
		}
		//--------------------
		public override bool Equals(object obj)
		{
			IContact c = obj as IContact;
			if (c != null)
			{
				// Equality is CompareTo returning zero, so it inherits the lazy loading and the
				// default-main creation described above.
				if (this.CompareTo(c) == 0)
					return true;
				return false;
			}
			return base.Equals(obj);
		}
		//--------------------
		public override int GetHashCode()
		{
			int hash;
			// Reads the fields directly and triggers no load, so the value depends on whether
			// details have been loaded yet.
			hash = this.id.GetHashCode() ^ this.name.GetHashCode();

			foreach (IContactDetail d in details)
			{
				hash ^= d.GetHashCode();
			}
			if (this.mainPostOfficeAddress != null)
			{
				hash ^= this.mainPostOfficeAddress.GetHashCode();
			}
			if (this.mainTeleITContact != null)
			{
				hash ^= this.mainTeleITContact.GetHashCode();
			}

			return hash;
		}
		//--------------------
		public static bool operator ==(CContact i1, CContact i2)
		{
			// The casts to object avoid re-entering this operator; two nulls are equal, and a null
			// paired with a non-null goes to Equals, which then falls back to reference equality.
			if ((object)i1 != null)
				return i1.Equals(i2);
			if ((object)i2 != null)
				return i2.Equals(i1);
			return true;
		}
		//--------------------
		public static bool operator !=(CContact i1, CContact i2)
		{
			return !(i1 == i2);
		}
		//---------------------
		/// <summary>
		/// Zwraca implementację IDaltedorDataSupplier
		/// Używane w dziedziczonej przez tę klasę klasie _CDataTargetFasade do 
		/// implementacji zapisu/odczytu danych z bazy.
		/// </summary>
		protected override IDaltedorDataSupplier GetDataSupplier()
		{
			// The base class uses this per-instance supplier for creating, reading, saving,
			// validating and removing through FContacts.
			return this.m_supp;
		}
		#region Wiązanie z składnikami do kontrolek

		[DisplayName("Lista detali kontaktu")]
		//--------------------
		public IList DetailsList
		{
			get
			{
				// Returns a snapshot array, so adding or removing through the IList does not
				// change the contact.
				return this.Details;
			}
		}
		//--------------------
		public IList GetDetailsListByType(ContactDetailType cdt)
		{
			return this[cdt];
		}

		[DisplayName("Lista adresów według nazwy")]
		//--------------------
		public IDictionary PostOfficeAddressesByName
		{
			get
			{
			  // Dictionary implements IDictionary, so this cast does not yield null.
			  return this.PostOfficeAddresses as IDictionary;
			}
		}
		[DisplayName("Lista kontaktów teleinformatycznych według nazwy")]
		//--------------------
		public IDictionary TeleITContactsByName
		{
			get
			{
			  return this.TeleITContacts as IDictionary;
			}
		}

		//--------------------
		[Browsable(false)]
		public CPostOfficeAddress[] PostOfficeAddressesTable
		{
			get
			{
				IList l = this.GetDetailsListByType(ContactDetailType.PostOfficeAddress);
				List<CPostOfficeAddress> lp = new List<CPostOfficeAddress>();
				foreach (object o in l)
				{
					// Only concrete CPostOfficeAddress instances are kept for binding; other
					// implementations of the interface are dropped.
					CPostOfficeAddress ape = o as CPostOfficeAddress;
					if (ape != null)
						lp.Add(ape);
				}
				return lp.ToArray();
			}
		}
		//--------------------
		[Browsable(false)]
		public CTeleITContact[] TeleITContactsTable
		{
			get
			{
				IList l = this.GetDetailsListByType(ContactDetailType.TeleITContact);
				List<CTeleITContact> lp = new List<CTeleITContact>();
				foreach (object o in l)
				{
					// Keeps only concrete CTeleITContact instances.
					CTeleITContact ape = o as CTeleITContact;
					if (ape != null)
						lp.Add(ape);
				}
				return lp.ToArray();
			}
		}
		#endregion

		//--------------------
		public bool AddPostOfficeAddress(IPostOfficeAddress poa)
		{
			if (poa != null)
			{
				// Reading Details forces the lazy load so the duplicate check below sees stored
				// entries.
				IContactDetail[] dts = this.Details;
				if (!this.PostOfficeAddresses.ContainsKey(poa.AddressName))
				{
					// With a non-empty id, an existing entry with the same IntId and GuidId but a
					// different name is replaced. For example, a list holding id (5, G) named
					// "dom" plus an added object with id (5, G) named "praca" ends with only
					// "praca".
					if (!CIdentifier.IsNullOrEmpty(poa.Id))
					{
						int i = -1;
						for (int m = 0; m < this.details.Count; m++)
						{
							IPostOfficeAddress tse = this.details[m] as IPostOfficeAddress;
							if (tse != null)
							{
								if (!CIdentifier.IsNullOrEmpty(tse.Id))
								{
									if (tse.Id.IntId == poa.Id.IntId && tse.Id.GuidId == poa.Id.GuidId)
									{
										i = m;
										break;
									}
								}
							}
						}
						if (i > -1)
							this.details.RemoveAt(i);
					}
					// The new address is appended at the end, and true reports that it was added;
					// a null argument or a name already present gives false.
					this.details.Add(poa);
					return true;
				}
			}
			return false;
		}
		//--------------------
		public bool AddTeleITContact(ITeleITContact teleIT)
		{
			if (teleIT != null)
			{
				// Same flow as AddPostOfficeAddress, keyed by Name instead of AddressName.
				IContactDetail[] dts = this.Details;
				if (!this.TeleITContacts.ContainsKey(teleIT.Name))
				{
					if (!CIdentifier.IsNullOrEmpty(teleIT.Id))
					{
						int i = -1;
						for (int m = 0; m < this.details.Count; m++)
						{
							ITeleITContact tse = this.details[m] as ITeleITContact;
							if (tse != null)
							{
								if (!CIdentifier.IsNullOrEmpty(tse.Id))
								{
									if (tse.Id.IntId == teleIT.Id.IntId && tse.Id.GuidId == teleIT.Id.GuidId)
									{
										i = m;
										break;
									}
								}
							}
						}
						if (i > -1)
							this.details.RemoveAt(i);
					}
					this.details.Add(teleIT);
					return true;
				}
			}
			return false;
		}
		//--------------------
		public bool RemoveContactDetail(ContactDetailType type, string name)
		{
			bool removed = false;
			// Both dictionaries are built before the removal because the list is rebuilt from them
			// afterwards.
			IDictionary<string, IPostOfficeAddress> poalst = this.PostOfficeAddresses;
			IDictionary<string, ITeleITContact> titlst = this.TeleITContacts;
			switch (type)
			{
				case ContactDetailType.PostOfficeAddress:
					removed = poalst.Remove(name);
					break;
				case ContactDetailType.TeleITContact:
					removed = titlst.Remove(name);
					break;
				default:
					break;
			}
			if (removed)
			{
				// The rebuilt list puts postal addresses before tele-IT contacts, so the earlier
				// order is not kept; the main-detail fields are not touched here.
				List<IContactDetail> cdlst = new List<IContactDetail>();
				foreach (CPostOfficeAddress po in poalst.Values)
				{
					cdlst.Add(po);
				}
				foreach (CTeleITContact ti in titlst.Values)
				{
					cdlst.Add(ti);
				}
				this.details = cdlst;
			}

			return removed;
		}
		public IResult ExportToXml(XmlWriter writer, string tagName, XmlExportOptions options)
		{
			// An invalid or closed writer is reported in the result, not thrown; the same applies
			// to any exception raised while writing.
			CResult r = EVRIVIKParamsValidator.Validate("ExportToXml",
				new CParamValidator("writer", writer, writer != null && writer.WriteState != WriteState.Closed && writer.WriteState != WriteState.Error)
				);
			if (r.Error)
				return r;
			try
			{
				writer.WriteStartElement(tagName);
				writer.WriteAttributeString("type", this.GetType().FullName);
				XmlTransportHelper.ExportElementSimple(writer, "id", this.Id, options);
				XmlTransportHelper.ExportElementSimple(writer, "Name", this.Name, options);
				XmlTransportHelper.ExportElementsWithType(writer, "Details", "Detail", this.Details, options);
				// Only the ids of the main details are written, and ImportFromXml resolves them
				// against the Details already read. The getters create the default mains first if
				// none exist, so these get exported too.
				XmlTransportHelper.ExportElementWithType(writer, "MainPostOfficeAddress", this.MainPostOfficeAddress != null ? this.MainPostOfficeAddress.Id : null, options);
				XmlTransportHelper.ExportElementWithType(writer, "MainTeleITContact", this.MainTeleITContact != null ? this.MainTeleITContact.Id : null, options);
				writer.WriteEndElement();
			}
			catch (Exception ex)
			{
				r.Add(ex);
			}
			return r;
		}

		public IResult ImportFromXml(XmlReader reader, XmlImportOptions options)
		{
			CResult r = EVRIVIKParamsValidator.Validate("ImportFromXml",
			new CParamValidator("reader", reader, reader != null && reader.ReadState != ReadState.Closed && reader.ReadState != ReadState.Error)
			);
			if (r.Error)
				return r;
			try
			{
				// Reads to the end of the stream, matching element names case-insensitively; the
				// "Details" wrapper falls to default, while each "Detail" inside it is imported.
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name.ToLower())
						{
							case "id":
								this.id = XmlTransportHelper.ImportElementSimple<CIdentifier>(reader, options);
								break;
							case "name":
								this.name = reader.ReadString();
								break;
							case "detail":
								IContactDetail detail = XmlTransportHelper.ImportElementWithType(reader, options) as IContactDetail;
								if (detail != null)
									this.details.Add(detail);
								break;
							case "mainpostofficeaddress":
								IIdentifier idmpa = XmlTransportHelper.ImportElementWithType(reader, options) as IIdentifier;
								// The main is looked up among details already read, so it resolves
								// only when its element follows the details, as ExportToXml writes
								// them.
								this.mainPostOfficeAddress = (!CIdentifier.IsNullOrEmpty(idmpa) ? this.details.Find(delegate(IContactDetail contact) { return object.Equals(idmpa, contact.Id); }) : null) as IPostOfficeAddress;
								break;
							case "mainteleitcontact":
								IIdentifier idmtc = XmlTransportHelper.ImportElementWithType(reader, options) as IIdentifier;
								this.mainTeleITContact = (!CIdentifier.IsNullOrEmpty(idmtc) ? this.details.Find(delegate(IContactDetail contact) { return object.Equals(idmtc, contact.Id); }) : null) as ITeleITContact;
								break;
							default:
								break;
						}
					}
				}
				// An empty id is accepted only for a contact equal to Empty; otherwise the thrown
				// ContactNotFoundException ends up in the returned result.
				if (CIdentifier.IsNullOrEmpty(this.id) && !this.Equals(Empty))
					throw new ContactNotFoundException(CIdentifier.Empty);

				// Marking the contact as loaded keeps a later Details read from replacing the
				// imported details with stored ones.
				this.bCompleteRead = true;
			}
			catch (Exception ex)
			{
				r.Add(ex);
			}
			return r;
		}

		[Obsolete("Zaniechano uzycia referencji")]
		[ObsoleteFrom("12.0.36.0")]
		public XmlExImRefOptions RefOptions
		{
			// Returns fixed flags, and the setter discards assigned values.
			get { return XmlExImRefOptions.DocType | XmlExImRefOptions.Id; }
			set { }
		}
		//--------------------
		public override string ToString()
		{
			// Returns the contact's name.
			return Name;
		}
		//--------------------
		private class ContactsSupplier : CDataSupplierOO<IContact>
		{
			/// <summary>
			/// Hands the FContacts operations for creating, reading, saving, validating and
			/// removing to the generic supplier used by the base class.
			/// </summary>
			public ContactsSupplier()
				: base(FContacts.NewContact, FContacts.GetContact, FContacts.SaveContact, FContacts.ValidateContact, FContacts.RemoveContact)
			{ }
		}
	}
}
