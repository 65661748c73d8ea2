using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Xml;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.Subjects.BankingInfos
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[TypeConverter(typeof(AllTypeConverter))]
	[ProgId("LorvomexCOM.CBankingInfo.20.0")]
	public class CBankingInfo:
		_CDataTargetFasade, IBankingInfo
	{
		private string name = string.Empty;
		private CIdentifier id = CIdentifier.Empty;
		private List<IAccount> accounts = null;
		private bool bCompleteRead = false;
		private BankingInfoSupp m_supp = new BankingInfoSupp();
		private static readonly IBankingInfo EmptyValue = new CBankingInfo();
		private IAccount mainAccount = null;
		private bool mainAccountReaded = false;

		#region Constructors
		public CBankingInfo()
		{
			id = CIdentifier.Empty;
		}

		public CBankingInfo(Guid guid, string name, params IAccount[] accounts)
		{
			this.Id = new CIdentifier(guid);
			this.name = name;
			this.accounts = new List<IAccount>(accounts); 
		}

		public CBankingInfo(string name, params IAccount[] accounts)
		{
			this.name = name;
			this.accounts = new List<IAccount>(accounts);
		}

		public CBankingInfo(IBankingInfo source)
		{
			CopyFrom(source);
		}
		#endregion


		public override void CopyFrom(object source)
		{
			if (source is IBankingInfo)
			{
				IBankingInfo bsource = (IBankingInfo)source;
				Name = bsource.Name;
				Id = new CIdentifier(bsource.Id);

				if (((IDataTargetFasade)bsource).CompleteRead)
				{
					if (bsource.Accounts == null)
					{
						Accounts = null;
					}
					else
					{
						accounts = new List<IAccount>();
						this.mainAccount = bsource.MainAccount;
						foreach (IAccount a in bsource.Accounts)
						{
							accounts.Add(new CAccount(a));
						}
					}
				}

				bCompleteRead = ((IDataTargetFasade)bsource).CompleteRead;
                base.CopyFrom(source);
			}
		}

		#region IBankingInfo Members


		public override IIdentifier Id
		{
			get
			{
				return id;
			}
			set
			{
				id = new CIdentifier(value);
			}
		}

		[DisplayName("Nazwa")]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;				
			}
		}

		public bool IsAccountsNull
		{
			get
			{
				return accounts == null;
			}
		}

		[DisplayName("Lista rachunków bankowych")]
		public IAccount[] Accounts
		{
			get
			{
				if (IsAccountsNull)
				{
					if (CIdentifier.IsNullOrEmpty(id))
					{
						return new IAccount[0];
					}
					else
					{
						IAccount[] waccount;
						IResult res = FBankingInfos.GetAccounts(id, out waccount);
						if (res.Error)
						{
							throw new BadResultException(res);
						}
						else if (res.Success && waccount != null)
						{
							accounts = new List<IAccount>(waccount);
						}
						else
						{
							accounts = new List<IAccount>();
						}
					}
				}

				return accounts.ToArray();
			}
			set
			{
				if (value != null)
				{
					accounts = new List<IAccount>(value);
				}
			}
		}

		#endregion
		#region IDataSupplierFasade Members

		[Browsable(false)]
		public override bool CompleteRead
		{
			get
			{
				return bCompleteRead;
			}
			set
			{
				if (!value)
				{
					bCompleteRead = false;
					return;
				}


				if (!bCompleteRead)
				{
					base.CompleteRead = true;
				}

				// pobranie obiektów składowych
				foreach (IAccount a in Accounts)
				{
					IDataTargetFasade df;
					df = a.MainElement as IDataTargetFasade;
					if (df != null)
					{
						df.CompleteRead = true;
					}
				}

				if (!bCompleteRead)
				{
					_ReadMainAccount();
				}

				bCompleteRead = true;
			}
		}

		public static bool IsNullOrEmpty(IBankingInfo ibinfo)
		{
			if (ibinfo == null)
			{
				return true;
			}
			else if (ibinfo.Equals(EmptyValue))
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		#endregion
		#region IComparable Members

		protected override IResult OnCompare(IDataTargetFasade obj, out bool result)
		{
			result = false;
			CResult res = EVRIVIKParamsValidator.Validate("OnCompare",
				new CParamValidator("obj", obj));
			IBankingInfo binfo = (obj as IBankingInfo);
			if (binfo == null)
			{
				res.Add(new ArgumentException(FBankingInfosResource.ObjectToCompareInvalidType));
			}

			if (res.Success)
			{
				res.Add(FBankingInfos.CompareBankingInfos(this, binfo, out result));
			}
			return res;
		}

		public override bool Equals(Object obj)
		{
			if (obj is IBankingInfo)
			{
				if (base.CompareTo(obj) == 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return base.Equals(obj);
			}
		}

		public override int GetHashCode()
		{
			int hashCode = this.id.GetHashCode() ^ this.name.GetHashCode();

			if (accounts != null)
			{
				foreach (IAccount a in accounts)
				{
					hashCode = hashCode ^ a.Id.GetHashCode() ^ a.AccountName.GetHashCode()
						^ a.AccountNo.GetHashCode() ^ a.BankName.GetHashCode();
				}
			}

			return hashCode;
		}

		public static bool operator ==(CBankingInfo i1, CBankingInfo i2)
		{
			if ((object)i1 != null)
			{
				return i1.Equals(i2);
			}
			else
			{
				return (object)i2 == null || i2.Equals(i1);
			}
		}

		public static bool operator !=(CBankingInfo i1, CBankingInfo i2)
		{
			return !(i1 == i2);
		}
		#endregion
		#region IDataTargetFasade Members

		protected override IDaltedorDataSupplier GetDataSupplier()
		{
			return m_supp;
		}


		public IResult ExportToXml(XmlWriter writer, string tagName, XmlExportOptions options)
		{
			CResult res = EVRIVIKParamsValidator.Validate("ExportToXml",
				new CParamValidator("writer", writer, writer != null && writer.WriteState != WriteState.Closed && writer.WriteState != WriteState.Error));
			if (res.Error)
			{
				return res;
			}

			try
			{
				writer.WriteStartElement(tagName);
				writer.WriteAttributeString("type", this.GetType().FullName);

				XmlTransportHelper.ExportElementSimple(writer, "Id", Id, options);
				XmlTransportHelper.ExportElementsSimple(writer, "Accounts", "Account", Accounts, options);
				XmlTransportHelper.ExportElementSimple(writer, "Name", Name, options);
			
				writer.WriteEndElement();
			}
			catch (Exception x)
			{
				res.Add(x);
			}
			return res;
		}

		public IResult ImportFromXml(XmlReader reader, XmlImportOptions options)
		{
			CResult res = EVRIVIKParamsValidator.Validate("ImportFromXml",
				new CParamValidator("reader", reader, reader != null && reader.ReadState != ReadState.Closed && reader.ReadState != ReadState.Error));
			if (res.Error)
			{
				return res;
			}

			try
			{
				while (reader.Read())
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						switch (reader.Name.ToLower())
						{
							case "id":
								id = XmlTransportHelper.ImportElementSimple<CIdentifier>(reader, options);
								break;
							case "account":
								using (XmlReader r = reader.ReadSubtree())
								{
									IAccount a = XmlTransportHelper.ImportElementWithType(r, options) as IAccount;
									if (a != null)
									{
										if (accounts == null)
										{
											accounts = new List<IAccount>();
										}
										accounts.Add(a);
									}
								}
								break;
							case "name":
								name = reader.ReadString();
								break;
						}
					}
				}

                if (CIdentifier.IsNullOrEmpty(id) && !this.Equals(CBankingInfo.Empty))
				{
					throw new BankingInfosNotFoundException(CIdentifier.Empty);
				}
				
				bCompleteRead = true;
			}
			catch (Exception x)
			{
				res.Add(x);
			}
			return res;
		}

		[Obsolete("Zaniechano uzycia referencji")]
		[ObsoleteFromAttribute("12.0.36.0")]
		public XmlExImRefOptions RefOptions
		{
			get
			{
				return XmlExImRefOptions.None | XmlExImRefOptions.NoExport | XmlExImRefOptions.NoRecognize;
			}
			set
			{
			}
		}

		#endregion

		internal bool MainAccountReaded
		{
			get { return mainAccountReaded; }
		}

		[Browsable(false)]
		public static CBankingInfo Empty
		{
			get
			{
				return new CBankingInfo(CBankingInfo.EmptyValue);
			}
		}

		private void _ReadMainAccount()
		{
			if (mainAccount == null)
			{
				if (((id.Kind & IdentifierKind.Global) == IdentifierKind.Global))
				{ 
					IAccount a;
					if (FBankingInfos.GetMainAccount(id, out a).Success && a != null)
					{
						mainAccount = new CAccount(a);
					}
				}
			}
			mainAccountReaded = mainAccount != null;
		}
			
		
		public IAccount MainAccount
		{
			get
			{
				if (!mainAccountReaded)
				{
					_ReadMainAccount();
				}
				return mainAccount;
			}
			set
			{
				mainAccount = value;
			}
		}



		#region Classes

		private class BankingInfoSupp : CDataSupplierOO<IBankingInfo>
		{
			public BankingInfoSupp()
				: base(
					FBankingInfos.NewBankingInfo,
					FBankingInfos.GetBankingInfo,
					FBankingInfos.SaveBankingInfo,
					FBankingInfos.ValidateBankingInfo,
					FBankingInfos.RemoveBankingInfo)
			{
			}
		}
		#endregion
	}
}
