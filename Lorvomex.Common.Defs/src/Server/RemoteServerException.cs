using System.Runtime.Serialization;

namespace Lorvomex.Common.Defs.Server;

/// <summary>
///     Przechowuje informacje o wyjątku który wystąpił na zdalnym serwerze.
/// </summary>
/// <remarks>
///     Może to być na przykład serwer czasu.
/// </remarks>
public class RemoteServerException : EVRIVIKException
{
    private string remoteServerErrorString;

    /// <summary>
    /// The remote text goes into the formatted base message and is also kept raw for
    /// RemoteServerErrorString.
    /// </summary>
    internal RemoteServerException(string remoteErrorString)
        : base("Zdalny host zgłosił błąd: '{0}'", remoteErrorString)
    {
        remoteServerErrorString = remoteErrorString;
    }

    //Deserialization constructor.
    protected RemoteServerException(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
        // The key must stay "errStr" to match GetObjectData, or deserialization throws.
        remoteServerErrorString = info.GetString("errStr");
    }

    //Serialization function.
    public override void GetObjectData(SerializationInfo information, StreamingContext context)
    {
        //Serialize the base class
        base.GetObjectData(information, context);
        //Serialize this class' State
        information.AddValue("errStr", remoteServerErrorString);
    }

    public string RemoteServerErrorString => remoteServerErrorString;
}
