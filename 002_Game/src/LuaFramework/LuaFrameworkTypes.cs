using UnityEngine;

// Types that LuaBinder registers under LuaFramework and that hold nothing of their own.
namespace LuaFramework
{
    public class Util
    {
    }

    public class AppConst
    {
    }

    public static class LuaHelper
    {
    }

    public class WrapGrid : MonoBehaviour
    {
    }

    public class LuaBehaviour : Base
    {
    }
}
