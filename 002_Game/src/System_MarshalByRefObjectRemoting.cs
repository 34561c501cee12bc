// Stands in for the .NET Framework remoting members that System_MarshalByRefObjectWrap calls and
// .NET 10 lacks; like .NET's own remoting members, they throw PlatformNotSupportedException.
namespace System.Runtime.Remoting
{
    public class ObjRef
    {
    }
}

public static class MarshalByRefObjectRemoting
{
    public static System.Runtime.Remoting.ObjRef CreateObjRef(this System.MarshalByRefObject obj, System.Type requestedType)
    {
        throw new System.PlatformNotSupportedException();
    }
}
