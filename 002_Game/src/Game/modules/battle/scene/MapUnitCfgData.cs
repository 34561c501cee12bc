/*
 * Map table row keyed by its id, for the binary config reader.
 */
namespace game.modules.battle.scene
{
    public class MapUnitCfgData : Game.f_map, IConfig<uint>
    {
        public MapUnitCfgData()
        {

        }
        public uint GetKey()
        {
            return id;
        }
    }
}
