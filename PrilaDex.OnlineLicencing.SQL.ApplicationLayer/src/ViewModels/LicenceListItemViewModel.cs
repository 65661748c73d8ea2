/*
 * Row of the licence list built by LicenceListViewModel: display fields copied from a Licence,
 * plus the Licence itself so a selected row can pass it to the shared synchronisation object.
 */
namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels {
    using DevExpress.Mvvm;
    using Interfaces.Entities;
    using System;

    public class LicenceListItemViewModel : ViewModelBase {
        public string Number { get; set; }
        public virtual bool Activated { get; set; }

        public virtual bool IsUsed { get; set; }

        public DateTime ValidTo { get; set; }

		public string Kind { get; set; }

        public string Type { get; set; }

        public Licence Licence { get; set; }
		}
}
