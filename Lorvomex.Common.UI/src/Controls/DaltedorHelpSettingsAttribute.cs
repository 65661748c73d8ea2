/*
 * Declares a single, non-inherited class attribute that carries help settings: a navigator
 * defaulting to TopicId, a show flag defaulting to true, and a keyword, help string, namespace,
 * module code and module version that default to null. The static OnlineHelp flag is not kept on
 * the attribute. It is stored in the current session under the "OnlineHelp" key, so it is shared
 * by every user of the attribute.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorvomex.Common.Defs;

namespace Lorvomex.Common.UI.Controls
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class DaltedorHelpSettingsAttribute : Attribute
    {
        private HelpNavigator m_navigator = HelpNavigator.TopicId;
        private bool m_showHelp = true;
        private string m_helpKeyWord = null;
        private string m_helpString = null;
        private string m_namespace = null;

        public HelpNavigator Navigator
        {
            get { return m_navigator; }
            set { m_navigator = value; }
        }

        public bool ShowHelp
        {
            get { return m_showHelp; }
            set { m_showHelp = value; }
        }

        public string HelpKeyWord
        {
            get { return m_helpKeyWord; }
            set { m_helpKeyWord = value; }
        }

        public string HelpString
        {
            get { return m_helpString; }
            set { m_helpString = value; }
        }

        public virtual string Namespace
        {
            get { return m_namespace; }
            set { m_namespace = value; }
        }

        public virtual string ModuleCode { get; set;}
        public virtual string ModuleVersion { get; set;}

        /// <summary>
        /// The getter returns false when no session is open or the key is missing. The setter
        /// removes any existing key before adding the new value, so Add never meets a duplicate
        /// key. With no session open, the value is dropped.
        /// </summary>
        public static bool OnlineHelp
        {
            get 
            {
                return FCommonServer.CurrentSessionOpened &&FCommonServer.CurrentSession.GetData<bool>("OnlineHelp", false); 
            }
            set 
            {
                if (FCommonServer.CurrentSessionOpened && FCommonServer.CurrentSession.ContainsKey("OnlineHelp"))
                {
                    FCommonServer.CurrentSession.Remove("OnlineHelp");
                }
                if (FCommonServer.CurrentSessionOpened)
                {
                    FCommonServer.CurrentSession.Add("OnlineHelp", value);
                }
            }
        }
    }
}
