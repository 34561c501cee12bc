using UnityEngine;

/// <summary>
/// A panel whose logic is in Lua: the Lua table named like the panel's object (the name given to
/// PopUpManager.CreateLuaPanel) gets Awake(gameObject) and OnDestroy(gameObject).
/// </summary>
public class LuaPanel : MonoBehaviour
{
    void Awake()
    {
        LuaFramework.LuaManager.Instance.CallFunction(gameObject.name + ".Awake", gameObject);
    }

    void OnDestroy()
    {
        LuaFramework.LuaManager.Instance.CallFunction(gameObject.name + ".OnDestroy", gameObject);
    }
}
