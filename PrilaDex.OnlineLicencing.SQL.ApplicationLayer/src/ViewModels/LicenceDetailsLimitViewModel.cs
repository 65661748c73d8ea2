/*
 * One name-value limit line in the licence details; HasInfo is computed on every read and is true
 * only when Info is neither null nor empty.
 */
namespace PrilaDex.OnlineLicencing.SQL.ApplicationLayer.ViewModels {
    using DevExpress.Mvvm;
    using System;

    public class LicenceDetailsLimitViewModel : ViewModelBase {
        public bool HasInfo { get { return !String.IsNullOrEmpty(Info); } }

        public string Info { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }
    }
}
