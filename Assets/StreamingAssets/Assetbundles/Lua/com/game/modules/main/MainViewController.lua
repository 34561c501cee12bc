-- 主界面控制, C# 调用这里的函数
MainViewController = {}

-- 选好服务器开始连接时关掉系统提示框(如"暂未开放"的提示)
function MainViewController.CloseSystemAlert()
    DefaultUI.CloseAlert()
end
