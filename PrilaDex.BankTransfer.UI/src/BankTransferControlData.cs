/*
 * Exposes the fields of a bank transfer document as flat string properties for UI binding, reading
 * from and writing to the wrapped document on every access. Principal and recipient details come
 * from the document's Principal and Recipient sub-objects, while the recipient code lives on the
 * document itself. Account numbers pass through FBankingInfos.DecorateAccountNo on read but are
 * stored unchanged on write. StateName resolves the document's state title once, trying the
 * on-demand cache first and then loading the element directly, and keeps the result for later
 * reads.
 */
using PrilaDex.BankTransfer.Service;
using PrilaDex.OnDemand;
using PrilaDex.Documents;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Subjects.BankingInfos;
using Lorvomex.Common.StructTree.Struct;


namespace PrilaDex.BankTransfer.UI
{
    public class BankTransferControlData
    {
        /// <summary>
        /// Every property goes through this reference with no local copy, so a setter changes the
        /// document at once.
        /// </summary>
        private BankTransferDocument doc;
        /// <summary>
        /// Null means the state title has not been resolved yet; once set it is never cleared, so a
        /// later change to the document's InternalStateId is not picked up.
        /// </summary>
        string stateName = null;

        public BankTransferControlData(BankTransferDocument document)
        {
            this.doc = document;
        }

        public string CurrencyLabelText
        {
            get
            {
                return string.Format("Kwota ({0}):", doc.Currency);
            }
            // Assigned values are discarded; the label is always rebuilt from doc.Currency, e.g. a
            // currency of "EUR" yields the text with "(EUR):".
            set { }
        }

        public string PrincipalAccount
        {
            get
            {
                // Reading returns the DecorateAccountNo form while writing stores the value as
                // given, so a read-then-write round trip may store a different string than the
                // document held.
                return FBankingInfos.DecorateAccountNo(doc.Principal.Account);
            }
            set
            {
                doc.Principal.Account = value;
            }
        }

        public string PrincipalName
        {
            get
            {
                return doc.Principal.Name;
            }
            set
            {
                doc.Principal.Name = value;
            }
        }

        public string PrincipalStreet
        {
            get
            {
                return doc.Principal.Street;
            }
            set
            {
                doc.Principal.Street = value;
            }
        }

        public string PrincipalPlace
        {
            get
            {
                return doc.Principal.Place;
            }
            set
            {
                doc.Principal.Place = value;
            }
        }

        public string PrincipalPostCode
        {
            get
            {
                return doc.Principal.PostCode;
            }
            set
            {
                doc.Principal.PostCode = value;
            }
        }

        /// <summary>
        /// Virtual so that a derived class can change how the recipient account is shown or stored.
        /// </summary>
        public virtual string RecipientAccount
        {
            get
            {
                return FBankingInfos.DecorateAccountNo(doc.Recipient.Account);
            }
            set
            {
                doc.Recipient.Account = value;
            }
        }

        public string RecipientName
        {
            get
            {
                return doc.Recipient.Name;
            }
            set
            {
                doc.Recipient.Name = value;
            }
        }

        public string RecipientCode
        {
            get
            {
                // Unlike the other recipient fields, the code is kept on the document rather than
                // on doc.Recipient.
                return doc.RecipientCode;
            }
            set
            {
                doc.RecipientCode = value;
            }
        }

        public string RecipientStreet
        {
            get
            {
                return doc.Recipient.Street;
            }
            set
            {
                doc.Recipient.Street = value;
            }
        }

        public string RecipientPlace
        {
            get
            {
                return doc.Recipient.Place;
            }
            set
            {
                doc.Recipient.Place = value;
            }
        }

        public string RecipientPostCode
        {
            get
            {
                return doc.Recipient.PostCode;
            }
            set
            {
                doc.Recipient.PostCode = value;
            }
        }
        public string StateName
        {
            get
            {
                if (stateName == null)
                {
                    IElement elementInCache = null;
                    // Without a cache the lookup is skipped and the element is loaded directly
                    // below.
                    if (ReadOnDemandCache.Cache != null)
                    {
                        CResult.Verify(ReadOnDemandCache.Cache.GetObjectDataFromCache(doc.InternalStateId,
                                                                                      out elementInCache, true));
                    }
                    if (elementInCache == null)
                    {
                        // Direct load is the fallback when the cache is missing or gave no
                        // element; ObjectData is used only if Complete reports Success.
                        var element = new Element(doc.InternalStateId);
                        if (element.Complete().Success)
                            elementInCache = element.ObjectData;
                    }
                    // When both lookups fail, the fixed fallback text is stored, so later reads
                    // return it without retrying.
                    if (elementInCache != null)
                        stateName = elementInCache.Title;
                    else
                        stateName = "Nieznany";
                }
                return stateName;
            }
        }
    }
}
