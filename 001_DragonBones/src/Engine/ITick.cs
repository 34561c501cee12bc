/*
 * Contract for a tick callback that receives a float time step dt.
 */
namespace Engine
{
public interface ITick
    {
        void OnTick(float dt);
    }
}
