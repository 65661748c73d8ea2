/*
 * Declares the KSeF settings contract. It lists departments and document types with their
 * auto-send modes, reads and saves the global mode with its recipient mask, saves the
 * per-department and per-document-type settings, and converts the recipient mask between an int
 * and four flags.
 */
using System;
using System.Collections.Generic;
using PrilaDex.Handel.KSeFSettings.Models;
using PrilaDex.HandelBusinessLayer.Enums;
using PrilaDex.Handel.BusinessLayer.Entities;
using Department = PrilaDex.Handel.KSeFSettings.Models.Department;
using DocumentType = PrilaDex.Handel.KSeFSettings.Models.DocumentType;

namespace PrilaDex.Handel.KSeFSettings.Interfaces
{
    public interface IKsefSettingsService
    {
        List<Department> GetDepartments();

        List<DocumentType> GetDocumentTypes();

        /// <summary>
        /// Item1 is the auto-send mode, and Item2 is the recipient bit mask.
        /// </summary>
        Tuple<KsefAutoSendEnum, int> GetKSeFGlobalAutoSend();

        void SaveDepartmentsKsefSettings(List<DepartmentKsefSetting> departmentsKsefSettings);

        void SaveDocumentTypesKsefSettings(List<DocumentTypeKsefSetting> documentTypesKsefSettings);

        void SaveKSeFGlobalAutoSend(KsefAutoSendEnum globalAutoSend, int sendInvoicesTo);

        int SendInvoicesTo_MapBoolsToInt(bool sendInvoicesToCompanies, bool sendInvoicesToNaturalPersons, bool sendInvoicesToPersonsCompanies, bool sendInvoicesToUnregisteredContractors);

        void SendInvoicesTo_MapIntToBools(int sendInvoicesTo, ref bool sendInvoicesToCompanies, ref bool sendInvoicesToNaturalPersons, ref bool sendInvoicesToPersonsCompanies, ref bool sendInvoicesToUnregisteredContractors);

        int SendInvoicesToAll();
    }
}
