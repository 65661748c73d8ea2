/*
 * Backs a dialog that sends a chosen set of users to the permissions repository for one target
 * user, either adding missing entries or replacing all. The constructor loads the target by login
 * and lists every non-hidden user except the target. The view sets LookupEdit, and
 * OnEditValueChanged copies its selection into SourceUserList, whose change events re-run the
 * CanModyfiUser check. Submit passes the selected ids, the target id and the logged-in user's id
 * to AddMissing or ReplaceAll, raises RefreshEditorsEvent, refreshes operations and closes through
 * CloseWindowEvent with the result.
 */
using DevExpress.Xpf.Grid.LookUp;
using Prism.Commands;
using Prism.Mvvm;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Services;
using Lorvomex.Common.Users;
using PrilaDex.Users.Interfaces.Repositories;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using PrilaDex.App.Interfaces;

namespace PrilaDex.Users.ApplicationLayer.ViewModels
{
    public class ModifyUserPermissionsViewModel : BindableBase
    {
        private Visibility _showAdditionalHint;

        private bool _shouldAdd;
        private bool _canModyfiUser;
        private readonly bool _isModyfingUserAdminRole;
        /// <summary>
        /// Stays null until a submit, so closing without submitting reports null through
        /// CloseWindowEvent.
        /// </summary>
        private bool? _updateResult;
        private readonly IPermissionsRepository _permissionsRepo;


        public event EventHandler RefreshEditorsEvent;

        public event EventHandler<bool?> CloseWindowEvent;

        public Visibility ShowAdditionalHint
        {
            get => _showAdditionalHint;
            set => SetProperty(ref _showAdditionalHint, value);
        }

        public bool ShouldAdd
        {
            get => _shouldAdd;
            set
            {
                _shouldAdd = value;
                // Assigning through the CanModyfiUser setter only triggers its re-evaluation,
                // because the setter never reads the value it is given.
                CanModyfiUser = _canModyfiUser;
            }
        }


        public bool CanModyfiUser
        {
            get => _canModyfiUser;
            set
            {
                // Submitting is blocked when the target is an admin in replace mode, when no
                // editor is set, or when its selection count is zero. For example, an admin target
                // with ShouldAdd false gives false, while a non-admin target with two selected
                // users gives true.
                if ((_isModyfingUserAdminRole && !_shouldAdd) || LookupEdit?.SelectedItems?.Count == 0 || LookupEdit == null)
                {
                    SetProperty(ref _canModyfiUser, false);
                    // The hint appears only in the admin-in-replace-mode case, and an empty
                    // selection disables submitting without it.
                    if (_isModyfingUserAdminRole && !_shouldAdd)
                        ShowAdditionalHint = Visibility.Visible;
                    else
                        ShowAdditionalHint = Visibility.Collapsed;
                }
                else
                {
                    SetProperty(ref _canModyfiUser, true);
                    ShowAdditionalHint = Visibility.Collapsed;
                }
            }
        }

        public string UserName { get; }

        public int ModyinfgUserId { get; private set; }

        public int CurrentLoggedUserId { get; }
    
        /// <summary>
        /// Set by the view, and OnEditValueChanged reads SelectedItems from it without a null
        /// check.
        /// </summary>
        public LookUpEdit LookupEdit { get; set; }

        public ObservableCollection<UserPermissionChangeDto> DisplayUserList { get; }

        public ObservableCollection<UserPermissionChangeDto> SourceUserList { get; }
  
        
        public DelegateCommand SubmitCommand { get; private set; }

        public DelegateCommand CloseCommand { get; private set; }

        public ModifyUserPermissionsViewModel(IUsersRepository userRepo, ILoginService loginService, IPermissionsManager permissionManager, IPermissionsRepository permissionsRepo, string login)
        {
            SourceUserList = new ObservableCollection<UserPermissionChangeDto>();
            SourceUserList.CollectionChanged += OnSourceUserListChanged;
            _permissionsRepo = permissionsRepo;
            CurrentLoggedUserId = loginService.CurrentUser.Id;
            // At this point _isModyfingUserAdminRole is still false and LookupEdit is null, so
            // this first pass sets CanModyfiUser to false with the hint collapsed.
            ShouldAdd = true;
            var modyfingUser = userRepo.GetUser(login);

            UserName = login + " " + modyfingUser.FirstName + " " + modyfingUser.Surname;
            ModyinfgUserId = modyfingUser.Id;
            _isModyfingUserAdminRole = permissionManager.IsAdminUser(modyfingUser);

            // ShouldAdd was set to true above, so this always yields Collapsed.
            ShowAdditionalHint = _isModyfingUserAdminRole && !ShouldAdd
                ? Visibility.Visible
                : Visibility.Collapsed;

            DisplayUserList = new ObservableCollection<UserPermissionChangeDto>(
                userRepo.GetAllNotHidddenUsers().Select(x => new UserPermissionChangeDto(x.Login, x.FirstName, x.Surname, x.Id, permissionManager.IsAdminUser(x))));

            // The target user is dropped so it cannot be picked as one of its own sources.
            DisplayUserList.RemoveWhere(x => x.GetId() == ModyinfgUserId);

            SubmitCommand = new DelegateCommand(OnSubmit);
            CloseCommand = new DelegateCommand(CloseWindow);
        }

        public bool Add()
        {
            return _permissionsRepo.AddMissing(SourceUserList.Select(x => x.GetId()), ModyinfgUserId,
                CurrentLoggedUserId);
        }

        public bool Replace()
        {
            return _permissionsRepo.ReplaceAll(SourceUserList.Select(x => x.GetId()), ModyinfgUserId,
                CurrentLoggedUserId);
        }

   

        public void OnEditValueChanged()
        {
            // The list is rebuilt from the editor's whole selection. Each Clear and Add raises
            // CollectionChanged, so CanModyfiUser is re-checked after every step.
            SourceUserList.Clear();
            foreach (UserPermissionChangeDto item in LookupEdit.SelectedItems)
                SourceUserList.Add(item);
        }

        private void OnSubmit()
        {
            if (_shouldAdd)
            {
                _updateResult = Add();
            }
            else
            {

                _updateResult = Replace();
            }

            RefreshEditorsEvent?.Invoke(this, EventArgs.Empty);
            FEKOperations.RefreshOperations(true);
            CloseWindow();
        }
        
        private void CloseWindow()
        {
            // Carries the repository result, or null when nothing was submitted, to whoever closes
            // the window.
            CloseWindowEvent?.Invoke(this, _updateResult);
        }

        private void OnSourceUserListChanged(object sender,
            System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // This self-assignment exists only to make the setter recompute the flag and the hint.
            CanModyfiUser = CanModyfiUser;
        }
    }

    /// <summary>
    /// A row for the lookup grid. Typ holds "admin" or "standardowy" based on the isAdmin flag, and
    /// Id can only be read through GetId.
    /// </summary>
    public class UserPermissionChangeDto
    {
        public string Login { get; set; }

        public string Imię { get; set; }

        public string Nazwisko { get; set; }

        public string Typ { get; set; }

        private int Id { get; set; }


        public UserPermissionChangeDto(string login, string imię, string nazwisko, int id, bool isAdmin)
        {
            Login = login;
            Imię = imię;
            Nazwisko = nazwisko;
            Id = id;
            Typ = isAdmin ? "admin" : "standardowy";
        }

        public int GetId()
        {
            return Id;
        }
    }
}
