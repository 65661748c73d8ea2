namespace Lorvomex.Common.DAL
{
    public partial class DALPluginParameterIncorrectException
    {
        /// <summary>
        /// The named parameter is wrong for the reason given by the formatted message.
        /// </summary>
        public DALPluginParameterIncorrectException(string paramName, string message, params object[] p)
            : base(message, p)
        {
            m_ParamName = paramName;
            Created(this);
        }
    }
}
