-- 游戏入口: GameStarter 调用 main.InitGame, 每帧 main.Update, 退出时 main.OnApplicationQuit
require "com.game.Global"
require "com.game.modules.system.SystemController"
require "com.game.modules.main.MainViewController"

main = {}

-- 先读资源版本表, 再加载登录资源(配置表解析后 C# 调用 Global.ThreadInit), 之后在后台加载进入游戏的资源, 完成后关掉加载界面并打开调试登录
function main.InitGame()
    local starter = GameStarter.Instance
    -- 界面与战斗直接用 SoundManager.Instance, 由这里挂上
    starter.gameObject:AddComponent(typeof(Engine.SoundManager))
    local loader = starter.gameObject:AddComponent(typeof(PrepareAssetsLoaderMgr))
    starter.prepareAssetsLoaderMgr = loader
    loader.bundleVersionLoadComplete = PrepareAssetsLoaderMgr.BundleVersionLoadComplete(function()
        loader:LoadActorLoginAssets()
    end)
    -- 登录资源与进入游戏资源完成时都会回调, isLoadActorLoginAsset 在回调之后才清掉
    loader.assetsComplete = PrepareAssetsLoaderMgr.AssetsComplete(function()
        if loader.isLoadActorLoginAsset then
            loader:LoadEnterGameAssets(true)
        else
            starter.enterGameAssetsLoaded = true
            DefaultUI.CloseLoading()
            SystemController.ShowDebugLogin()
        end
    end)
    loader:InitBundleVersion()
end

-- 每帧(GameStarter.Update)与退出时调用; 目前没有要在这两处做的 Lua 逻辑
function main.Update()
end

function main.OnApplicationQuit()
end
