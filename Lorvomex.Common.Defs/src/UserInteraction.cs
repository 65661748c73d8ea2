/*
 * Routes user-facing messages and result displays to handler delegates kept per session. Every
 * ShowMessage and ShowResult overload fills in defaults and ends in one of two full overloads,
 * which call the session's registered handler or return InteractionResult.Cancel when none is set.
 * The handlers live in a CSessionData object stored in FCommonServer.CurrentSession under the
 * class name and created on first access. Registration goes through event accessors that overwrite
 * rather than combine, so each session holds at most one handler of each kind. For results,
 * private helpers derive a default title, message and interaction type from the result's state.
 */
using System;

namespace Lorvomex.Common.Defs
{
    // event-driven interaction for GUI or other interactive clients

    /// <summary>
    /// Delegate for the ShowMessage method specific for a session
    /// </summary>
    public delegate InteractionResult UserInteractionMessageHandler( object owner, string message, string title, PossibleInteractions interactions, InteractionType interactionType, DefaultInteraction defaultInteraction );

    /// <summary>
    /// Delegate for the ShowResult method specific for a session
    /// </summary>
    public delegate InteractionResult UserInteractionResultHandler( object owner, string message, string title, PossibleInteractions interactions, InteractionType interactionType, DefaultInteraction defaultInteraction, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow );

    /// <summary>
    /// Session global interface for interactions with the user.
    /// Requires a proper implementation to be functional
    /// </summary>
    public static class UserInteraction
    {
        /// <summary>
        /// Session specific data
        /// </summary>
        private static CSessionData SessionData
        {
            // Looks up the per-session object under the key "UserInteraction"; if none is stored
            // yet, creates and stores an empty one, so later reads in the same session see the
            // same handlers. Reading any handler or checking either IsSet flag therefore creates
            // the entry as a side effect.
            get
            {
                string key = typeof( UserInteraction ).Name;
                CSessionData data = FCommonServer.CurrentSession.GetData<CSessionData>( key );
                if ( data == null )
                {
                    data = new CSessionData();
                    FCommonServer.CurrentSession[key] = data;
                }

                return data;
            }
        }

        /// <summary>
        /// Shows a message using a configured ShowMessageHandler
        /// </summary>
        public static InteractionResult ShowMessage( object owner, string message, string title, PossibleInteractions interactions, InteractionType interactionType, DefaultInteraction defaultInteraction )
        {
            // SessionData is read twice here, once for the test and once for the call, and each
            // read goes through the session lookup. With no handler registered nothing is shown
            // and Cancel is returned.
            if ( SessionData.ShowMessageHandler != null )
                return SessionData.ShowMessageHandler( owner, message, title, interactions, interactionType, defaultInteraction );
            else
                return InteractionResult.Cancel;
        }

        /// <summary>
        /// Shows a message using a configured ShowMessageHandler
        /// </summary>
        public static InteractionResult ShowMessage( object owner, string message, string title, PossibleInteractions interactions, InteractionType interactionType )
        {
            // The shorter overloads fill missing arguments in this order: default interaction
            // Interaction1, then interaction type None, then an OK button and an empty title; each
            // one forwards straight to the six-argument overload.
            return ShowMessage( owner, message, title, interactions, interactionType, DefaultInteraction.Interaction1 );
        }

        /// <summary>
        /// Shows a message using a configured ShowMessageHandler
        /// </summary>
        public static InteractionResult ShowMessage( object owner, string message, string title, PossibleInteractions interactions )
        {
            return ShowMessage( owner, message, title, interactions, InteractionType.None, DefaultInteraction.Interaction1 );
        }

        /// <summary>
        /// Shows a message using a configured ShowMessageHandler
        /// </summary>
        public static InteractionResult ShowMessage( object owner, string message, string title )
        {
            return ShowMessage( owner, message, title, PossibleInteractions.OK, InteractionType.None, DefaultInteraction.Interaction1 );
        }

        /// <summary>
        /// Shows a message using a configured ShowMessageHandler
        /// </summary>
        public static InteractionResult ShowMessage( object owner, string message )
        {
            // The title is an empty string, not null; ShowMessage never substitutes a title,
            // unlike ShowResult.
            return ShowMessage( owner, message, "", PossibleInteractions.OK, InteractionType.None, DefaultInteraction.Interaction1 );
        }

        #region Static methods

        /// <summary>
        /// Shows a message using a configured ShowMessageHandler
        /// </summary>
        public static InteractionResult ShowMessage( string message, string title, PossibleInteractions interactions, InteractionType interactionType )
        {
            // The ownerless variants pass null as the owner, and the handler receives that null
            // unchanged.
            return UserInteraction.ShowMessage( null, message, title, interactions, interactionType, DefaultInteraction.Interaction1 );
        }

        /// <summary>
        /// Shows a message using a configured ShowMessageHandler
        /// </summary>
        public static InteractionResult ShowMessage( string message, string title, PossibleInteractions interactions )
        {
            return UserInteraction.ShowMessage( null, message, title, interactions, InteractionType.None, DefaultInteraction.Interaction1 );
        }

        /// <summary>
        /// Shows a message using a configured ShowMessageHandler
        /// </summary>
        public static InteractionResult ShowMessage( string message, string title )
        {
            return UserInteraction.ShowMessage( null, message, title,PossibleInteractions.OK, InteractionType.None, DefaultInteraction.Interaction1 );
        }

        /// <summary>
        /// Shows a message using a configured ShowMessageHandler
        /// </summary>
        public static InteractionResult ShowMessage( string message )
        {
            return UserInteraction.ShowMessage( null, message, "", PossibleInteractions.OK, InteractionType.None, DefaultInteraction.Interaction1 );
        }

        /// <summary>
        /// Shows a message using a configured ShowMessageHandler
        /// </summary>
        public static InteractionResult ShowErrorMessage( string message )
        {
            // Uses the fixed title "Błąd", a single OK button and the Error type, with no owner.
            return UserInteraction.ShowMessage( message, "Błąd", PossibleInteractions.OK, InteractionType.Error );
        }

        #endregion

        #region Result methods

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, string message, string title, PossibleInteractions interactions, InteractionType interactionType, DefaultInteraction defaultInteraction, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow )
        {
            // Only a null title is replaced by the state-based one; an empty string is passed on
            // as it is. Because the replacement reads result.State, a null title needs a non-null
            // result.
            if ( title == null )
                title = GetTitleFromResult( result );

            // Same rule as for messages: the session's result handler gets every argument
            // unchanged, and without one Cancel is returned.
            if ( SessionData.ShowResultHandler != null )
                return SessionData.ShowResultHandler( owner, message, title, interactions, interactionType, defaultInteraction, result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow );
            else
                return InteractionResult.Cancel;
        }

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, string message, string title, PossibleInteractions interactions, InteractionType interactionType, DefaultInteraction defaultInteraction, IResult result )
        {
            // Default detail settings are sub-results shown, -1 for the sub-result count, inner
            // exceptions hidden and 1 for the inner exception count; these numbers are passed
            // through untouched, and how they are used is up to the handler.
            return ShowResult( owner, message, title, interactions, interactionType, defaultInteraction, result, true, -1, false, 1 );
        }

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, string message, string title, PossibleInteractions interactions, InteractionType interactionType, IResult result )
        {
            return ShowResult( owner, message, title, interactions, interactionType, DefaultInteraction.Interaction1, result );
        }

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, string message, string title, PossibleInteractions interactions, IResult result )
        {
            // The interaction type comes from the result state, for example a warning result gives
            // InteractionType.Warning, while error and failure both give Error.
            return ShowResult( owner, message, title, interactions, InteractionTypeFromResult( result ), result );
        }

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, string message, string title, InteractionType interactionType, IResult result )
        {
            return ShowResult( owner, message, title, PossibleInteractions.OK, interactionType, DefaultInteraction.Interaction1, result );
        }

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, string message, string title, IResult result )
        {
            // With only a title given, the buttons default to OK and the interaction type is
            // derived from the result state.
            return ShowResult( owner, message, title, PossibleInteractions.OK, InteractionTypeFromResult( result ), result );
        }

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, string message, IResult result )
        {
            // The title is computed from the state here; a success result, for instance, gets
            // "Informacja".
            return ShowResult( owner, message, GetTitleFromResult( result ), result );
        }

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, IResult result )
        {
            // The message comes from GetMessageFromResult and the title is then derived in the
            // next overload, so this call needs only the owner and the result.
            return ShowResult( owner, GetMessageFromResult( result ), result );
        }

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, string message, string title, PossibleInteractions interactions, InteractionType interactionType, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow )
        {
            // Adds only the default interaction Interaction1 and keeps the caller's detail
            // settings.
            return ShowResult( owner, message, title, interactions, interactionType, DefaultInteraction.Interaction1, result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow );
        }

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, string message, string title, PossibleInteractions interactions, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow )
        {
            // The type derived from state and Interaction1 are filled in here before reaching the
            // full overload.
            return ShowResult( owner, message, title, interactions, InteractionTypeFromResult( result ), DefaultInteraction.Interaction1, result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow );
        }

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, string message, string title, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow )
        {
            // Trace for ShowResult(owner, msg, result, true, 5, false, 1): the title is derived
            // from the state, then OK is filled in here, then the type is derived, and finally the
            // full overload runs with the caller's 5 and 1 unchanged.
            return ShowResult( owner, message, title, PossibleInteractions.OK, result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow );
        }

        /// <summary>
        /// Shows an IResult using a configured ShowResultHandler
        /// </summary>
        public static InteractionResult ShowResult( object owner, string message, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow )
        {
            // Unlike the full overload, the title is derived eagerly here, so a result is always
            // read for its state.
            return ShowResult( owner, message, GetTitleFromResult( result ), result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow );
        }
        #endregion

        #region Static methods
        
        /// <summary>
        /// Ownerless form of the detailed call; it forwards with a null owner and Interaction1.
        /// </summary>
        public static InteractionResult ShowResult( string message, string title, PossibleInteractions interactions, InteractionType interactionType, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow )
        {
            return ShowResult( null, message, title, interactions, interactionType, DefaultInteraction.Interaction1, result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow );
        }

        public static InteractionResult ShowResult( string message, string title, PossibleInteractions interactions, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow )
        {
            // The interaction type derived from the result is inserted before forwarding to the
            // ownerless detailed overload.
            return ShowResult( message, title, interactions, InteractionTypeFromResult( result ), result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow );
        }

        public static InteractionResult ShowResult( string message, string title, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow )
        {
            // OK is filled in as the only button choice.
            return ShowResult( message, title, PossibleInteractions.OK, result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow );
        }

        public static InteractionResult ShowResult( string message, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow )
        {
            // The title is derived from the result state before the chain continues.
            return ShowResult( message, GetTitleFromResult( result ), result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow );
        }





        /// <summary>
        /// The only ownerless overload that lets the caller pick the default interaction;
        /// everything else in this group reaches the full overload through here or through the
        /// detailed ownerless variant.
        /// </summary>
        public static InteractionResult ShowResult( string message, string title, PossibleInteractions interactions, InteractionType interactionType, DefaultInteraction defaultInteraction, IResult result, bool showSubIResults, int numberOfSubResultsToShow, bool showInnerExceptions, int numberOfInnerExceptionsToShow )
        {
            return ShowResult( null, message, title, interactions, interactionType, defaultInteraction, result, showSubIResults, numberOfSubResultsToShow, showInnerExceptions, numberOfInnerExceptionsToShow );
        }

        public static InteractionResult ShowResult( string message, string title, PossibleInteractions interactions, InteractionType interactionType, DefaultInteraction defaultInteraction, IResult result )
        {
            // Uses the same default detail settings as the owner-based short form: true, -1, false
            // and 1.
            return ShowResult( message, title, interactions, interactionType, defaultInteraction, result, true, -1, false, 1 );
        }

        public static InteractionResult ShowResult( string message, string title, PossibleInteractions interactions, InteractionType interactionType, IResult result )
        {
            // Interaction1 is supplied as the default interaction.
            return ShowResult( message, title, interactions, interactionType, DefaultInteraction.Interaction1, result );
        }

        public static InteractionResult ShowResult( string message, string title, PossibleInteractions interactions, IResult result )
        {
            // The interaction type is derived from the result state, so error and failure both
            // show as Error.
            return ShowResult( message, title, interactions, InteractionTypeFromResult( result ), result );
        }

        public static InteractionResult ShowResult( string message, string title, InteractionType interactionType, IResult result )
        {
            // OK becomes the only button choice while the caller's interaction type is kept.
            return ShowResult( message, title, PossibleInteractions.OK, interactionType, result );
        }

        /// <summary>
        /// A call with a string first argument and three arguments binds here rather than to the
        /// owner overload, because string is a more specific match than object; an owner reaches
        /// the owner-based variant only when it is not typed as string.
        /// </summary>
        public static InteractionResult ShowResult( string message, string title, IResult result )
        {
            return ShowResult( message, title, PossibleInteractions.OK, result );
        }

        public static InteractionResult ShowResult( string message, IResult result )
        {
            // A literal null first argument also binds to this overload, as a string, so
            // ShowResult(null, result) passes a null message instead of deriving one from the
            // result.
            return ShowResult( message, GetTitleFromResult( result ), result );
        }




        public static InteractionResult ShowResult( PossibleInteractions interactions, IResult result )
        {
            // Both the message and the title are derived from the result; only the buttons come
            // from the caller.
            return ShowResult( GetMessageFromResult( result ), GetTitleFromResult( result ), interactions, result );
        }

        public static InteractionResult ShowResult( IResult result )
        {
            // The simplest entry point: the message is derived here, and the title, OK button,
            // type and detail defaults are filled in further down the chain.
            return ShowResult( GetMessageFromResult( result ), result );
        }


        #endregion

        #region Private methods

        /// <summary>
        /// A state outside these four cases leaves the title as an empty string, and a null result
        /// throws when its State is read.
        /// </summary>
        private static string GetTitleFromResult( IResult result )
        {
            string title = "";
            switch ( result.State )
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
            }
            return title;
        }

        private static string GetMessageFromResult( IResult result )
        {
            // The top-level user info is preferred; when it is null or empty, the fallback
            // "Nieudana operacja: " plus FinishedOperationDescription is used regardless of the
            // state, so it applies even to a successful result.
            string message = result.GetTopLevelUserInfo();
            if ( string.IsNullOrEmpty( message ) )
                message = "Nieudana operacja: " + result.FinishedOperationDescription;
            return message;
        }

        private static InteractionType InteractionTypeFromResult( IResult result )
        {
            // Any state not listed below keeps InteractionType.None.
            InteractionType type = InteractionType.None;
            switch ( result.State )
            {
                case EResultStatus.success:
                    type = InteractionType.Information;
                    break;
                case EResultStatus.error:
                case EResultStatus.failure:
                    type = InteractionType.Error;
                    break;
                case EResultStatus.warning:
                    type = InteractionType.Warning;
                    break;
            }
            return type;
        }
        #endregion

        /// <summary>
        /// Specifies wether a ShowResult handler has been set.
        /// </summary>
        public static bool IsShowResultHandlerSet
        {
            get
            {
                // Reading this flag creates the session entry if it is missing.
                return SessionData.ShowResultHandler != null;
            }
        }

        /// <summary>
        /// Specifies wether a ShowMessage handler has been set.
        /// </summary>
        public static bool IsShowMessageHandlerSet
        {
            get
            {
                // Same side effect as the result flag: the session entry is created on first read.
                return SessionData.ShowMessageHandler != null;
            }
        }

        #region Handler registration

        /// <summary>
        /// Occurs when interaction with the user needed
        /// </summary>
        public static event UserInteractionMessageHandler ShowMessageHandler
        {
            // (ab)using the event syntax to withstand threading issues when using the delegate

            add { SessionData.ShowMessageHandler = value; }
            // Add overwrites any earlier handler and remove clears it whatever delegate is passed,
            // so += replaces instead of chaining, and -= with a different handler still removes
            // the one that is set.
            remove { SessionData.ShowMessageHandler = null; }
        }

        /// <summary>
        /// Occurs when interaction with the user needed
        /// </summary>
        public static event UserInteractionResultHandler ShowResultHandler
        {
            // (ab)using the event syntax to withstand threading issues when using the delegate

            add { SessionData.ShowResultHandler = value; }
            // Same overwrite and clear rules as the message handler, applied to the result handler
            // slot.
            remove { SessionData.ShowResultHandler = null; }
        }
        #endregion

        /// <summary>
        /// One instance per session, reached only through SessionData; both fields start as null,
        /// which the Show methods treat as no handler registered.
        /// </summary>
        private class CSessionData
        {
            public UserInteractionMessageHandler ShowMessageHandler;
            public UserInteractionResultHandler ShowResultHandler;
        }
    }
}
