/*
 * Wraps a value of type T in a reference object whose State can be read or replaced, and converts
 * implicitly back to T.
 */
namespace Lorvomex.Common.Defs
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public class ObjectLock<T>
    {
        public ObjectLock(T initialState)
        {
            this.state = initialState;
        }

        T state;

        public T State
        {
            get {return this.state; }
            set {this.state = value; }
        }

        /// <summary>
        /// The error flag makes any implicit T-to-ObjectLock conversion fail to compile, so
        /// instances come only from the constructor.
        /// </summary>
        [Obsolete("Do zmiany wartości używać property State. Do utworzenia instancji jawnie wołać kontruktor", true)]
        static public implicit operator ObjectLock<T> (T value)
        {
            return new ObjectLock<T>(value);
        }

        static public implicit operator T (ObjectLock<T> value)
        {
            // Converting a null ObjectLock throws NullReferenceException here.
            return value.State;
        }

        override public string ToString()
        {
            // A null state prints "<null>" rather than throwing.
            if (this.State == null)
                return "<null>";
            else
                return this.State.ToString();
        }
    }
}
