// Stand-in for the DragonBones runtime: type shells, filled in by the files beside this one.
namespace DragonBones
{
    public abstract class BaseObject { }
    public abstract class TextureAtlasData : BaseObject
    {
        protected virtual void _onClear() { }
        public abstract TextureData GenerateTextureData();
    }
    public abstract class TextureData : BaseObject { }
    public class WorldClock { }
}
