using UnityEngine;

// Types that LuaBinder registers for Lua and that hold nothing of their own; Lua reaches their
// inherited members by reflection.
public class LuaDataTableItem
{
}

public class LuaMonoBehaviour : MonoBehaviour
{
}

public class Base : MonoBehaviour
{
}

public class Manager : Base
{
}
