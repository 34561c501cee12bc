using UnityEngine;

/// <summary>
/// 全局计时驱动：每帧推进 TickManager（DelayUpdate、TimerManager 都挂在它上面）。
/// </summary>
public class GlobalTimer : SingletonMonoBehaviour<GlobalTimer>
{
    private void Update()
    {
        Engine.TickManager.Instance.Tick(Time.deltaTime);
    }
}
