-- 登录状态, C# 的 Game.SystemController 读写这里的数据
SystemController = {}

local isInGame = false
local authSuccess = false
local authResultData = nil
local selectServer = nil
local httpLoginRequest = nil

function SystemController.GetIsInGame()
    return isInGame
end

function SystemController.OnAuthCallBack(success)
    authSuccess = success
end

function SystemController.SetAuthResultData(data)
    authResultData = data
end

function SystemController.GetAuthResultData()
    return authResultData
end

function SystemController.SetSelectServer(server)
    selectServer = server
end

function SystemController.SetHttpLoginRequest(request)
    httpLoginRequest = request
end

function SystemController.GetHttpLoginRequest()
    return httpLoginRequest
end
