/*
 * Static entry points that create the battle, match and main view controllers on login, at most
 * once per process.
 */
namespace Game
{

    /// <summary>
    /// 控制器设置管理
    /// </summary>
    public class ControllerSetup
    {

        /// <summary>
        /// 模块控制器初始化标记
        /// </summary>
        private static bool initModuleControllers = false;

        /// <summary>
        /// 进入游戏初始化
        /// </summary>
        public static void OnGameInit()
        {

        }
        /// <summary>
        /// 重新登录初始化
        /// </summary>
        public static void OnLoginInit()
        {
            // The static flag makes repeat logins return here, so each controller's Create runs
            // only once.
            if (initModuleControllers)
            {
                return;
            }
            initModuleControllers = true;
            game.modules.battle.BattleController.Create();
            MatchController.Create();
            MainViewController.Create();

        }
    }
}
