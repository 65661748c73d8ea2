/*
 * Runs the second wizard page. RetrieveDataAsyncCommand checks that the machine is in a domain
 * and, if every status so far succeeded, fetches domain users and keeps their logins.
 * SynchronizeSidAsyncCommand then sends those logins to the adapter to fill in SIDs. Each step
 * appends ProcessItemStatus entries to the summary received from the welcome page and wraps its
 * work in IsPending, which CanGoBack and CanFinish read. Going back clears the logins and statuses
 * so that retrieval starts fresh.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using PrilaDex.Users.ApplicationLayer.DTO;
using PrilaDex.Users.Interfaces.DTO;
using PrilaDex.Users.Interfaces.Repositories;
using PrilaDex.Users.Interfaces.Services;
using Lorvomex.Common.Users;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Principal;
using System.Threading.Tasks;

namespace PrilaDex.Users.ApplicationLayer.ViewModels
{
    public class SidManagerPageViewModel : SidSynchronizationWizardViewModelBase, ISupportWizardFinishCommand, ISupportWizardBackCommand
    {
        private readonly ISidManagerAdapter sidManagerAdapter;

        /// <summary>
        /// Filled by GetDomainUsersAsync, sent to the adapter by SynchronizeSidWithDatabaseAsync,
        /// and emptied by OnGoBack.
        /// </summary>
        private readonly List<string> loginNames;

        protected SidManagerPageViewModel(ISidManagerAdapter sidManagerAdapter)
        {
            ShowBack = AllowBack = true;
            // Only Back is shown at first, while Next, Finish and Cancel are hidden and disabled.
            ShowNext = AllowNext = ShowFinish = AllowFinish = ShowCancel = AllowCancel = false;
            RetrieveDataAsyncCommand = new AsyncCommand(RetrieveDataFromDomainAndDatabaseAsync);
            SynchronizeSidAsyncCommand = new AsyncCommand(SynchronizeSidWithDatabaseAsync);

            this.sidManagerAdapter = sidManagerAdapter;
            this.loginNames = new List<string>();
        }

        public AsyncCommand RetrieveDataAsyncCommand { get; }

        public AsyncCommand SynchronizeSidAsyncCommand { get; }

        /// <summary>
        /// Back is blocked while a step runs and after a successful synchronization.
        /// </summary>
        public bool CanGoBack => !ProcessSummary.IsPending && !ProcessSummary.Done;


        public bool CanFinish => !ProcessSummary.IsPending;


        public void OnGoBack(CancelEventArgs e)
        {
            this.loginNames.Clear();
            this.ProcessSummary.CanSynchronizeSid = false;
            this.ProcessSummary.ProcessItemsStatus.Clear();
        }

        public void OnFinish(CancelEventArgs e)
        {
        }

        private async Task RetrieveDataFromDomainAndDatabaseAsync()
        {
            ProcessSummary.IsPending = true;
            await ValidateDomainConnectivityAsync();
            ProcessSummary.IsPending = false;
        }

        private async Task ValidateDomainConnectivityAsync()
        {
            this.ProcessSummary.OperationInProgressMessage = Resources.ValidatingDomainConnectionMessage;
            var (isSuccess, isPartOfDomain, domain, machineName, errorMessage) =
                await this.sidManagerAdapter.GetComputerDomainAsync();

            // A null isPartOfDomain counts as not being in a domain and records the adapter's
            // error message.
            if (isPartOfDomain != null && (bool)isPartOfDomain)
                ProcessSummary.ProcessItemsStatus.Add(new ProcessItemStatus()
                {
                    IsSuccessful = true,
                    Message = String.Format(Resources.MachineInDomainInfoMessage, machineName, domain)
                });
            else
                ProcessSummary.ProcessItemsStatus.Add(new ProcessItemStatus()
                {
                    IsSuccessful = false,
                    Message = errorMessage
                });

            // All checks every status in the list, including any left from an earlier run, so a
            // failure still listed stops the user query.
            if (ProcessSummary.ProcessItemsStatus.All(x => x.IsSuccessful))
                await GetDomainUsersAsync();
        }

        private async Task GetDomainUsersAsync()
        {
            ProcessSummary.OperationInProgressMessage = Resources.RetrievingUsersFromDatabaseMessage;
            var (isSuccess, users, errorMessage) = await sidManagerAdapter.GetDomainUsersAsync();

            if (isSuccess)
            {
                // The message reports the total, the number with the default SID and the number
                // without it. For example, 5 users with 2 defaults gives 5, 2 and 3.
                if (users.Any())
                    ProcessSummary.ProcessItemsStatus.Add(new ProcessItemStatus()
                    {
                        IsSuccessful = true,
                        Message = String.Format(Resources.UsersRetrievedFromDatabaseMessage, users.Count, users.Count(u => u.HasDefaultSid()), users.Count(u => !u.HasDefaultSid()))
                    });
                else
                    ProcessSummary.ProcessItemsStatus.Add(new ProcessItemStatus()
                    {
                        IsSuccessful = true,
                        Message = Resources.UsersNotFoundMessage
                    });
            }
            else
                ProcessSummary.ProcessItemsStatus.Add(new ProcessItemStatus()
                {
                    IsSuccessful = false,
                    Message = errorMessage
                });

            // Checked apart from isSuccess, so logins are kept whenever users come back. Within
            // this class, only this line enables synchronization.
            if (users != null && users.Any())
            {
                this.loginNames.AddRange(users.Select(u => u.Login));
                ProcessSummary.CanSynchronizeSid = true;
            }
        }

        private async Task SynchronizeSidWithDatabaseAsync()
        {
            ProcessSummary.IsPending = true;
            ProcessSummary.OperationInProgressMessage = Resources.UpdatingSidIdentifiers;
            var (isSuccess, update, message) = await sidManagerAdapter.PopulateSidForDomainUsersAsync(this.loginNames);
            if (!isSuccess)
            {
                ProcessSummary.ProcessItemsStatus.Add(new ProcessItemStatus()
                {
                    IsSuccessful = false,
                    Message = message
                });
            }
            else
            {
                // On success, each per-login result becomes its own status line.
                foreach (var (isUpdateSuccessful, updateMessage) in update)
                {
                    ProcessSummary.ProcessItemsStatus.Add(new ProcessItemStatus()
                    {
                        IsSuccessful = isUpdateSuccessful,
                        Message = updateMessage
                    });
                }
            }

            // Done follows the overall result. Once it is true, CanGoBack is false and only Finish
            // remains.
            ProcessSummary.Done = isSuccess;
            ProcessSummary.IsPending = false;
        }
    }
}
