/*
 * Shows and closes one splash window through static calls. ShowSplash_() starts a thread that runs
 * ShowSplash_(object) with FResources.ModuleName, which opens a SplashForm_ only when none is
 * listed in Application.OpenForms. CloseSplash_ looks up the open SplashForm_ the same way and
 * closes it, so OpenForms is the only state the two sides share.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using PrilaDex.SplashAndLogin.Controls;
using Lorvomex.Common.Resources;

namespace Lorvomex.Common.Resources
{
    public static class Splash
    {
        public static void ShowSplash_()
        {
            Thread t = new Thread(new ParameterizedThreadStart(ShowSplash_));
            // As a background thread it does not keep the process running once all foreground
            // threads have ended.
            t.IsBackground = true;
            t.Start(FResources.ModuleName);
        }

        public static void ShowSplash_(object obj)
        {
            SplashForm_ form = null;
            // System.Windows.Forms.Application.OpenForms is read from the splash thread. An existing SplashForm_
            // prevents a second one from opening.
            foreach (Form f in System.Windows.Forms.Application.OpenForms)
            {
                if (f is SplashForm_)
                {
                    form = (SplashForm_)f;
                    break;
                }
            }

            if (form == null)
            {
                // A null argument or one whose text is empty falls back to the parameterless
                // constructor.
                if(obj == null || String.IsNullOrEmpty(obj.ToString()))
                    form = new SplashForm_();
                else
                    form = new SplashForm_(obj.ToString());

                form.ShowSplash();
            }
        }

        public static void CloseSplash_()
        {
            SplashForm_ form = null;
            foreach (Form f in System.Windows.Forms.Application.OpenForms)
            {
                if (f is SplashForm_)
                {
                    form = (SplashForm_)f;
                    break;
                }
            }

            

            if (form != null)
            {
                form.CloseSplash();
                form = null;
            }
        }
    }
}
