namespace Lorvomex.Common.UI.Controls
{
    /// <summary>
    /// Command present as an internal representation of Lorvomex.Common.Defs.ControlCommad
    /// </summary>
    public class CControlCommand : IControlCommand
    {
        private string targetControlName = null;
        private object toolStripItem = null;
        private ControlCommandHandler commandHandler = null;
        /// <summary>
        /// EnableByMayUse and EnableByMayEdit share this one flag, so they are always opposites:
        /// setting either one also sets the other. False by default, so a new command starts as
        /// enabled by use.
        /// </summary>
        private bool enableBy = false;

        /// <summary>
        /// <see cref="IControlCommand.TargetControlName"/>
        /// </summary>
        public string TargetControlName
        {
            get { return targetControlName; }
            set { targetControlName = value; }
        }

        /// <summary>
        /// <see cref="IControlCommand.ToolStripItem"/>
        /// </summary>
        public object ToolStripItem
        {
            get { return toolStripItem; }
            set { toolStripItem = value; }
        }

        /// <summary>
        /// <see cref="IControlCommand.CommandHandler"/>
        /// </summary>
        public ControlCommandHandler CommandHandler
        {
            get { return commandHandler; }
            set { commandHandler = value; }
        }

        /// <summary>
        /// enabling/disabling proper controls bliezacy to Use mode (opposite of EnableByMayEdit)
        /// </summary>
        public bool EnableByMayUse
        {
            // Inverted view of enableBy; true here means EnableByMayEdit is false.
            get { return (!enableBy); }
            set { enableBy = !value; }
        }

        /// <summary>
        /// enabling/disabling proper controls bliezacy to Edit mode (opposite of EnableByMayUse)
        /// </summary>
        public bool EnableByMayEdit
        {
            get { return enableBy; }
            set { enableBy = value; }
        }

    }
}
