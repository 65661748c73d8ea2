/*
 * Static registry that builds the status bar and the group store once, collects navigation groups
 * and their elements, and hands the permitted groups to the current navigation manager. Initialize
 * must have succeeded before groups or elements are registered; FinishInitialization and
 * SetNavigationPoint call it themselves and also need a manager registered first. Errors, thrown
 * exceptions included, are returned inside the IResult rather than propagated.
 */
using System;
using System.Collections.Generic;
using Lorvomex.Common.Defs;
using PrilaDex.Tools;

namespace PrilaDex.UI
{
    ///<summary>Klasa opisuj¹ca wszystkie elementy interfejsu graficznego w oparciu o informacje przekazane
    ///przez warstwê biznesow¹</summary>
    public static class UIManager
    {
        ///<summary>Pasek stanu aplikacji</summary>
        static PrilaDex.UI.Controls.StatusBarControl _status;

        ///<summary>Plik pomocy command.chm dla bie¿¹cego projektu</summary>
        static string _helpFile;
        ///<summary>Kod kodullu dla bie¿¹cego projektu</summary>
        static string _helpModuleCode;

        /// <summary>
        /// Set while Initialize runs, so a nested call during the notifier registrations skips
        /// setup instead of building the store again.
        /// </summary>
        static bool _initializing; 
        /// <summary>
        /// Also serves as the lock object for Initialize; becomes true only after both notifier
        /// registrations succeed.
        /// </summary>
        static BoolLock _initialized = new BoolLock(false);
        /// <summary>
        /// Keyed by group Identifier; created in Initialize, so it is null until then.
        /// </summary>
        static Dictionary<Guid, INavigationGroup> _groups;
        static INavigationManager _manager;


        ///<summary>Zwraca <see cref="PrilaDex.UI.Controls.StatusBarControl"/> przypisany do aplikacji</summary>
        public static PrilaDex.UI.Controls.StatusBarControl ApplicationStatusBar { get { return _status; } }

        ///<summary>Ustawienie i pobranie informacji o pliku pomocy command.chm dla bie¿¹cego projektu</summary>
        public static string HelpFile { get { return UIManager._helpFile; } set { UIManager._helpFile = value; } }
        ///<summary>Ustawienie i pobranie informacji o kodzie kodullu dla bie¿¹cego projektu</summary>
        public static string HelpModuleCode { get { return UIManager._helpModuleCode; } set { UIManager._helpModuleCode = value; } }

        ///<summary>Inicjalizuje <see cref="PrilaDex.UI.UIManager"/></summary>
        public static IResult Initialize()
        {
            CResult result=new CResult("UIManager.Initialize");
            try
            {
                lock (_initialized)
                {
                    // A call after success, or a nested call during setup, skips the body and
                    // returns a result with nothing added.
                    if (!_initializing && !_initialized)
                    {
                        try
                        {
                            _initializing=true;
                            _groups=new Dictionary<Guid,INavigationGroup>();
                            _status = new PrilaDex.UI.Controls.StatusBarControl();
                            // A failed registration returns early with _initialized still false,
                            // so a later call repeats the whole setup, replacing the store and the
                            // status bar.
                            if (result.Add(ApplicationStarter.RegisterStatusSetNotifier(_status.SetStats)).Error)
                                return result;

                            if (result.Add(ApplicationStarter.RegisterSpaceNotifier(_status.RegisterPanel)).Error)
                                return result;

                            _initialized.State = true;
                        }
                        finally
                        {
                            // Cleared on every exit, early returns and exceptions included, so a
                            // failed attempt does not block later ones.
                            _initializing = false;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        ///<summary>Rejestruje bie¿¹cy <see cref="NavigationManager"/> bie¿¹cej <see cref="PrilaDex.GUI.WorkspaceSpace"/></summary>
        ///<remarks>Ka¿dy Space powinien rejestrowaæ swój <see cref="NavigationManager"/></remarks>
        public static void RegisterCurrentNavigationManager(INavigationManager manager)
        {
            // Replaces any earlier manager; the last one registered receives the groups.
            _manager = manager;
        }

        ///<summary>Metoda zamykaj¹ca rejestracje nawigacji w UIManagerze</summary>
        public static IResult FinishInitialization()
        {
            var result = new CResult("UIManager.FinishInitialization");
            try
            {
                if (result.Add(Initialize()).Error)
                    return result;

                if (_manager == null)
                    throw new ServiceNotInitializedException("UIManager - no navigation manager");

                // The navigation is cleared and rebuilt from all stored groups each time this
                // runs.
                _manager.ClearNavigation();
                // A group with no Functionality is added directly, otherwise only when that
                // permission is granted; the first group whose add fails ends the loop, leaving
                // later groups out.
                foreach (INavigationGroup group in _groups.Values)
                {
                    //Check functionality
                    if (group.Functionality==null || SecurityManager.HasFunctionalityPermission((Guid)group.Functionality))
                    {
                        // Each group is finished before it is handed to the manager.
                        group.FinishInitialization();
                        if (result.Add(_manager.AddNavigationGroup(group)).Error)
                            return result;
                    }
                }
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        ///<summary>Ustawia okno w którym bêdzie wykonywany przepis na okno wyszukiwania elementu identyfikowanego przez identyfikator <paramref name="navigationElementIdentifier"/></summary>
        public static IResult SetNavigationPoint(Guid navigationGroupIdentifier, Guid navigationElementIdentifier, string navigationLabelExtension, List<IListedDetailedElementFeatureGroupValue> filters)
        {
            CResult result=new CResult("NavigationPanel.SetNavigationPoint");
            try
            {
                if (result.Add(Initialize()).Error)
                    return result;

                if (_manager == null)
                    throw new ServiceNotInitializedException("UIManager - no navigation manager");
                if (result.Add(_manager.SetNavigationPoint(navigationGroupIdentifier, navigationElementIdentifier, navigationLabelExtension, filters)).Error)
                    return result;
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        ///<summary>Zarejestrowanie grupy nawigacyjnej</summary>
        public static IResult RegisterNavigationGroup(INavigationGroup group)
        {
            CResult result = new CResult("UIManager.RegisterNavigationElement");
            try
            {
                if (!_initialized)
                    throw new ServiceNotInitializedException("UIManager");
                // A group whose Identifier is already stored is ignored, keeping the first
                // registration.
                if(!_groups.ContainsKey(group.Identifier))
                    _groups.Add(group.Identifier, group);
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }

        ///<summary>Zarejestrowanie elementu (okna) mo¿liwego do otwarcia poprzez nawigacje</summary>
        public static IResult RegisterNavigationElement(INavigationElement element)
        {
            CResult result = new CResult("UIManager.RegisterNavigationElement");
            try
            {
                if (!_initialized)
                    throw new ServiceNotInitializedException("UIManager");
                // An element whose ParentIdentifier matches no stored group is dropped without an
                // error, so groups must be registered before their elements.
                if (_groups.ContainsKey(element.ParentIdentifier))
                    _groups[element.ParentIdentifier].AddElement(element);
            }
            catch (Exception exc)
            {
                result.Add(exc);
            }
            return result;
        }
    }
}
