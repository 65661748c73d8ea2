/*
 * Service contract with an existence check, a show method and an OpenCompanyWindow event.
 */
using System;

namespace Lorvomex.Common.Subjects.Company
{
	public interface IShowCompanyControlServiceCMN
	{
		event EventHandler OpenCompanyWindow;

		bool isExist();

		void ShowCompanyWindow();
	}
}
