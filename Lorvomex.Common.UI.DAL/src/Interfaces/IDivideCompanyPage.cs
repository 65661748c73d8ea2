/*
 * Contract pairing a DivideDBAndCompany call that returns an IResult with a DivideCompany event.
 */
using System;

using Lorvomex.Common.Defs;
using Lorvomex.Common.DAL;

namespace Lorvomex.Common.UI.DAL.Interfaces
{
  public interface IDivideCompanyPage
  {
    IResult DivideDBAndCompany();

    event ResultEventHandler<EventArgs> DivideCompany;
  }
}
