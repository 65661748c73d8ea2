/*
 * Application folder set built from application and product line info, which are also kept in
 * private fields. The null checks run only after the base constructor has received both arguments.
 */
using PrilaDex.App.Interfaces;
using PrilaDex.Common.Application;
using System;

namespace PrilaDex.Payroll.Application
{
    public class KDApplicationFolders : ApplicationFolders
    {
        private IApplicationInfo applicationInfo;
        private IProductLineInfo productLineInfo;

        public KDApplicationFolders(IApplicationInfo applicationInfo, IProductLineInfo productLineInfo) : base(applicationInfo, productLineInfo)
        {
            if (applicationInfo == null) throw new ArgumentNullException("applicationInfo");
            if (productLineInfo == null) throw new ArgumentNullException("productLineInfo");
            this.applicationInfo = applicationInfo;
            this.productLineInfo = productLineInfo;
        }


    }
}
