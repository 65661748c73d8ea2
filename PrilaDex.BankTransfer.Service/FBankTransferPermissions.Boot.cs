/*
 * Declares the bank transfer module's operation identifiers as compile-time string constants in
 * braced GUID form, inside the partial Operations class. The other part of this class, in
 * FBankTransferPermissions.cs, adds Guid fields parsed from these strings.
 */
namespace PrilaDex.BankTransfer.Service
{
    /// <summary>
    /// The operations of the bank transfer module that PrilaDex.Payroll.Application's CreateCompany grants to the first administrator (the
    /// module right always, the others with the demo data): their GUIDs, declared once, here.
    /// </summary>
    public static partial class FBankTransferPermissions
    {
        public static partial class Operations
        {
            /// <summary>
            /// Each value must stay text that the Guid constructor accepts, because a static field
            /// parses one of them when the type initializes, and a malformed value would throw
            /// there. Being const, the strings are copied into the assemblies that use them, so a
            /// changed value reaches those assemblies only after they are recompiled.
            /// </summary>
            public const string ModuleRightShortcut = "{A4F9FD54-63A4-4949-876F-199637A00805}";
            public const string AcceptTransferRightShortcut = "{14C08D70-761C-4F68-9CD8-6ED6FE411898}";
            public const string CancelTransferRightShortcut = "{D8B41043-6A01-43B0-B31F-83A8975F3F3D}";
            public const string AccessToTransfersRightShortcut = "{C16D981A-5F3B-4C39-8874-1533A86DE2D6}";
            public const string AccessToStatementsAndOpersRightShortcut = "{67CCA95F-AF4F-4ED0-8C65-B75C3C450F3B}";
            public const string EditTransferRightShortcut = "{1B107BED-E6BA-4436-9A12-64DDE24F6F8B}";
            /// <summary>
            /// EditBankSystemsRightGuid is parsed from this string, so the string and that Guid
            /// always name the same operation.
            /// </summary>
            public const string EditBankSystemsRightShortcut = "{4F68830F-7401-41C0-9C0C-471F5963A667}";
            public const string ImportTransferRightShortcut = "{FBD69D36-F3A5-4E7E-AB99-C0510AD2CE88}";
            public const string LinkingTransfersRightShortcut = "{F9919CFA-90DB-403A-84DF-E6E1A1252327}";
            public const string ImportOpersAndStatementsRightShortcut = "{2FB2C046-5570-4E5A-80FB-4C928EC6E289}";
            public const string RemoveOperationOrStatementRightShortcut = "{9E863FFE-B91A-4165-8AB0-6385763E7FFE}";
            public const string RemoveTransferRightShortcut = "{C462346E-B993-4446-BF1D-A1DC7A37F0E9}";
            public const string SendTransferRightShortcut = "{76DB6752-1691-4C23-B01C-3701A47E1D42}";
            public const string OrderTransferRightShortcut = "{2D72E340-CD24-409B-8154-21C84652AB47}";
        }
    }
}
