/*
 * Handler signature for a licence registration request that answers with a Boolean.
 */
using System;

namespace PrilaDex.Administration.Interfaces
{
	public delegate Boolean RegisterLicenseEventHandler(Object sender, EventArgs e);
}
