using UnityEngine;

namespace Engine
{
    /// <summary>
    /// Component registered for Lua by LuaBinder; it holds nothing of its own.
    /// </summary>
    public class LuaComponent : MonoBehaviour
    {
    }
}
