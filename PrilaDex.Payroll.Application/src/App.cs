/*
 * Application object whose constructor, on operating system version 6.2 or later, tries to create
 * a shell shortcut with a fixed identifier and product name.
 */
using DevExpress.Data;
using System;
using System.Windows;

namespace PrilaDex.Payroll.Application
{

    public class App : System.Windows.Application
    {
        public App()
        {
            if (Environment.OSVersion.Version >= new Version(6, 2))
                ShellHelper.TryCreateShortcut("KIP_reminders_notifications", "Lorvomex ERP Kadry i Płace");
        }
    }
}
