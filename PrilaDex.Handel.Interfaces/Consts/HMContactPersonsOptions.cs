/*
 * Declares HMContactPersonsOptions as an IContactPersonsOptions implementation with no members of
 * its own.
 */
using PrilaDex.Common.Business.Interfaces.ContactPersons;

namespace PrilaDex.Handel.Interfaces.Consts
{
    public class HMContactPersonsOptions : IContactPersonsOptions
    {
    }
}
