using System;

namespace Lorvomex.Common.Defs
{
    /// <summary>
    /// 提供服务用于判断通知是由哪个客户端触发的
    /// </summary>
    [Serializable]
    public class RemoteNotificationInformation
    {
        /// <summary>
        /// Only ClientId can change after construction; host, user and session are fixed by the
        /// constructor. The shorter constructors take the client id from FEnvironment.Commons. They
        /// take the session UID from the current session, or Guid.Empty when none is open.
        /// </summary>
        private string clientId;
        private string hostName;
        private Guid triggeredBy;
        private Guid sessionUID;

        /// <summary>
        /// 远程的客户端实例ID
        /// </summary>
        public string ClientId
        {
            // 1. 返回clientId字段
            get => clientId;
            // 2. 将value赋值给clientId字段
            set => clientId = value;
        }

        /// <summary>
        /// 触发远程通知的机器名称
        /// </summary>
        public string HostName
        {
            // 1. 返回hostName字段
            get => hostName;
        }

        /// <summary>
        /// 触发远程通知的用户UID
        /// </summary>
        public Guid TriggeredBy
        {
            // 1. 返回triggeredBy字段
            get => triggeredBy;
        }

        /// <summary>
        /// 触发远程通知的会话UID
        /// </summary>
        public Guid SessionUID
        {
            // 1. 返回sessionUID字段
            get => sessionUID;
        }

        /// <summary>
        /// 通知信息构造函数
        /// </summary>
        /// <param name="triggeredBy">
        /// 触发通知的用户ID
        /// </param>
        public RemoteNotificationInformation(Guid triggeredBy)
            : this(FEnvironment.Commons.ClientId, Environment.MachineName, triggeredBy


                   , FCommonServer.CurrentSessionOpened ?
                FCommonServer.CurrentSession.RuntimeUID : Guid.Empty
                   )
        {
        }

        /// <summary>
        /// 通知信息构造函数
        /// </summary>
        /// <param name="hostName" >
        /// 触发通知的主机名
        /// </param>
        /// <param name="triggeredBy">
        /// 触发通知的用户ID
        /// </param>
        public RemoteNotificationInformation(string hostName, Guid triggeredBy)
            : this(FEnvironment.Commons.ClientId, hostName, triggeredBy,

                   FCommonServer.CurrentSessionOpened ?
                   FCommonServer.CurrentSession.RuntimeUID : Guid.Empty
                   )
        {
        }

        /// <summary>
        /// 通知信息构造函数
        /// </summary>
        /// <param name="clientId">
        /// 触发通知的客户端ID
        /// </param>
        /// <param name="hostName">
        /// 触发通知的主机名
        /// </param> 
        /// <param name="triggeredBy">
        /// 触发通知的用户ID
        /// </param>
        /// <param name="sessionUID">
        /// 触发通知的会话UID
        /// </param>
        public RemoteNotificationInformation(string clientId, string hostName, Guid triggeredBy, Guid sessionUID)
        {
            // Values are stored as given with no checks, so a null clientId or hostName is
            // accepted.
            this.clientId = clientId;
            this.hostName = hostName;
            this.triggeredBy = triggeredBy;
            this.sessionUID = sessionUID;
        }



        /// <summary>
        /// 将NotificationValue实例转换为RemoteNotificationInformation
        /// </summary>
        /// <param name="notificationValue">
        /// NotificationValue
        /// </param>
        /// <returns>
        /// 转换后的RemoteNotificationInformation实例
        /// </returns>
        public static RemoteNotificationInformation FromNotificationValue(NotificationValue notificationValue)
        {
            // Rejects null before any field is read.
            if (null == notificationValue)
                throw new ArgumentNullException("notificationValue");

            // Maps Client to ClientId, Host to HostName, ModifiedBy to TriggeredBy and SessionUID
            // to SessionUID, in the four-argument constructor's order.
            return new RemoteNotificationInformation(notificationValue.Client, notificationValue.Host, notificationValue.ModifiedBy, notificationValue.SessionUID);
        }
    }
}
