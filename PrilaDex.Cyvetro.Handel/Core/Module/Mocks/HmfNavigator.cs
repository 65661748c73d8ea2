/*
 * Implements IHmfNavigator through eight explicit members, reachable only through the interface,
 * and each of them throws NotSupportedException. No id or isReadOnly argument is ever read, and
 * nothing opens.
 */
using System;
using PrilaDex.Handel.Interfaces.HmfInterop;

namespace PrilaDex.Cyvetro.Handel.Core.Module.Mocks
{
    public class HmfNavigator : IHmfNavigator
    {
        /// <summary>
        /// Throws before doing anything, so a caller asking for a new contractor kind must be ready
        /// to catch NotSupportedException.
        /// </summary>
        void IHmfNavigator.NewContractorKind()
        {
            throw new NotSupportedException();
        }

        void IHmfNavigator.OpenContractorKind(int id)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The Open* members from here on take a document id and a read-only flag and all throw
        /// alike.
        /// </summary>
        void IHmfNavigator.OpenForeignOrder(int id, bool isReadOnly)
        {
            throw new NotSupportedException();
        }

        void IHmfNavigator.OpenInventoryDocument(int id, bool isReadOnly)
        {
            throw new NotSupportedException();
        }

        void IHmfNavigator.OpenOwnOrder(int id, bool isReadOnly)
        {
            throw new NotSupportedException();
        }

        void IHmfNavigator.OpenPaymentDocument(int id, bool isReadOnly)
        {
            throw new NotSupportedException();
        }

        void IHmfNavigator.OpenPurchaseDocument(int id, bool isReadOnly)
        {
            throw new NotSupportedException();
        }

        void IHmfNavigator.OpenSalesDocument(int id, bool isReadOnly)
        {
            throw new NotSupportedException();
        }
    }
}
