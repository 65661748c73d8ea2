using System;
using System.Windows.Forms;

using Lorvomex.Common.UI.Platform;

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

using DevEx = DevExpress;
using Lorvomex.Common.Defs;
using Lorvomex.Common.Defs.Tracing;
using Lorvomex.Common.UI.Controls;

namespace Lorvomex.Common.UI.Controls

{
	[Obsolete("Proszę używać klasy UserInteraction")]
	[ObsoleteFrom("12.0.22.0")]
	public static class DaltedorInfoBox
	{

		/// <summary>
		/// Per-session handler pair. Both start as the default answerer, so a session with no
		/// registrations never shows anything.
		/// </summary>
		private class CSessionData
		{
			/// <summary>
			/// The UI-mode handler also starts as the default answerer. Until a handler is added,
			/// Show answers with the default button even when the session allows UI.
			/// </summary>
			public DaltedorInfoBoxEventHandler ShowWithUIHandler = new DaltedorInfoBoxEventHandler(DaltedorInfoBox.DefaultShowWithoutUI);
			public DaltedorInfoBoxEventHandler ShowWithoutUIHandler = new DaltedorInfoBoxEventHandler(DaltedorInfoBox.DefaultShowWithoutUI);
		}

		/// <summary>
		/// Handlers live in the current session, not in static fields, so each user session can
		/// install its own. This requires FCommonServer.CurrentSession to be available at access
		/// time.
		/// </summary>
		private static CSessionData SessionData
		{
			get
			{
				// The key is the bare type name. Any other class using the same name as a session
				// key would overwrite this entry.
				string strKey = typeof(DaltedorInfoBox).Name;	// default class name is used as key

				// we are caching settings in the session to improve performance instead of reloading them every operation
				CSessionData sessionData = FCommonServer.CurrentSession.GetData<CSessionData>(strKey);
				// First access in a session creates and stores the data, so later reads in the
				// same session see the same handlers.
				if (sessionData == null)
				{
					sessionData = new CSessionData();
					FCommonServer.CurrentSession[strKey] = sessionData;
				}

				return sessionData;
			}
		}


		/// <summary>
		/// Static constructor
		/// </summary>
		static DaltedorInfoBox()
		{
			// Runs once per AppDomain, on first use of this class. Sessions opened before that are
			// not passed through the reset below.
			FCommonServer.SessionOpened += new EventHandler<SessionArgs>(FCommonServer_SessionOpened);
		}


		static void FCommonServer_SessionOpened(object sender, SessionArgs e)
		{
			// Without a custom UI handler, a newly opened session gets the default answerer for
			// both modes, so nothing is shown. A custom handler already in place is left
			// untouched.
			if (CustomShowWithUIHandlerSet == false)
			{
				SessionData.ShowWithUIHandler = new DaltedorInfoBoxEventHandler(DefaultShowWithoutUI);
				SessionData.ShowWithoutUIHandler = new DaltedorInfoBoxEventHandler(DefaultShowWithoutUI);
			}
		}








        #region Show for given owner, message and title, w/ buttons, icon, defaultbutton, an IResult reference and bShowSubIResults, iCountSubResultsToShow and bShowInnerExceptions


		/// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="owner">Owning window for the messagebox.</param>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
		/// <param name="defaultbutton">One of the <see cref="T:System.Windows.Forms.MessageBoxDefaultButton" /> values that specifies the default button for the message box.</param>
        /// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <param name="bShowSubIResults"> Determines if the message must be extended with the list of sub-IResults.</param>
        /// <param name="iCountSubResultsToShow"> Determines how many sub-IResult details to show.</param>
        /// <param name="bShowInnerExceptions"> Determines if the message must be extended with the list of inner exceptions.</param>
        /// <param name="iCountInnerExceptionsToShow"> Determines how many exceptions in depth of nesting hierarchy to show.</param>
		public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton, IResult result, bool bShowSubIResults, int iCountSubResultsToShow, bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
		{
            // With no open session there is no handler storage to consult, so nothing is shown and
            // None is returned.
            if (FCommonServer.CurrentSessionOpened == true)
            {
                // Chooses the handler by whether the current session allows UI. A session without
                // UI never reaches the UI handler.
                if (FCommonServer.CurrentSession.UiAllowed == true)
                {
                    try
                    {
                        // A null handler yields None rather than an exception.
                        if (SessionData.ShowWithUIHandler != null)
                            return SessionData.ShowWithUIHandler.Invoke(owner, message, title, buttons, icon, defaultbutton, result, bShowSubIResults, iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow);
                        else
                            return DialogResult.None;
                    }
                    catch (Exception)
                    {
                        throw;

                    }
                }
                else
                {
                    try
                    {
                        // A null handler yields None rather than an exception. The default button
                        // is not computed in this case.
                        if (SessionData.ShowWithoutUIHandler != null)
                            return SessionData.ShowWithoutUIHandler.Invoke(owner, message, title, buttons, icon, defaultbutton, result, bShowSubIResults, iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow);
                        else
                            return DialogResult.None;
                    }
                    catch (Exception)
                    {
                        throw;

                    }
                }
            }
            else
            {
                return DialogResult.None;

            }
		}


		/// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="owner">Owning window for the messagebox.</param>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
		/// <param name="defaultbutton">One of the <see cref="T:System.Windows.Forms.MessageBoxDefaultButton" /> values that specifies the default button for the message box.</param>
        /// <param name="result">An IResult feedback object used as source for displayed messages.</param> 
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons,
			MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton, IResult result)
		{
			// Defaults for the short form are: show sub-results, a count of -1, no inner
			// exceptions, and a depth of 1. Changing them changes every overload that routes here.
			return Show(owner, message, title, buttons, icon, defaultbutton, result, true, -1, false, 1);
		}


		#endregion

		#region Show for given owner, message and title, w/ buttons and icon
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="owner">Owning window for the messagebox.</param>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return Show(owner, message, title, buttons, icon, MessageBoxDefaultButton.Button1, null);
		}
		#endregion


		#region Show for given owner, message and title, w/ buttons
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="owner">Owning window for the messagebox.</param>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons)
		{
			return Show(owner, message, title, buttons, MessageBoxIcon.None);
		}
		#endregion




		#region Show for given owner, message and title
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="owner">Owning window for the messagebox.</param>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(IWin32Window owner, string message, string title)
		{
			return Show(owner, message, title, MessageBoxButtons.OK);
		}
		#endregion



		#region Show for given owner with message
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="owner">Owning window for the messagebox.</param>
		/// <param name="message">Message to display.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(IWin32Window owner, string message)
		{
			return Show(owner, message, "");
		}
		#endregion



		#region Show for given message and title, with buttons and icon
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// The cast picks the owner-taking overload instead of an ambiguous string one.
			return Show(null, message, title, buttons, icon);
		}
		#endregion

		#region Show for given message and title, with buttons
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(string message, string title, MessageBoxButtons buttons)
		{
            return Show(null, message, title, buttons, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null);
		}
		#endregion

		#region Show for given message and title

		/// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(string message, string title)
		{
			return Show(null, message, title, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null);
		}
		#endregion


		#region Show for given message

		/// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="message">Message to display.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(string message)
		{
			return Show(null, message, "", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, null);
		}
		#endregion

        #region Show for given owner, message title, w/ buttons, icon and an IResult reference

        /// <summary>
        /// Show context-specific message box. 
        /// </summary>       
        /// <param name="owner">Owning window for the messagebox.</param>
        /// <param name="message">Message to display.</param>
        /// <param name="title">Message box title.</param>
        /// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
        /// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
        /// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons,
            MessageBoxIcon icon, IResult result)
        {
            return Show(owner, message, title, buttons, icon, MessageBoxDefaultButton.Button1, result);
        }
        #endregion

        #region Show for given owner, message title, w/ buttons and an IResult reference

        /// <summary>
        /// Show context-specific message box. 
        /// </summary>       
        /// <param name="owner">Owning window for the messagebox.</param>
        /// <param name="message">Message to display.</param>
        /// <param name="title">Message box title.</param>
        /// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
        /// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, IResult result)
        {
            // Icon derived from the result state, so result must not be null.
            return Show(owner, message, title, buttons, IconFromResult(result), result);
        }
        #endregion

        #region Show for given owner, message title, w/ icon and an IResult reference

        /// <summary>
        /// Show context-specific message box. 
        /// </summary>       
        /// <param name="owner">Owning window for the messagebox.</param>
        /// <param name="message">Message to display.</param>
        /// <param name="title">Message box title.</param>
        /// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
        /// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxIcon icon, IResult result)
        {
            return Show(owner, message, title, MessageBoxButtons.OK, icon, MessageBoxDefaultButton.Button1, result);
        }
        #endregion

        #region Show for given owner, message title and an IResult reference

        /// <summary>
        /// Show context-specific message box. 
        /// </summary>       
        /// <param name="owner">Owning window for the messagebox.</param>
        /// <param name="message">Message to display.</param>
        /// <param name="title">Message box title.</param>
        /// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(IWin32Window owner, string message, string title, IResult result)
        {
            // Icon derived from the result state, so result must not be null.
            return Show(owner, message, title, MessageBoxButtons.OK, IconFromResult(result), result);
        }
        #endregion

        #region Show for given owner, message and an IResult reference

        /// <summary>
        /// Show context-specific message box. 
        /// </summary>       
        /// <param name="owner">Owning window for the messagebox.</param>
        /// <param name="message">Message to display.</param>
        /// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(IWin32Window owner, string message, IResult result)
        {
            // Title derived from the result state, so result must not be null.
            return Show(owner, message, TitleFromResult(result), result);
        }
        #endregion

        #region Show for given owner and an IResult reference

        /// <summary>
        /// Show context-specific message box. 
        /// </summary>       
        /// <param name="owner">Owning window for the messagebox.</param>
        /// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(IWin32Window owner, IResult result)
        {
            // The message comes from the result, so result must not be null.
            return Show(owner, result.FinishedOperationDescription, result);
        }
        #endregion

        #region Show for given owner, message and title, w/ buttons, icon, IResult reference and bShowSubIResults, iCountSubResultsToShow and bShowInnerExceptions

        /// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="owner">Owning window for the messagebox.</param>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <param name="bShowSubIResults"> Determines if the message must be extended with the list of sub-IResults.</param>
        /// <param name="iCountSubResultsToShow"> Determines how many sub-IResult details to show.</param>
        /// <param name="bShowInnerExceptions"> Determines if the message must be extended with the list of inner exceptions.</param>
        /// <param name="iCountInnerExceptionsToShow"> Determines how many exceptions in depth of nesting hierarchy to show.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(IWin32Window owner, string message, string title, 
            MessageBoxButtons buttons, MessageBoxIcon icon, 
            IResult result, bool bShowSubIResults, int iCountSubResultsToShow, bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
		{
            return Show(owner, message, title, buttons, icon, MessageBoxDefaultButton.Button1, result, bShowSubIResults, iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow);
		}
		#endregion

        #region  Show for given owner, message and title, w/ buttons, result and  bShowSubIResults, iCountSubResultsToShow and bShowInnerExceptions

        /// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="owner">Owning window for the messagebox.</param>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <param name="bShowSubIResults"> Determines if the message must be extended with the list of sub-IResults.</param>
        /// <param name="iCountSubResultsToShow"> Determines how many sub-IResult details to show.</param>
        /// <param name="bShowInnerExceptions"> Determines if the message must be extended with the list of inner exceptions.</param>
        /// <param name="iCountInnerExceptionsToShow"> Determines how many exceptions in depth of nesting hierarchy to show.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(IWin32Window owner, string message, string title, MessageBoxButtons buttons, IResult result,
            bool bShowSubIResults, int iCountSubResultsToShow, bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
		{

            return Show(owner, message, title, buttons, IconFromResult(result), MessageBoxDefaultButton.Button1, result, bShowSubIResults, iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow );
		}

		#endregion

        #region Show for given owner, message and title, w/  result, bShowSubIResults, iCountSubResultsToShow and bShowInnerExceptions

        /// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="owner">Owning window for the messagebox.</param>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <param name="bShowSubIResults"> Determines if the message must be extended with the list of sub-IResults.</param>
        /// <param name="iCountSubResultsToShow"> Determines how many sub-IResult details to show.</param>
        /// <param name="bShowInnerExceptions"> Determines if the message must be extended with the list of inner exceptions.</param>
        /// <param name="iCountInnerExceptionsToShow"> Determines how many exceptions in depth of nesting hierarchy to show.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(IWin32Window owner, string message, string title, IResult result, bool bShowSubIResults, int iCountSubResultsToShow,
            bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
		{
            return Show(owner, message, title , MessageBoxButtons.OK, result, bShowSubIResults, iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow );
		}
		#endregion


        #region Show for given owner and message, w/  result, bShowSubIResults, iCountSubResultsToShow and bShowInnerExceptions

        /// <summary>
		/// Show context-specific message box. 
		/// </summary>       
		/// <param name="owner">Owning window for the messagebox.</param>
		/// <param name="message">Message to display.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <param name="bShowSubIResults"> Determines if the message must be extended with the list of sub-IResults.</param>
        /// <param name="iCountSubResultsToShow"> Determines how many sub-IResult details to show.</param>
        /// <param name="bShowInnerExceptions"> Determines if the message must be extended with the list of inner exceptions.</param>
        /// <param name="iCountInnerExceptionsToShow"> Determines how many exceptions in depth of nesting hierarchy to show.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(IWin32Window owner, string message, IResult result, bool bShowSubIResults, int iCountSubResultsToShow,
            bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
		{
            return Show(owner, message, TitleFromResult(result), result, bShowSubIResults, iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow );
		}
		#endregion


        #region Show for  message and title, w/ buttons, icon, result, bShowSubIResults, iCountSubResultsToShow and bShowInnerExceptions

        /// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <param name="bShowSubIResults"> Determines if the message must be extended with the list of sub-IResults.</param>
        /// <param name="iCountSubResultsToShow"> Determines how many sub-IResult details to show.</param>
        /// <param name="bShowInnerExceptions"> Determines if the message must be extended with the list of inner exceptions.</param>
        /// <param name="iCountInnerExceptionsToShow"> Determines how many exceptions in depth of nesting hierarchy to show.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(string message, string title, MessageBoxButtons buttons,
            MessageBoxIcon icon, IResult result, bool bShowSubIResults,
            int iCountSubResultsToShow, bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
		{
            return Show(null, message, title, buttons, icon, MessageBoxDefaultButton.Button1, result, bShowSubIResults,
                iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow);
		}

		#endregion

        #region Show for  message and title, w/ buttons, result, bShowSubIResults, iCountSubResultsToShow and bShowInnerExceptions

        /// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <param name="bShowSubIResults"> Determines if the message must be extended with the list of sub-IResults.</param>
        /// <param name="iCountSubResultsToShow"> Determines how many sub-IResult details to show.</param>
        /// <param name="bShowInnerExceptions"> Determines if the message must be extended with the list of inner exceptions.</param>
        /// <param name="iCountInnerExceptionsToShow"> Determines how many exceptions in depth of nesting hierarchy to show.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(string message, string title, MessageBoxButtons buttons, IResult result,
            bool bShowSubIResults, int iCountSubResultsToShow, bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
		{
            return Show(message, title, buttons, IconFromResult(result), result, bShowSubIResults, iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow);
		}

		#endregion

        #region Show for  message and title, w/ result, bShowSubIResults, iCountSubResultsToShow and bShowInnerExceptions

        /// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <param name="bShowSubIResults"> Determines if the message must be extended with the list of sub-IResults.</param>
        /// <param name="iCountSubResultsToShow"> Determines how many sub-IResult details to show.</param>
        /// <param name="bShowInnerExceptions"> Determines if the message must be extended with the list of inner exceptions.</param>
        /// <param name="iCountInnerExceptionsToShow"> Determines how many exceptions in depth of nesting hierarchy to show.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(string message, string title, IResult result, bool bShowSubIResults, int iCountSubResultsToShow,
            bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
		{
            return Show(message, title, MessageBoxButtons.OK, result, bShowSubIResults, iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow);
		}

		#endregion

        #region Show for  message, w/ result, bShowSubIResults, iCountSubResultsToShow and bShowInnerExceptions

        /// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="message">Message to display.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <param name="bShowSubIResults"> Determines if the message must be extended with the list of sub-IResults.</param>
        /// <param name="iCountSubResultsToShow"> Determines how many sub-IResult details to show.</param>
        /// <param name="bShowInnerExceptions"> Determines if the message must be extended with the list of inner exceptions.</param>
        /// <param name="iCountInnerExceptionsToShow"> Determines how many exceptions in depth of nesting hierarchy to show.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(string message, IResult result, bool bShowSubIResults, int iCountSubResultsToShow,
            bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
		{
            return Show(message, TitleFromResult(result), result, bShowSubIResults, iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow);
		}

		#endregion

        #region Show for  message and title, w/ buttons, icon, defaultbutton, result, bShowSubIResults, iCountSubResultsToShow and bShowInnerExceptions

        /// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
		/// <param name="defaultbutton">One of the <see cref="T:System.Windows.Forms.MessageBoxDefaultButton" /> values that specifies the default button for the message box.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
        /// <param name="bShowSubIResults"> Determines if the message must be extended with the list of sub-IResults.</param>
        /// <param name="iCountSubResultsToShow"> Determines how many sub-IResult details to show.</param>
        /// <param name="bShowInnerExceptions"> Determines if the message must be extended with the list of inner exceptions.</param>
        /// <param name="iCountInnerExceptionsToShow"> Determines how many exceptions in depth of nesting hierarchy to show.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(string message, string title, MessageBoxButtons buttons,
            MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton, IResult result, bool bShowSubIResults,
            int iCountSubResultsToShow, bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
		{
            return Show(null, message, title, buttons, icon, defaultbutton, result, bShowSubIResults,
                iCountSubResultsToShow, bShowInnerExceptions, iCountInnerExceptionsToShow);
		}

		#endregion

        #region Show for  message and title, w/ buttons, icon, defaultbutton and result

        /// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
		/// <param name="defaultbutton">One of the <see cref="T:System.Windows.Forms.MessageBoxDefaultButton" /> values that specifies the default button for the message box.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(string message, string title, MessageBoxButtons buttons,
			MessageBoxIcon icon, MessageBoxDefaultButton defaultbutton, IResult result)
		{
			// Uses the same defaults as the owner-taking short form, so both families behave
			// alike.
			return Show(message, title, buttons, icon, defaultbutton, result, true, -1, false, 1);
		}

		#endregion

        #region Show for  message and title, w/ buttons, icon and result
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(string message, string title, MessageBoxButtons buttons, MessageBoxIcon icon, IResult result)
		{
			return Show(message, title, buttons, icon, MessageBoxDefaultButton.Button1, result);
		}
		#endregion


        #region Show for  message and title, w/ buttons and result
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(string message, string title, MessageBoxButtons buttons, IResult result)
		{
            return Show(message, title, buttons, IconFromResult(result), result);
		}
		#endregion

        #region Show for  message and title, w/ icon and result
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="icon">One of the <see cref="T:System.Windows.Forms.MessageBoxIcon" /> values that specifies which icon to display on the message box.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
        public static DialogResult Show(string message, string title, MessageBoxIcon icon, IResult result)
		{
			return Show(message, title, MessageBoxButtons.OK, icon, result );
		}
		#endregion


        #region Show for  message and title, w/ result
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="message">Message to display.</param>
		/// <param name="title">Message box title.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(string message, string title, IResult result)
		{
            return Show(message, title, MessageBoxButtons.OK, result);
		}
		#endregion

        #region Show for  message, w/ result
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="message">Message to display.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(string message, IResult result)
		{

            return Show(message, TitleFromResult(result), result);
		}
		#endregion


        #region Show for   buttons and result
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="buttons">One of the <see cref="T:System.Windows.Forms.MessageBoxButtons" /> values that specifies which buttons to display on the message box.</param>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(MessageBoxButtons buttons, IResult result)
		{
            // The message comes from the result, so result must not be null.
            return Show(result.FinishedOperationDescription, TitleFromResult(result), buttons, result);
		}
		#endregion


        #region Show for   result
		/// <summary>
		/// Show context-specific message box. 
		/// </summary>
		/// <param name="result">An IResult feedback object used as source for displayed messages.</param>
		/// <returns>One of the <see cref="T:System.Windows.Forms.DialogResult" /> values.</returns>
		public static DialogResult Show(IResult result)
		{
			// The message comes from the result, so result must not be null.
			return Show(result.FinishedOperationDescription, result);
		}
		#endregion



        /// <summary>
        /// Maps the result state to a title. Unlisted states give an empty title. A null result
        /// throws here before anything is shown.
        /// </summary>
        private static string TitleFromResult(IResult result)
        {
            string title = "";
            switch (result.State)
            {
                case EResultStatus.success:
                    title = "Informacja";
                    break;
                case EResultStatus.warning:
                    title = "Ostrzeżenie";
                    break;
                case EResultStatus.error:
                    title = "Problem";
                    break;
                case EResultStatus.failure:
                    title = "Problem zewnętrzny";
                    break;
                default:
                    break;
            }
            return title;
        }


        /// <summary>
        /// Error, Data and Warning all map to Exclamation. Unlisted states give None.
        /// </summary>
        private static MessageBoxIcon IconFromResult(IResult result)
        {
            MessageBoxIcon icon = MessageBoxIcon.None;
            switch (result.State)
            {
                case EResultStatus.error:
                case EResultStatus.failure:
                    icon = MessageBoxIcon.Exclamation;
                    break;
                case EResultStatus.success:
                    icon = MessageBoxIcon.Asterisk;
                    break;
                case EResultStatus.warning:
                    icon = MessageBoxIcon.Exclamation;
                    break;
                default:
                    break;
            }
            
            return icon;
        }


        #region WithUI
        /// <summary>
        /// An event that is raised when the class is in WithUI mode and DaltedorInfoBox.Show(...) is called.
        /// </summary>
        public static event DaltedorInfoBoxEventHandler ShowWithUIHandler
        {
            add
            {
				// Assignment, not combination: adding a second handler replaces the first. Only
				// one handler per session is ever called, and its return value is the dialog
				// result.
				SessionData.ShowWithUIHandler = value;

                // integrate to new interaction mechanism
                if (!Lorvomex.Common.Defs.UserInteraction.IsShowResultHandlerSet)
                    Lorvomex.Common.Defs.UserInteraction.ShowResultHandler += new UserInteractionResultHandler(UserInteraction_ShowResultHandler);
            }
            remove
            {
				// Removing any handler, even one never added, restores the default answerer rather
				// than leaving null.
				SessionData.ShowWithUIHandler = new DaltedorInfoBoxEventHandler(DefaultShowWithoutUI);
            }
        }


        /// <summary>
        /// Bridges UserInteraction requests back into this class, so they reach whichever handler
        /// the current session holds.
        /// </summary>
        static InteractionResult UserInteraction_ShowResultHandler(object owner, string message, string title, PossibleInteractions possibleInteractions, InteractionType interactionType, DefaultInteraction defaultInteraction, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow)
        {
            return (InteractionResult)DaltedorInfoBox.Show(owner as System.Windows.Forms.IWin32Window, message, title, (System.Windows.Forms.MessageBoxButtons)possibleInteractions, (System.Windows.Forms.MessageBoxIcon)interactionType, (System.Windows.Forms.MessageBoxDefaultButton)defaultInteraction, result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow);
        }

        /// <summary>
        /// If not modified by adding custom event handlers, the CustomShowWithUIHandlerSet will be false.
        /// </summary>
        public static bool CustomShowWithUIHandlerSet
        {
            get 
            {
				// Delegate equality compares target and method, so a fresh delegate to
				// DefaultShowWithoutUI equals the stored default. This is false only when some
				// other method was assigned.
				if (SessionData.ShowWithUIHandler == null)
                    return false;
				else
					return (SessionData.ShowWithUIHandler != new DaltedorInfoBoxEventHandler(DefaultShowWithoutUI));
            }
        }
        #endregion


        #region WithoutUI
        /// <summary>
        /// An event that is raised when the class is in WithoutUI mode and DaltedorInfoBox.Show(...) is called.
        /// If the event is not handled the default behavior returns the result of the default button.
        /// </summary>
		public static event DaltedorInfoBoxEventHandler ShowWithoutUIHandler
        {
            add
            {
				// Assignment, not combination: a second add replaces the first handler for this
				// session.
				SessionData.ShowWithoutUIHandler = value;
            }
            remove
            {
				// Removing any handler, even one never added, restores the default-button
				// answerer.
				SessionData.ShowWithoutUIHandler = new DaltedorInfoBoxEventHandler(DefaultShowWithoutUI);
            }
        }

        /// <summary>
        /// If not modified by adding custom event handlers, the CustomShowWithoutUIHandlerSet will be false.
        /// </summary>
        public static bool CustomShowWithoutUIHandlerSet
        {
            get 
            {
				// This uses the same equality check as the UI property. It is false when the
				// stored handler is the default answerer or null.
				if (SessionData.ShowWithoutUIHandler == null)
                    return false;
				else
					return (SessionData.ShowWithoutUIHandler != new DaltedorInfoBoxEventHandler(DefaultShowWithoutUI));
            }
        }
        #endregion

        #region Tracing
        /// <summary>
        /// Maps the icon to a trace level. Question counts as Info, and icons not listed give None.
        /// </summary>
        private static EVRIVIKTraceEventType GetTraceEventTypeFromIconType(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Asterisk:
                case MessageBoxIcon.Question:
                    return EVRIVIKTraceEventType.Information;
                case MessageBoxIcon.Exclamation:
                    return EVRIVIKTraceEventType.Warning;
                case MessageBoxIcon.Hand:
                    return EVRIVIKTraceEventType.Error;
                default:
                    return EVRIVIKTraceEventType.NotSpecified;
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Answers as if the user pressed the default button. For example, YesNoCancel with Button2
        /// returns No, and OK always returns OK whatever the default button is.
        /// </summary>
        private static DialogResult DefaultShowWithoutUI(IWin32Window owner, string message, string title,
                                                MessageBoxButtons buttons, MessageBoxIcon icon,
                                                MessageBoxDefaultButton defaultbutton, IResult result,
                                                bool bShowSubIResults, int iCountSubResultsToShow, bool bShowInnerExceptions, int iCountInnerExceptionsToShow)
        {
            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    switch (defaultbutton)
                    {
                        case MessageBoxDefaultButton.Button1:
                            return DialogResult.Abort;
                        case MessageBoxDefaultButton.Button2:
                            return DialogResult.Retry;
                        case MessageBoxDefaultButton.Button3:
                            return DialogResult.Ignore;
                    }
                    // Reached only for a default-button value outside Button1 to Button3. It falls
                    // back to the first button.
                    return DialogResult.Abort;

                case MessageBoxButtons.OKCancel:
                    switch (defaultbutton)
                    {
                        case MessageBoxDefaultButton.Button1:
                            return DialogResult.OK;
                        case MessageBoxDefaultButton.Button2:
                            return DialogResult.Cancel;
                        case MessageBoxDefaultButton.Button3:
                            // A two-button set has no third button, so Button3 falls back to the
                            // first one.
                            return DialogResult.OK; // Niemożliwe
                    }
                    return DialogResult.OK;

                case MessageBoxButtons.OK:
                    return DialogResult.OK;

                case MessageBoxButtons.RetryCancel:
                    switch (defaultbutton)
                    {
                        case MessageBoxDefaultButton.Button1:
                            return DialogResult.Retry;
                        case MessageBoxDefaultButton.Button2:
                            return DialogResult.Cancel;
                        case MessageBoxDefaultButton.Button3:
                            // A two-button set has no third button, so Button3 falls back to the
                            // first one.
                            return DialogResult.Retry; // Niemożliwe
                    }
                    return DialogResult.Retry;

                case MessageBoxButtons.YesNoCancel:
                    switch (defaultbutton)
                    {
                        case MessageBoxDefaultButton.Button1:
                            return DialogResult.Yes;
                        case MessageBoxDefaultButton.Button2:
                            return DialogResult.No;
                        case MessageBoxDefaultButton.Button3:
                            return DialogResult.Cancel;
                    }
                    return DialogResult.Yes;

                case MessageBoxButtons.YesNo:
                    switch (defaultbutton)
                    {
                        case MessageBoxDefaultButton.Button1:
                            return DialogResult.Yes;
                        case MessageBoxDefaultButton.Button2:
                            return DialogResult.No;
                    }
                    // YesNo has no Button3 case, so Button3 falls back to Yes.
                    return DialogResult.Yes;

            }
            // Button sets not listed above get None.
            return DialogResult.None;
        }
        #endregion
	}

}
