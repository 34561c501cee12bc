/*
 * Keys each f_filter_name row by its id for loading through IConfig.
 */
using Engine;
using Game;

class NameData : f_filter_name, IConfig<uint>
{
    public uint GetKey()
    {
        return id;
    }
}
