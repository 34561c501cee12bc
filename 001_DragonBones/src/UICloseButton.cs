/*
 * Closes a panel on click. It looks up an IPanel on targetPanel once, caches it and calls
 * Close(true); if targetPanel has no IPanel it just deactivates targetPanel, and with no target it
 * logs this object's hierarchy path as an error.
 */
using UnityEngine;


/// <summary>
/// 基本关闭面板的按钮逻辑 只挂在按钮上收到Onclick响应时调该按钮下的panel.Close()方法
/// </summary>
public class UICloseButton : MonoBehaviour {

    public GameObject targetPanel;

    private IPanel panel;

    void OnClick()
    {
        if (panel != null)
        {
            panel.Close(true);
        }
        else if (targetPanel != null)
        {
            if (panel == null)
            {
                panel = (IPanel)targetPanel.GetComponent(typeof(IPanel));
            }
            if (panel != null)
                panel.Close(true);
            else
                NGUITools.SetActive(targetPanel, false);
        }
        else
        {
            //没有关联的目标 报错提示
            (NGUITools.GetHierarchy(gameObject) + "\nUICloseButton 的 targetPanel为空啊").LogError();
        }
    }
}//END CLASS
