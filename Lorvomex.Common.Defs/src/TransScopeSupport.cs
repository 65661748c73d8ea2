using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// Obsługa transakcji dla TransScope: DTC natywne (System.Transactions) albo symulowane (połączenia zgłoszone do transakcji).
    /// </summary>
    internal interface ITransactionHandler : IDisposable
    {
        /// <summary>
        /// Oznacza transakcję jako zakończoną powodzeniem
        /// </summary>
        void Complete();

        /// <summary>
        /// Czy obszar transakcyjny jest wyłączony (TransactionScopeOption.Suppress)
        /// </summary>
        bool Suppressed { get; }

        /// <summary>
        /// Czy transakcja jest zagnieżdżona w transakcji otaczającej
        /// </summary>
        bool IsNested { get; }

        /// <summary>
        /// Przyłącza polecenie do transakcji
        /// </summary>
        void EnlistInTransaction(DbCommand cmd);

        /// <summary>
        /// Połączenie transakcji (zwykłe albo z podwyższonymi uprawnieniami)
        /// </summary>
        DbConnection GetConnection(bool saConnectionRequired);

        /// <summary>
        /// Przyłącza połączenie do transakcji
        /// </summary>
        void SetConnection(DbConnection connection, bool treatAsSaConnection);
    }

    /// <summary>
    /// Pomocnik transakcji dostarczany przez warstwę DAL (TransScope.Helper)
    /// </summary>
    public interface ITransactionHelper
    {
        /// <summary>
        /// Czy obiekt może otrzymać połączenie bieżącej transakcji
        /// </summary>
        bool ObjectCouldObtainConnection(object askingObject);
    }

    /// <summary>
    /// Stos otwartych obszarów transakcyjnych (wspólny dla procesu)
    /// </summary>
    internal class TransactionPool : Stack<TransScope>
    {
    }

    /// <summary>
    /// Wyniki asynchronicznych wywołań uruchomionych po zatwierdzeniu transakcji, według nadawcy
    /// </summary>
    public class TransScopeAsyncResults : Dictionary<object, IAsyncResult>
    {
    }

    /// <summary>
    /// Wywołanie asynchroniczne odłożone do zatwierdzenia transakcji
    /// </summary>
    internal class BeginInvAtCommit
    {
        public object sender;
        public Delegate target2invoke;
        public object params2pass;
        public AsyncCallback callbackhandler;
        public object strangeObject;

        public BeginInvAtCommit(object sender, Delegate d, object a, AsyncCallback ac, object @object)
        {
            this.sender = sender;
            this.target2invoke = d;
            this.params2pass = a;
            this.callbackhandler = ac;
            this.strangeObject = @object;
        }
    }

    /// <summary>
    /// Bazowy wyjątek obszaru transakcyjnego
    /// </summary>
    [Serializable]
    public class TransScopeException : EVRIVIKException
    {
        protected TransScopeException() { }

        public TransScopeException(string msg) : base(msg) { }

        public TransScopeException(string msg, params object[] p) : base(msg, p) { }

        protected TransScopeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Nie ustawiono pomocnika transakcji (TransScope.Helper)
    /// </summary>
    [Serializable]
    public class TransScopeHelperNotSetException : TransScopeException
    {
        internal TransScopeHelperNotSetException() : base("Nie ustawiono pomocnika transakcji (TransScope.Helper).") { }

        protected TransScopeHelperNotSetException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Niedozwolona operacja w obszarze transakcyjnym
    /// </summary>
    [Serializable]
    public class TransScopeInvalidOperationException : TransScopeException
    {
        internal TransScopeInvalidOperationException(string msg) : base(msg) { }

        protected TransScopeInvalidOperationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Błąd wewnętrzny obszaru transakcyjnego
    /// </summary>
    [Serializable]
    public class TransScopeInternalException : TransScopeException
    {
        internal TransScopeInternalException(string msg) : base(msg) { }

        protected TransScopeInternalException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Transakcje zależne nie są obsługiwane w trybie symulowanym
    /// </summary>
    [Serializable]
    public class TransScopeDependentTransactionsNotSupportedException : TransScopeException
    {
        internal TransScopeDependentTransactionsNotSupportedException() : base("Transakcje zależne nie są obsługiwane w symulowanym trybie DTC.") { }

        protected TransScopeDependentTransactionsNotSupportedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Do transakcji przyłączono już inne połączenie
    /// </summary>
    [Serializable]
    public class TransScopeAnotherConnectionEnlistedException : TransScopeException
    {
        internal TransScopeAnotherConnectionEnlistedException() : base("Do transakcji przyłączono już inne połączenie.") { }

        protected TransScopeAnotherConnectionEnlistedException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Nieprawidłowe połączenie
    /// </summary>
    [Serializable]
    public class TransScopeInvalidConnectionException : TransScopeException
    {
        internal TransScopeInvalidConnectionException(string msg) : base(msg) { }

        protected TransScopeInvalidConnectionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
