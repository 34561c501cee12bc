-- 全局数据
Global = {}

-- 配置表解析完成后由 PrepareAssetsLoaderMgr.AnalyzeXMLDatas 调用: 解析错误码表 f_errno
function Global.ThreadInit()
    Engine.Errors.ParseErrors()
end
