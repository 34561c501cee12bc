using UnityEngine;

namespace game.modules.battle
{
    /// <summary>
    /// One soldier replaying a recorded route: its object, the route (source, destination, slot in
    /// the squad), the next recorded frame and the Lua function called on arrival.
    /// </summary>
    public struct SoldierGOData
    {
        public GameObject go;
        public LuaInterface.LuaFunction cbFn;
        public byte SrcBBId;
        public byte DstBBId;
        public byte IndexInSquad;
        public ushort FrameNum;
    }
}
