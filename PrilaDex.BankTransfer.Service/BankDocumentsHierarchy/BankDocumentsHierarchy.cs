using System;
using PrilaDex.DocumentsSystem.Definitions;

namespace PrilaDex.BankTransfer.Service.BankDocumentsHierarchy
{
    /// <summary>
    /// The bank documents in the documents hierarchy of the documents system: the document types (bank documents;
    /// transfers with their plain, tax office, social insurance, currency and SEPA kinds; statements; operations), the
    /// transfers' statuses and the dimensions of the bank documents. The GUIDs are fixed here (the checkout gives none).
    /// Each type is defined in the documents system (with the right that gives access to its documents) when first
    /// named. Inside PrilaDex.BankTransfer.Service the name BankDocumentsHierarchy is this namespace: the class is
    /// BankDocumentsHierarchy.BankDocumentsHierarchy there.
    /// </summary>
    public static class BankDocumentsHierarchy
    {
        public static class Types
        {
            public static class Bank
            {
                public static readonly Guid Guid = new Guid("{2A6F0D8E-4B13-4C79-9E52-D07B3A1C8F64}");
                public static readonly DocumentTypeDefinition Definition = new DocumentTypeDefinition(Guid, "Dokumenty bankowe", null,
                    new Guid(FBankTransferPermissions.Operations.ModuleRightShortcut));

                public static class BankTransfer
                {
                    public static readonly Guid Guid = new Guid("{C5E81B37-0F42-4D96-A3B8-6E29D4F17A05}");
                    public static readonly DocumentTypeDefinition Definition = new DocumentTypeDefinition(Guid, "Przelew", Bank.Definition,
                        new Guid(FBankTransferPermissions.Operations.AccessToTransfersRightShortcut));

                    public static class BankTransferPlain
                    {
                        public static readonly Guid Guid = new Guid("{8D3B47A1-6E25-4F0C-B971-2C5A8E0D4F36}");
                        public static readonly DocumentTypeDefinition Definition = new DocumentTypeDefinition(Guid, "Przelew zwykły", BankTransfer.Definition, Guid.Empty);
                    }

                    public static class BankTransferUS
                    {
                        public static readonly Guid Guid = new Guid("{F14C9E62-3A87-4B50-8D1E-75B0C2A9E3D8}");
                        public static readonly DocumentTypeDefinition Definition = new DocumentTypeDefinition(Guid, "Przelew do urzędu skarbowego", BankTransfer.Definition, Guid.Empty);
                    }

                    public static class BankTransferZUS
                    {
                        public static readonly Guid Guid = new Guid("{6B90E3D5-1C74-4A2F-9E68-B3D41F05C7A2}");
                        public static readonly DocumentTypeDefinition Definition = new DocumentTypeDefinition(Guid, "Przelew do ZUS", BankTransfer.Definition, Guid.Empty);
                    }

                    public static class BankTransferCurrency
                    {
                        public static readonly Guid Guid = new Guid("{3E07A9C4-8B61-4D2E-A5F3-90C6E18B2D47}");
                        public static readonly DocumentTypeDefinition Definition = new DocumentTypeDefinition(Guid, "Przelew walutowy", BankTransfer.Definition, Guid.Empty);
                    }

                    public static class BankTransferSepa
                    {
                        public static readonly Guid Guid = new Guid("{A9D25F80-7E3B-4C16-B04A-D8E71C39F562}");
                        public static readonly DocumentTypeDefinition Definition = new DocumentTypeDefinition(Guid, "Przelew SEPA", BankTransfer.Definition, Guid.Empty);
                    }
                }

                public static class Statement
                {
                    public static readonly Guid Guid = new Guid("{D7C36E19-2F58-4B0A-8E94-1A6B5D03C7F2}");
                    public static readonly DocumentTypeDefinition Definition = new DocumentTypeDefinition(Guid, "Wyciąg bankowy", Bank.Definition,
                        new Guid(FBankTransferPermissions.Operations.AccessToStatementsAndOpersRightShortcut));
                }

                public static class Operation
                {
                    public static readonly Guid Guid = new Guid("{0F4B8D63-9A21-4E7C-B5D0-C83E6A17F29B}");
                    public static readonly DocumentTypeDefinition Definition = new DocumentTypeDefinition(Guid, "Operacja bankowa", Bank.Definition,
                        new Guid(FBankTransferPermissions.Operations.AccessToStatementsAndOpersRightShortcut));
                }
            }

            /// <summary>
            /// The defined type of the identifier among the bank document types; null for another identifier.
            /// </summary>
            public static DocumentTypeDefinition GetDefinition(Guid typeId)
            {
                foreach (DocumentTypeDefinition definition in new[]
                {
                    Bank.Definition, Bank.BankTransfer.Definition, Bank.BankTransfer.BankTransferPlain.Definition,
                    Bank.BankTransfer.BankTransferUS.Definition, Bank.BankTransfer.BankTransferZUS.Definition,
                    Bank.BankTransfer.BankTransferCurrency.Definition, Bank.BankTransfer.BankTransferSepa.Definition,
                    Bank.Statement.Definition, Bank.Operation.Definition
                })
                    if (definition.Id == typeId)
                        return definition;
                return null;
            }
        }

        public static class Dictionaries
        {
            /// <summary>
            /// Statuses of the transfers (besides the documents system's own, e.g. sent).
            /// </summary>
            public static class Statuses
            {
                public static class Elements
                {
                    /// <summary>Waiting for acceptance (when transfers need acceptance).</summary>
                    public static class ForAcceptance
                    {
                        public static readonly Guid Guid = new Guid("{5C2E9A71-B84D-4F36-A0C5-E17D3B68F924}");
                    }

                    /// <summary>Acceptance refused.</summary>
                    public static class NotAccepted
                    {
                        public static readonly Guid Guid = new Guid("{E8B04D26-5F93-4A1C-8B7E-3D62C9A0F517}");
                    }

                    /// <summary>Ready to be sent to the bank.</summary>
                    public static class ToSend
                    {
                        public static readonly Guid Guid = new Guid("{1D7A63F8-C250-4E9B-96D4-A8F35B2E0C71}");
                    }

                    /// <summary>Rejected by the bank.</summary>
                    public static class BankRejected
                    {
                        public static readonly Guid Guid = new Guid("{B36F1E94-7D08-4C25-AE61-5F9C0D43B28A}");
                    }

                    /// <summary>Executed by the bank.</summary>
                    public static class Executed
                    {
                        public static readonly Guid Guid = new Guid("{4A91C5D3-E627-4B80-9F1A-06D8B73E5C92}");
                    }
                }
            }
        }

        public static class Dimensions
        {
            /// <summary>The company's (client's) account of a transfer.</summary>
            public static class ClientAccount
            {
                public static readonly Guid Guid = new Guid("{97E3B05C-2A6D-4F81-B4C9-D15E8A27F630}");
            }

            /// <summary>The account number of a statement.</summary>
            public static class StatementAccountNumber
            {
                public static readonly Guid Guid = new Guid("{C0D64A2F-8E17-4B39-A5E0-7B92F1D36C85}");
            }
        }
    }
}
