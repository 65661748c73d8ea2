/*
 * Handler signature whose subscribers return a demo licence as a string.
 */
using System;

namespace PrilaDex.Administration.Interfaces
{
	public delegate String GetDemoLicenseHandler(Object sender, EventArgs e);
}
