/*
 * Event dispatcher base for models; BaseController.Dispose removes its listeners.
 */
using Engine;

public class BaseModelMgr : EventDispatcher
{
    public BaseModelMgr()
    {

    }
}
