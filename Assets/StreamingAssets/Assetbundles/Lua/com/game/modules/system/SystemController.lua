-- 登录状态, C# 的 Game.SystemController 读写这里的数据
-- 登录流程: 调试登录 -> HTTP 认证 -> 选服 -> 连接游戏服 -> m_system_auth -> m_system_login -> LoginComplete
SystemController = {}

local isInGame = false
local authSuccess = false
local authResultData = nil
local selectServer = nil
local httpLoginRequest = nil
local authRequest = nil
local debugLogin = nil
local serverSelect = nil
local events = {}
local onMessage

local function socket()
    return Engine.NetSocketManager.Instance
end

-- JSON 文本解成 Lua 值: 对象和数组都是表, null 为 nil
local function decodeJson(text)
    local pos = 1
    local escapes = { b = "\b", f = "\f", n = "\n", r = "\r", t = "\t" }
    local value
    local function skip()
        pos = text:find("[^ \t\r\n]", pos) or #text + 1
    end
    local function str()
        local out = {}
        pos = pos + 1
        while true do
            local j = text:find('["\\]', pos) or error("JSON: unterminated string")
            out[#out + 1] = text:sub(pos, j - 1)
            if text:sub(j, j) == '"' then
                pos = j + 1
                return table.concat(out)
            end
            local e = text:sub(j + 1, j + 1)
            if e == "u" then
                out[#out + 1] = utf8.char(tonumber(text:sub(j + 2, j + 5), 16))
                pos = j + 6
            else
                out[#out + 1] = escapes[e] or e
                pos = j + 2
            end
        end
    end
    function value()
        skip()
        local c = text:sub(pos, pos)
        if c == '"' then
            return str()
        elseif c == "{" or c == "[" then
            local t, close = {}, c == "{" and "}" or "]"
            pos = pos + 1
            skip()
            c = text:sub(pos, pos)
            if c == close then
                pos = pos + 1
                return t
            end
            repeat
                if close == "}" then
                    skip()
                    local k = str()
                    skip()
                    pos = pos + 1
                    t[k] = value()
                else
                    t[#t + 1] = value()
                end
                skip()
                c = text:sub(pos, pos)
                pos = pos + 1
            until c ~= ","
            return c == close and t or error("JSON: '" .. close .. "' expected at " .. pos - 1)
        end
        local word = text:match("^[%w%.%+%-]+", pos) or error("JSON: value expected at " .. pos)
        pos = pos + #word
        if word == "true" or word == "false" then
            return word == "true"
        elseif word ~= "null" then
            return tonumber(word) or error("JSON: bad value " .. word)
        end
    end
    return value()
end

-- 连接的事件与服务器消息(S2C)只在一次连接期间监听
local function listen(on)
    local mgr = socket()
    for event, fn in pairs(events) do
        if on then
            mgr:AddEventListener(event, fn)
        else
            mgr:RemoveEventListener(event, fn)
        end
    end
    if on then
        mgr:AddSocketListener("S2C", onMessage)
    else
        mgr:RemoveSocketListener("S2C", onMessage)
    end
end

-- 离开连接(断开、连不上、被拒绝、SDK 注销等): text 不为空时先提示, 点确定后回到调试登录
local function leave(text)
    listen(false)
    isInGame = false
    socket():Disconnect()
    if text then
        DefaultUI.ShowAlert(text, MyButton.ButtonType.OK, SystemController.ShowDebugLogin)
    else
        SystemController.ShowDebugLogin()
    end
end

local function send(name, fields)
    local msg = socket():CreateMessage(name)
    for k, v in pairs(fields) do
        msg[k] = v
    end
    socket():SendMessage(msg)
end

-- 连上后用 HTTP 认证得到的账号和票据做 socket 认证
events[Engine.NetSocketManager.CONNECTED] = function()
    send("m_system_auth_tos", { time = authResultData.timestamp, account = authResultData.uid,
        user_name = authResultData.username, platform = authResultData.platform, ticket = authResultData.ticket })
end

events[Engine.NetSocketManager.CONNECTED_FAIL] = function()
    leave("无法连接服务器，请稍后再试")
end

events[Engine.NetSocketManager.DISCONNECTED] = function()
    leave("与服务器的连接已断开")
end

-- 服务器消息: m_* 消息用客户端的消息类读出; 认证通过后用第一个角色登录, 登录通过即 LoginComplete
function onMessage(buf)
    local msg = socket():ReadMessage(buf)
    local name = msg and msg:getName()
    if name ~= "m_system_auth_toc" and name ~= "m_system_login_toc" then
        return
    end
    if Engine.Errors.ErrorTips(msg.errno, msg.strerrno) then
        leave(Engine.Errors.GetError(msg.errno, msg.strerrno))
    elseif name == "m_system_auth_toc" then
        send("m_system_login_tos", { role_id = msg.roles[0].role_id })
    else
        SystemController.LoginComplete()
    end
end

function SystemController.GetIsInGame()
    return isInGame
end

-- HTTP 认证结束: 通过则打开选服界面, 否则提示后回到调试登录
function SystemController.OnAuthCallBack(success)
    authSuccess = success
    if success then
        serverSelect = UnityEngine.GameObject.Instantiate(UnityEngine.Resources.Load("UIDebugServerSelect"))
        serverSelect:AddComponent(typeof(UIDebugServerSelect)):SetData(authResultData.server_list)
    else
        DefaultUI.ShowAlert("认证失败，请重新登录", MyButton.ButtonType.OK, SystemController.ShowDebugLogin)
    end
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

-- 进入游戏的资源加载完(main.lua)或回到登录时: 打开调试登录界面
function SystemController.ShowDebugLogin()
    authResultData = {}
    if debugLogin == nil then
        debugLogin = UnityEngine.GameObject.Instantiate(UnityEngine.Resources.Load("UIDebugLogin"))
        debugLogin:AddComponent(typeof(UIDebugLogin))
    end
end

function SystemController.CloseDebugLogin()
    UnityEngine.GameObject.Destroy(debugLogin)
    debugLogin = nil
end

-- 调试登录填好认证数据后: 带着这些参数向登录服(配置给出的服务器地址下的 auth)认证
function SystemController.StartAuth()
    local query = {}
    for k, v in pairs(authResultData) do
        query[#query + 1] = k .. "=" .. System.Uri.EscapeDataString(tostring(v))
    end
    authRequest = authRequest or GameStarter.Instance.gameObject:AddComponent(typeof(HttpLoginRequestV2))
    authRequest:RequireToAuth(GameConfig.CDN_RES_PATH .. "auth?" .. table.concat(query, "&"),
        function(success, json) SystemController.OnAuthCallBack(SystemController.ParseAuthJson(json)) end,
        function() SystemController.OnAuthCallBack(false) end)
end

-- 认证回复(HttpLoginData 的 JSON: code, ticket, timestamp, server_list ...)并入认证数据; code 为 0 时返回 true
function SystemController.ParseAuthJson(json)
    local ok, data = pcall(decodeJson, json)
    if not ok or type(data) ~= "table" or data.code ~= 0 then
        return false
    end
    for k, v in pairs(data) do
        authResultData[k] = v
    end
    return true
end

-- 选服后连接游戏服; 模块控制器先建好, 以收到服务器消息
function SystemController.ConnectSocket(ip, port)
    UnityEngine.GameObject.Destroy(serverSelect)
    Game.ControllerSetup.OnLoginInit()
    listen(true)
    socket():ConnectSocket(ip, port, 5000)
end

function SystemController.ServerNotReady()
    DefaultUI.ShowAlert("该服务器暂未开放，请选择其他服务器", MyButton.ButtonType.OK, nil)
end

-- 登录完成: 进入游戏, 开始心跳
function SystemController.LoginComplete()
    isInGame = true
    socket().allowSendHeartMessage = true
    Game.ControllerSetup.OnGameInit()
    LuaInterface.Debugger.Log("LoginComplete " .. authResultData.username)
end

function SystemController.SwitchUser()
    leave()
end

function SystemController.LogoutSuccess()
    leave()
end

function SystemController.LoginError()
    leave()
end

function SystemController.LoginCancel()
    leave()
end

function SystemController.FnSdkInitFailed()
    DefaultUI.ShowAlert("初始化失败，请重新启动游戏", MyButton.ButtonType.OK, function() UnityEngine.Application.Quit() end)
end
