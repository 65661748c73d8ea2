/*
 * Holds one bank account's data (name, bank, number, SWIFT/BIC, currency, flags and white-list
 * status) and mirrors it into an optional dictionary element, whose extended attributes carry the
 * values the element has no slot of its own for. The constructors chain down to the full
 * constructor, and the IElement constructor reads those attributes back by name. Property setters
 * update the field and then push the value into the element through SetElementExtendedAttributes,
 * so the element stays in step only while it is set. CopyFrom replays a source's properties
 * through these setters, and Account2Element builds a fresh element either from the dictionary
 * element or from the fields.
 */
using System;
using System.Collections.Generic;

using Lorvomex.Common.Defs;
using Lorvomex.Common.StructTree.Struct;
using System.Xml;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Subjects.BankingInfos
{
	public class CAccount : IAccount
	{
		private Boolean electronic;
		/// <summary>
		/// Element that the setters keep in step; while it is null, setters change only the fields.
		/// </summary>
		private IElement dictElement;
		/// <summary>
		/// Receives only Title and Active from the setters, never extended attributes.
		/// </summary>
		private IElement mainElement;

		#region fields
		string bankname = string.Empty;
		string accountno = string.Empty;
		string currency = string.Empty;
		string accountname = string.Empty;
		IIdentifier id = CIdentifier.Empty;
		string swift_bic = string.Empty;
		string description = string.Empty;
		bool active = true;
		bool vatAccount = false;
		#endregion fields

		private CAccount() 
		{
			bankname = accountno = accountname = String.Empty;
			currency = swift_bic = description = string.Empty;
			this.electronic = false;
			this.active = true;
		}

 
		/// <summary>
		/// Assigns fields directly, so null arguments are stored as null, unlike the setters, which
		/// turn null into empty strings; currency always starts empty and electronic starts false.
		/// </summary>
		public CAccount(IIdentifier accountId, string accountname, string bankname, string accountno, 
			string swift_bic, bool active, string description, bool vatAccount, bool? whiteList, 
			DateTime? whiteListDate) {

			this.id = accountId;
			this.accountname = accountname;
			this.bankname = bankname;
			this.accountno = accountno;
			this.currency = string.Empty;
			this.swift_bic = swift_bic;
			this.description = description;
			this.electronic = false;
			this.active = active;
			this.vatAccount = vatAccount;
			this.WhiteList = whiteList;
			this.WhiteListDate = whiteListDate;
			
		}

		public CAccount(IIdentifier accountId, string accountname, string bankname, string accountno,
			string swift_bic, Boolean active, string description) :
				this(accountId, accountname, bankname, accountno, swift_bic,
			active, description, false, null, null) {
		}

		/// <summary>
		/// Name, active flag and description come from the element first; matching extended
		/// attributes then fill the remaining fields.
		/// </summary>
		public CAccount(IIdentifier accountId, IElement dictElement) : 
			this(accountId, dictElement.Title, string.Empty, string.Empty, string.Empty, dictElement.Active, dictElement.Description) {

            // An element with no attribute array leaves bank name, number and SWIFT/BIC as the
            // empty strings set by the chained constructor.
            if(dictElement.ExtendedAttributes != null)
			    foreach (IExAttribute attr in dictElement.ExtendedAttributes) {
    				
				    if (attr.Name == SubjectsResource.BankName) {
					    // The "as string" cast yields null for a non-string value, so these fields
					    // can end up null here.
					    this.bankname = attr.Value as string;
				    } 
				    else if (attr.Name == SubjectsResource.AccountNo) {
					    this.accountno = attr.Value as string;
				    }
                    else if (attr.Name == SubjectsResource.SWIFT_BIC) {
                        this.swift_bic = attr.Value as string;
                    }
				    else if (attr.Name == SubjectsResource.Electronic) {
					    // Any non-bool attribute value is read as false.
					    this.electronic = (bool)(attr.Value is bool ? attr.Value : false);
				    }
				    else if (attr.Name == SubjectsResource.Currency) {
					    this.currency = attr.Value as string;
				    }
				    else if (attr.Name == SubjectsResource.VatAccount) {
					    this.vatAccount = (bool)(attr.Value is bool ? attr.Value : false);
				    }
			    }
			// Stored only after the loop; because the fields were assigned directly, nothing is
			// written back into the element during construction.
			this.dictElement = new CElement(dictElement);
		}
		public CAccount(IIdentifier accountId, string accountname, string bankname, string accountno)
			: this(accountId, accountname, bankname, accountno, string.Empty, true, string.Empty) {}

		/// <summary>
		/// Inicjuje nowa instancje obiektu klasy <b>CAccount</b>.
		/// </summary>
		/// <param name="accountname">Nazwa konta.</param>
		/// <param name="bankname">Nazwa banku.</param>
		/// <param name="accountno">Numer rachunku.</param>
		public CAccount(string accountname, string bankname, string accountno)
			: this(CIdentifier.Empty, accountname, bankname, accountno, string.Empty, true, string.Empty) {}

		public CAccount(string accountname, string bankname, string accountno, Boolean active, string swift_bic)
			: this(CIdentifier.Empty, accountname, bankname, accountno, swift_bic, active, string.Empty) {}

		/// <summary>
		/// Kopiuje atrybuty z podanego modelu struktury.
		/// </summary>
		/// <param name="source">Model zrodloowy.</param>
		public CAccount(IAccount source) {
			// The dictionary element is still null here, so CopyFrom has to set the elements
			// before the setters can write into them.
			CopyFrom(source);
		}

		#region IAccount Members

        /// <summary>
        /// Identyfikator konta.
        /// </summary>
        public IIdentifier Id {
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Nazwa banku.
		/// </summary>
        [System.ComponentModel.DisplayName("Nazwa banku")]
        public string BankName {
			get { return bankname; }
			set {
				// The field gets an empty string for null, but the element attribute receives the
				// raw value, which can be null.
				bankname = value == null ? String.Empty : value;
				this.SetElementExtendedAttributes(this.dictElement, SubjectsResource.BankName, value);
			}
		}

		/// <summary>
		/// Numer rachunku.
		/// </summary>
        [System.ComponentModel.DisplayName("Numer rachunku")]
        public string AccountNo {
			get { return this.accountno; }
			set {
				// Assigning the current value skips both the white-list reset and the element
				// update.
				if (this.accountno != value) {
					if (this.WhiteList != null) {
						// White-list status survives only when both numbers are equal after
						// UndecorateAccountNo; a null value or any other change clears WhiteList
						// and WhiteListDate together.
						if (value == null || !FBankingInfos.UndecorateAccountNo(this.accountno).Equals(FBankingInfos.UndecorateAccountNo(value))) {
							this.WhiteList = null;
							this.WhiteListDate = null;
						}
					}

					this.accountno = value == null ? String.Empty : value;
					this.SetElementExtendedAttributes(this.dictElement, SubjectsResource.AccountNo, value);
				}
			}
		}

		/// <summary>
		/// Waluta rachunku.
		/// </summary>
        [System.ComponentModel.DisplayName("Waluta rachunku")]
        public string Currency {
			get { return currency; }
			set {
				currency = value == null ? String.Empty : value;
				// Unlike BankName, the attribute receives the normalised value, so null is stored
				// as an empty string on both sides.
				this.SetElementExtendedAttributes(this.dictElement, SubjectsResource.Currency, currency);
			}
		}

		/// <summary>
		/// Vat Account.
		/// </summary>
        [System.ComponentModel.DisplayName("Rachunek Vat")]
        public bool VatAccount {
			get { return vatAccount; }
			set {
				vatAccount = value;
				this.SetElementExtendedAttributes(this.dictElement, SubjectsResource.VatAccount, vatAccount);
			}
		}

		/// <summary>
		/// Nazwa rachunku.
		/// <remarks>Nazwa powinna być unikalna.</remarks>
		/// </summary>
        [System.ComponentModel.DisplayName("Nazwa rachunku")]
        public string AccountName {
			get {
				// With no name set, the getter returns the identifier's GuidId text, so the value
				// read back can differ from the value assigned.
				if (String.IsNullOrEmpty(accountname) && this.Id != null) {
					return this.Id.GuidId.ToString();
				}

				return accountname;
			}
			set {
				accountname = value;
				if (this.mainElement != null) this.mainElement.Title = value;
				// The dictionary element gets the name as both Title and Shortcut; no extended
				// attribute is written.
				if (this.dictElement != null) this.dictElement.Title = this.dictElement.Shortcut = value;
			}
		}

		/// <summary>
		/// Czy rachunek elektroniczny.
		/// </summary>
        [System.ComponentModel.DisplayName("Rachunek elektroniczny")]
        public Boolean Electronic {
			get { return electronic; }
			set {
				electronic = value;
				this.SetElementExtendedAttributes(this.dictElement, SubjectsResource.Electronic, value);
			}
		}

		public string SWIFT_BIC {
			get { return swift_bic;  }
            set { 
                swift_bic = value == null ? string.Empty : value;
                this.SetElementExtendedAttributes(this.dictElement, SubjectsResource.SWIFT_BIC, value);
            }
		}

		public Boolean Active {
			get { return active; }
			set {
				active = value;
				// Active goes into the elements' own Active flags, not into their extended
				// attributes.
				if (this.mainElement != null) this.mainElement.Active = value;
				if (this.dictElement != null) this.dictElement.Active = value;
			}
		}

        /// <summary>
        /// Plain auto-properties; apart from CopyFrom, only the AccountNo setter clears them.
        /// </summary>
        [System.ComponentModel.DisplayName("W rejestrze podatników")]
        public bool? WhiteList { get; set; }

        [System.ComponentModel.DisplayName("Ostatnia weryfikacja rejestru podatników")]
        public DateTime? WhiteListDate { get; set; }


        /// <summary>
        /// Opis.
        /// <remarks>Opis konta.</remarks>
        /// </summary>

        public string Description {
			get { return description; }
			set {
				description = value == null ? String.Empty : value;
				// The field gets an empty string for null, while the element's Description
				// receives the raw value.
				if (this.dictElement != null) this.dictElement.Description = value;
			}
		}

        public IElement Element {
			get { return this.dictElement; }
			// Replaces the reference without reading any fields from the new element.
			set { this.dictElement = value; }
		}

        public IElement MainElement {
			get { return this.mainElement; }
			set { this.mainElement = value; }
		}

		#endregion

		#region ICopyFrom Members

		/// <summary>
		/// A source that is not an IAccount, null included, leaves this object unchanged.
		/// </summary>
		public void CopyFrom(object source) {
			IAccount srcObj = source as IAccount;

			if (srcObj != null) {
				// Elements are set first so that the setters below write into the new elements.
				this.dictElement = srcObj.Element != null ? new CElement(srcObj.Element) : null;
				this.mainElement = srcObj.MainElement != null ? new CElement(srcObj.MainElement) : null;
				this.Id = new CIdentifier(srcObj.Id);
				this.Active = srcObj.Active;
				this.BankName = srcObj.BankName;
				this.AccountNo = srcObj.AccountNo;
				this.Currency = srcObj.Currency;
				// Reads the source's getter, so an unnamed source passes its GuidId text on as the
				// name.
				this.AccountName = srcObj.AccountName;
				this.SWIFT_BIC = srcObj.SWIFT_BIC;
				this.Electronic = srcObj.Electronic;
				this.Description = srcObj.Description;
				this.VatAccount = srcObj.VatAccount;
                // Set after AccountNo, so a reset done inside the AccountNo setter cannot wipe the
                // copied status.
                this.WhiteList = srcObj.WhiteList;
                this.WhiteListDate = srcObj.WhiteListDate;
			}
		}

		#endregion

		#region IXmlTransport Members

		public IResult ImportFromXml(XmlReader reader, XmlImportOptions options) {
			// The result carries an error when the reader is null, closed or in error state, and
			// it is returned before any reading.
			CResult result = EVRIVIKParamsValidator.Validate("ImportFromXml", new CParamValidator("reader",  reader, 
					reader != null && reader.ReadState != ReadState.Closed && reader.ReadState != ReadState.Error));

			if (result.Error)  return result;

			try {
				// Reads to the end of the reader; element names are matched in lower case and
				// unknown elements are skipped.
				while(reader.Read()) {
					if (reader.NodeType == XmlNodeType.Element) {
						switch(reader.Name.ToLower()) {
							// Fields are assigned directly, so imported values are not mirrored
							// into the element and white-list status is not reset.
							case "accountname": this.accountname = reader.ReadString(); break;
							case "accountno": 	this.accountno = reader.ReadString(); break;
							case "bankname":	this.bankname = reader.ReadString(); break;
						} 
					}
				}
			} catch (Exception ex) {
					// Exceptions are collected into the result instead of being thrown to the
					// caller.
					result.Add(ex);
			}
			return result;
		}

		public IResult ExportToXml(XmlWriter writer, string tagName, XmlExportOptions options) {
			CResult result = EVRIVIKParamsValidator.Validate("Eksport xml", new CParamValidator("writer",  writer, 
					writer != null && writer.WriteState != WriteState.Closed && writer.WriteState != WriteState.Error));

			if (result.Error)  return result;

			try {
				writer.WriteStartElement(tagName);
				// The lower-cased child names written below match the cases that ImportFromXml
				// reads back.
				writer.WriteAttributeString("type", this.GetType().FullName);
				// Uses the AccountName getter, so an unnamed account exports its GuidId text.
				XmlTransportHelper.ExportElementSimple(writer, "AccountName", AccountName, options);
				XmlTransportHelper.ExportElementSimple(writer, "AccountNo", AccountNo, options);
				XmlTransportHelper.ExportElementSimple(writer, "BankName", BankName, options);
				writer.WriteEndElement();
			} catch (Exception ex) {
					result.Add(ex);
			}
			return result;
		}
		
		[Obsolete("Zaniechano uzycia referencji")]
		[ObsoleteFrom("12.0.36.0")]
		public XmlExImRefOptions RefOptions { get { return XmlExImRefOptions.None; } 
		                                      set {}}
		#endregion

		private void SetElementExtendedAttributes(IElement dictElement, string attrName, object attrValue) {
			bool attrUpdated = false;

			// A null element makes the call a no-op.
			if (dictElement != null) {
				if (dictElement.ExtendedAttributes == null) {
					List<IExAttribute> attrs = new List<IExAttribute>();

					// With no attribute array yet, a one-element array holding the new attribute
					// is created.
					attrs.Add(new CExAttribute(attrName, attrName, attrValue, true));
					dictElement.ExtendedAttributes = attrs.ToArray();
				} else {
					foreach (IExAttribute attr in dictElement.ExtendedAttributes) {
						// The first attribute with a matching name is updated in place, and the
						// search stops there.
						if (attr.Name == attrName) {
							attrUpdated = true;
							attr.Value = attrValue;
							break;
						}
					}

					if (!attrUpdated) {
						// With no match, the array is copied to a list, the new attribute is
						// appended, and the result is stored back as a new array.
						List<IExAttribute> attrs = new List<IExAttribute>(
						dictElement.ExtendedAttributes);
						attrs.Add(new CExAttribute(attrName, attrName, attrValue, true));
						dictElement.ExtendedAttributes = attrs.ToArray();
					}
				}
			}
		}
		
		public IElement Account2Element() {
			// Every returned element carries an empty identifier, whichever branch builds it.
			CElement dest = null;
			
			if (this.dictElement != null) {
				// Built from the dictionary element's shortcut, title, active flag, number,
				// description, attribute array and kind.
				dest = new CElement(CIdentifier.Empty, 
					this.dictElement.Shortcut, this.dictElement.Title,
				    this.dictElement.Active, this.dictElement.AccountNo,
					this.dictElement.Description,
					this.dictElement.ExtendedAttributes,
				    this.dictElement.ElementKind);
			} else {
				// The element's own AccountNo stays empty; the account number travels only as an
				// extended attribute.
				string accountNo = string.Empty;
                string description = this.description ?? string.Empty;

                string bankName = this.bankname ?? string.Empty;
                string accountNumber = this.accountno ?? string.Empty;
                string bankCode = this.swift_bic ?? string.Empty;
                string currency = this.currency ?? string.Empty;
                
				// The account name serves as both shortcut and title, and the kind is the empty
				// identifier.
				dest = new CElement(CIdentifier.Empty, 
					this.accountname, this.accountname,this.active, accountNo, description, null, CIdentifier.Empty);

				// The first call creates the attribute array, and each later call appends one
				// attribute, giving six in all.
				this.SetElementExtendedAttributes(dest, SubjectsResource.BankName, bankName);
				this.SetElementExtendedAttributes(dest, SubjectsResource.AccountNo, accountNumber);
				this.SetElementExtendedAttributes(dest, SubjectsResource.SWIFT_BIC, bankCode);
				this.SetElementExtendedAttributes(dest, SubjectsResource.Electronic, this.electronic);
				this.SetElementExtendedAttributes(dest, SubjectsResource.Currency, currency);
				this.SetElementExtendedAttributes(dest, SubjectsResource.VatAccount, this.vatAccount);
			}
			return dest;
		}		
	}
}
