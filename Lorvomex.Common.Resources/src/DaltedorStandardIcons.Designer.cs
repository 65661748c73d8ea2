namespace Lorvomex.Common.Resources
{
    public enum DaltedorStandardIcons
    {
        NoImage,
        Hollow,
        StandardIcon12, StandardIcon13, StandardIcon14, StandardIcon15, StandardIcon16, StandardIcon17, StandardIcon18,
        StandardIcon21, StandardIcon22,
        Directory, Contractors, Employees, Articles, 
        StandardIcon27, 
        Document, SaleDoc, StoreDoc, PurchaseDoc, Platnosci,
        Obce, Wlasne, Contractor, Article, Settings, Printer, Zlecenie, Key,
        Users, User, Address, StandardIcon48, 
        StandardIcon51, StandardIcon52, StandardIcon53, StandardIcon54, StandardIcon55, StandardIcon56, StandardIcon57, StandardIcon58,
        StandardIcon61, StandardIcon62, StandardIcon63, StandardIcon64, StandardIcon65, StandardIcon66, 
        Screen, RedLight, StandardIcon71, 
        Kind, Operations, Info, OperationsUp, OperationsDown, StandardIcon77,
        Modules, Search, FirmNew, FirmOpen, FirmDelete, FirmRestore, FirmBackup, FirmJoin, FirmUnlink,
        StandardIcon91, StandardIcon92, StandardIcon93, StandardIcon94, Telephone,
        Bank, StandardIcon97, Sum, Symphony, FK, fk, StandardIcon104, StandardIcon105, StandardIcon106,
        StandardIcon107, StandardIcon108, StandardIcon111, StandardIcon112, StandardIcon113, StandardIcon114, StandardIcon115, StandardIcon116,
        Arrow, Account, Employee, Revenue, Script, DocumentLink, ContractorLink, ArticleLink,
        Synchronize, Clock, StandardIcon131, Section, Store, Register, 
        StandardIcon135, StandardIcon136, Calculator, Options, AddSmall, DeleteSmall,
        Add_Obsolete, Delete_Obsolete, Edit_Obsolete, Save_Obsolete, Cancel_Obsolete,
        StandardIcon148, pdf, ZoomIn, ZoomOut, StandardIcon154, StandardIcon155, StandardIcon156, StandardIcon157, StandardIcon158,
        Exclamation, ByCategories, Alphabetical, StandardIcon162, StandardIcon163, StandardIcon164, StandardIcon165, StandardIcon166,
        Cmn = 1000, CmnBooks, CmnUsers, CmnUsersPerms, New, Delete, Add, AddMany, Remove, Edit, Save, Cancel, Close,
        Use, Details, Firm, FirmList, Slowniki, FirmClose, LogIn, DisclosureData, Wizard, NoIcon, Approve,
        Filter, Columns, Help, Refresh, Licences, SendFirmToSAGE, ActivateLicence, HardKey, All, None, Invert,
        ZmienAkt, ZmienAktX, NadajPoz, DelegateDictPerms, ZgloszenieProblemu, CmnLoggedOnUsers, Historia, Informacje, Podrecznik,
        ModulesVesions, ModulesSelected, CopyToClipboard, Copy16, CopyIcon, Copy32, ArrowDown, ArrowUp, ImportData, ExportData, Clear, AnonymisationList, AnonymizeData, SeparateDatabases,
        Success, Error, WhiteListOverdate, GenerateDbIndexes, RebuildDbIndexes, ForceRebuildDbIndexes, UpdateStatisticsDb, CloudConnect, UserPermChange
        , Group16 , ConnectorIcon, Certificate
    }
}
