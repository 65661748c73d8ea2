using System;
using System.ComponentModel;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    /// <summary>
    /// Reprezentuje tag, który może być przypisany do faktury
    /// 
    /// </summary>
    [Description("Reprezentuje tag, który może być przypisany do faktury")]
    public class Tag {
        /// <summary>
        /// Id taga
        /// 
        /// </summary>
        [Description("Id taga")]
        public Guid? Id { get; set; }
            
        /// <summary>
        /// Nazwa taga
        /// 
        /// </summary>
        [Description("Nazwa taga")]
        public string Name { get; set; }
            
        /// <summary>
        /// Czy tag jest aktywny
        /// 
        /// </summary>
        [Description("Czy tag jest aktywny")]
        public bool? IsActive { get; set; }
    }
    
}
