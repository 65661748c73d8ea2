using System;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using Lorvomex.Common.UI.Controls;
using Lorvomex.Common.UI.DAL.Interfaces;
using Lorvomex.Modules.DALPlugin.MSSQL.UI;

namespace Lorvomex.Modules.DALPlugin.MSSQL
{
	/// <summary>
	/// Last page of the company dividing wizard: the name of the new database that takes the divided
	/// part, on the server of the company's database (DividingCompanyScope.ServerName). Going on keeps
	/// the name in DividingCompanyScope.DbName; DivideDBAndCompany then runs the dividing, which the
	/// handlers of DivideCompany do.
	/// </summary>
	internal class DivideCompanyPage : IDaltedorWizardPage, IDivideCompanyPage
	{
		private readonly NewDBCtrl control = new NewDBCtrl();

		public DivideCompanyPage()
		{
			this.control.GroupTitle = "Baza danych wydzielanej firmy";
			if (DividingCompanyScope.Instance != null)
				this.control.DBNewCtrl.ServerName = DividingCompanyScope.Instance.ServerName;
		}

		/// <summary>
		/// Kontrolka strony
		/// </summary>
		public DaltedorUIControl Control
		{
			get { return this.control; }
		}

		public string SubTitle
		{
			get { return Resource.DivideCompanyDescription; }
		}

		public ErrorProvider ErrorProvider
		{
			get { return this.control.ErrorProvider; }
		}

		public IResult Validate(out bool valid)
		{
			return this.control.Validate(out valid);
		}

		/// <summary>
		/// Procedura wykonywana przy przejściu do następnej strony
		/// </summary>
		public IResult ProceedToNextPage(out bool cancel)
		{
			CResult result = new CResult("Rozdzielanie firmy");
			cancel = true;
			bool valid;
			result.Add(this.Validate(out valid));
			if (result.Error || !valid)
				return result;

			if (DividingCompanyScope.Instance != null)
				DividingCompanyScope.Instance.DbName = this.control.DBNewCtrl.DBName;
			cancel = false;
			return result;
		}

		/// <summary>
		/// Divides the company: each handler of DivideCompany runs in turn; the result holds what
		/// they returned.
		/// </summary>
		public IResult DivideDBAndCompany()
		{
			CResult result = new CResult(Resource.DivideCompanyDescription);
			ResultEventHandler<EventArgs> handlers = DivideCompany;
			if (handlers == null)
				return result;
			foreach (ResultEventHandler<EventArgs> handler in handlers.GetInvocationList())
			{
				try
				{
					result.Check(handler(this, EventArgs.Empty));
				}
				catch (Exception ex)
				{
					result.Add(ex);
				}
				if (result.Error)
					break;
			}
			return result;
		}

		public event ResultEventHandler<EventArgs> DivideCompany;
	}
}
