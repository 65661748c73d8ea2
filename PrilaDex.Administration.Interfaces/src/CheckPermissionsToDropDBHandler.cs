/*
 * Handler signature that answers with a Boolean whether a database may be dropped.
 */
using System;

namespace PrilaDex.Administration.Interfaces
{
	public delegate Boolean CheckPermissionsToDropDBHandler(Object sender, EventArgs e);
}
