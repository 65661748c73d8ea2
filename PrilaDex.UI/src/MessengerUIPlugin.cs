/*
 * Implements the messenger's UI side: result and message boxes, a credentials dialog, a values
 * form and "please wait" windows. Result and message boxes are owned by the active form, or the
 * most recently opened one, and a call from a non-UI thread is marshalled to that form's thread
 * with Invoke. Each wait window runs on its own thread with its own message pumping.
 * StartWaiterForm returns a Guid key into a locked dictionary, and HideWaiterForm removes that
 * entry and signals the window to close.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Windows.Forms;
using Lorvomex.Common.Defs;
using PrilaDex.UI.Forms;
using System.Threading;

namespace PrilaDex.UI
{
    ///<summary>Wtyczka messengera zawierająca formatki graficzne</summary>
    public class MessengerUIPlugin : IMessengerPlugin
    {
        /// <summary>
        /// Maps each waiter Guid to its window; accessed under lock because start and hide calls
        /// may come from different threads.
        /// </summary>
        Dictionary<Guid, _PleaseWait> _wait;
        /// <summary>
        /// Credentials dialog created on first use and reused by later calls; the local _form
        /// variables in the show methods are separate from it.
        /// </summary>
        Forms.NetAuthenticateForm _form;


        ///<summary>Konstruktor domyślny</summary>
        public MessengerUIPlugin()
            : base()
        {
            this._wait = new Dictionary<Guid, _PleaseWait>();
        }

        private delegate MessengerResult ShowResultDelegate(MessengerButtons? buttons, MessengerIcon? icon, IWin32Window ownerWindow, IResult data, string success, string failure, bool alwaysShowAsError, bool showSuccessWarnings, bool skipResultMessage, out IResult result);

        #region IMessengerPlugin Members


        ///<summary>Pokaż informacje wraz no wynikiem <see cref="IResult"/></summary>
        ///<param name="alwaysShowAsError">Jeśli prawda - traktuje wyokowanie operacji jako błąd krytyczny</param>
        ///<param name="showSuccessWarnings">Jeśli prawda - odfiltrowanaj ostrzeżenia z ostrzeżeń</param>
        ///<param name="skipResultMessage">Jeśli prawda- to pomija dodawanie błędów z parametru <paramref name="data"/>. Przydatne, gdy dostarczony zostanie parametr <paramref name="failure"/>.</param>
        public MessengerResult ShowResult(MessengerButtons? buttons, MessengerIcon? icon, Lorvomex.Common.Defs.IResult data, string success, string failure, bool alwaysShowAsError, bool showSuccessWarnings, bool skipResultMessage, out Lorvomex.Common.Defs.IResult result)
        {
            // This local hides the field; it is the owner found by GetActiveForm, which never
            // returns a PleaseWaitForm.
            var _form = GetActiveForm(true);
            result = data;
            
            // Invoke blocks until the box closes on the form's thread and returns its
            // MessengerResult.
            if (_form!=null && _form.InvokeRequired)
                return (MessengerResult)_form.Invoke(new ShowResultDelegate(_ShowResultDelegate), new object[]{buttons,icon,_form,data,success,failure,alwaysShowAsError,showSuccessWarnings,skipResultMessage,result});
            else
                return new ResultInfoBox().ShowResult(buttons, icon, _form, data, success, failure, alwaysShowAsError, showSuccessWarnings, skipResultMessage, out result);

        }

        //funkcja na potrzebny wywołania w wątki
        private MessengerResult _ShowResultDelegate(MessengerButtons? buttons, MessengerIcon? icon, IWin32Window ownerWindow, IResult data, string success, string failure, bool alwaysShowAsError, bool showSuccessWarnings, bool skipResultMessage, out IResult result)
        {
            return new ResultInfoBox().ShowResult(buttons, icon, ownerWindow, data, success, failure, alwaysShowAsError, showSuccessWarnings, skipResultMessage, out result);
        }


        ///<summary>Uzyskanie informacji uwierzytelniających</summary>
        public MessengerResult GetCredentials(Uri uri, out System.Net.NetworkCredential credential)
        {
            if (_form == null)
                _form = new NetAuthenticateForm();
            // The same text goes to the label and the window caption, built from the Uri's string
            // form.
            _form.ConnectionLabel = _form.Text = String.Format("Łączenie z {0}", uri);
            credential = null;
            // Any dialog result other than OK yields Cancel with a null credential.
            if (_form.ShowDialog() == DialogResult.OK)
            {
                credential = _form.Credential;
                return MessengerResult.Apply;
            }
            return MessengerResult.Cancel;
        }

        ///<summary>Uzyskanie zestawu wartości wprowadzonych przez użytkownika (dodawanie pól w identyczny sposób jak tymi używanymi w szczegółach ajentów, klient podtypuje jedynie obiekty typu <see cref="IInteligentTextValue"/></summary>
        public MessengerResult GetFormValues(string label, string helpKeyWord, List<IInteligentTextValue> values, out Dictionary<string, string> returnDatas)
        {
            returnDatas = null;
            DialogResult dlgResult = InteligentValuesForm.ShowFormValues(label, helpKeyWord, values, out returnDatas);
            // Only OK maps to Apply; every other dialog result becomes Cancel.
            switch (dlgResult)
            {
                case DialogResult.OK:
                    return MessengerResult.Apply;
            }
            return MessengerResult.Cancel;
        }

        /// <summary>
        /// The latency delays showing the window, so when the wait is hidden within that time the
        /// window never appears.
        /// </summary>
        public Guid StartWaiterForm(string message, int latencyMiliseconds)
        {
            Guid i = Guid.NewGuid();
            _PleaseWait pw = new _PleaseWait(message,latencyMiliseconds);
            lock (_wait)
            {
                // The entry is added before the thread starts, so a HideWaiterForm call right
                // after this returns finds it.
                _wait.Add(i, pw);
            }
            // The wait window lives on this dedicated thread, which creates and disposes it, so it
            // keeps repainting while the caller's thread is busy.
            Thread t = new Thread(pw.Start);
            t.Name = "PleaseWait: " + i.ToString();
            t.Start();
            return i;
        }

        public void HideWaiterForm(Guid identifier)
        {
            _PleaseWait pw = null;
            lock (_wait)
            {
                // An unknown or already hidden Guid is ignored.
                if (_wait.ContainsKey(identifier))
                {
                    pw = _wait[identifier];
                    _wait.Remove(identifier);
                }
            }
            // Stop runs outside the lock; it only sets a flag and signals the event.
            if (pw != null)
                pw.Stop();
        }


        #endregion

        /// <summary>
        /// Owns one wait window: Start blocks its thread until Stop signals, pumping window
        /// messages every 40 ms meanwhile.
        /// </summary>
        private class _PleaseWait
        {
            PleaseWaitForm _form;
            int _latency;
            string _message;
            bool _disposed;
            System.Threading.AutoResetEvent _du;

            internal _PleaseWait(string message, int latency)
            {
                this._message = message;
                this._latency = latency;
                this._disposed = false;
                this._du= new System.Threading.AutoResetEvent(false);
            }

            internal void Start()
            {
                _form = new PleaseWaitForm();
                _form.Message = _message;
                _form.StartPosition = FormStartPosition.CenterScreen;
                _form.TopMost = true;
                // If Stop is called during this sleep the window is never shown, but it is still
                // created and then disposed on this thread.
                Thread.Sleep(_latency);
                if (!_disposed)
                {
                    _form.Show();
                    _form.BringToFront();
                    Application.DoEvents();
                    // WaitOne with a 40 ms timeout returns false until Stop sets the event, and
                    // each timeout runs DoEvents so the window keeps painting.
                    while (!_du.WaitOne(40))
                    {
                        Application.DoEvents();
                    }
                }
                _form.Dispose();
            }

            internal void Stop()
            {
                // The flag covers a Stop that comes before the window shows; the event ends the
                // wait loop once it is shown.
                _disposed = true;
                _du.Set();
            }

        }

        /// <summary>
        /// Carries the arguments into a parameterless ShowMessage so the box can run through Invoke
        /// on the owner's thread, keeping the result and remember flag for the caller to read
        /// afterwards.
        /// </summary>
        private class _MessageInvoker
        {
            IWin32Window _owner;
            MessengerButtons _buttons;
            MessengerIcon _icon;
            string _message;
            bool _showMessageRemember;
            string _rememberMessage;
            bool _remember;
            MessengerResult _result;

            public _MessageInvoker(IWin32Window ownerWindow, MessengerButtons buttons, MessengerIcon icon, string message, bool showMessageRemember, string personalizedRememberMessage)
            {
                _owner = ownerWindow;
                _buttons = buttons;
                _icon = icon;
                _message = message;
                _showMessageRemember = showMessageRemember;
                _rememberMessage = personalizedRememberMessage;
                _remember = false;
            }

            public void ShowMessage()
            {
                _result = new ResultInfoBox().ShowMessage(_owner, _buttons, _icon, _message, _showMessageRemember, _rememberMessage, out _remember);
            }

            public bool Remember { get { return _remember; } }
            public MessengerResult Result { get { return _result; } }

        }

        /// <summary>
        /// Prefers Form.ActiveForm; if none is active and useOpenFormsCollection is set, takes the
        /// last entry of Application.OpenForms.
        /// </summary>
        private Form GetActiveForm(bool useOpenFormsCollection)
        {
            Form form=Form.ActiveForm;
            if (form == null & useOpenFormsCollection)
            {
                if (System.Windows.Forms.Application.OpenForms.Count > 0)
                    form = System.Windows.Forms.Application.OpenForms[System.Windows.Forms.Application.OpenForms.Count - 1];
            }
            // A wait window runs on its own thread and is not used as an owner, so null is
            // returned instead.
            if (form is PleaseWaitForm)
            {
                form = null;
            }

            return form;
        }

        #region IMessengerPlugin Members

        #region IMessengerPlugin Members


        public MessengerResult ShowMessage(MessengerButtons buttons, MessengerIcon icon, string message, bool showMessageRemember, string personalizedRememberMessage, out bool remember)
        {
            var _form = GetActiveForm(true);
            if (_form != null)
            {

                // From another thread the box runs on the owner's thread through Invoke, and
                // Remember and Result are read back from the invoker once Invoke returns.
                if (_form.InvokeRequired)
                {
                    _MessageInvoker msgInv = new _MessageInvoker(_form, buttons, icon, message, showMessageRemember, personalizedRememberMessage);
                    _form.Invoke(new NotifyEventHandler(msgInv.ShowMessage));
                    remember = msgInv.Remember;
                    return msgInv.Result;
                }
                else
                    return new ResultInfoBox().ShowMessage(_form, buttons, icon, message, showMessageRemember, personalizedRememberMessage, out remember);
            }
            // Reached only when no owner form was found, so _form is null here.
            return new ResultInfoBox().ShowMessage(_form, buttons, icon, message, showMessageRemember, personalizedRememberMessage, out remember);
        }

        #endregion

        #endregion
    }
}
