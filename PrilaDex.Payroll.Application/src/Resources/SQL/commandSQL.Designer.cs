namespace PrilaDex.Payroll.Application.Resources.SQL {
    using System;
    
    
    /// <summary>
    ///   The SQL the company list services (KDCompanyListService, CompanyInfoService) and CreateCompany run
    ///   (commandSQL.resx).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class commandSQL {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal commandSQL() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PrilaDex.Payroll.Application.Resources.SQL.commandSQL", typeof(commandSQL).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string GetKIPCompanyInfo {
            get {
                return ResourceManager.GetString("GetKIPCompanyInfo", resourceCulture);
            }
        }
        
        public static string ReadCompany_info_for_cdb {
            get {
                return ResourceManager.GetString("ReadCompany_info_for_cdb", resourceCulture);
            }
        }
        
        public static string ReadCompany_banks_for_cdb {
            get {
                return ResourceManager.GetString("ReadCompany_banks_for_cdb", resourceCulture);
            }
        }
    }
}
