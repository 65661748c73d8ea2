/*
 * Reports the outcome of authorizing a certificate for one company: a Success flag, an
 * ErrorMessage string and any resulting KSeF token credentials.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Lorvomex.GraphQL.ClientApi
{
    public class AuthorizeCertificateInCompanyResult 
    {
        public Guid? CompanyId { get; set; }
            
        public bool? Success { get; set; }
            
        public string ErrorMessage { get; set; }
            
        public ICollection<KSeFTokenCredential> Credentials { get; set; }
    }
}
