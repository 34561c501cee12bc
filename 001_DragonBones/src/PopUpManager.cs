/*
 * Manages popup windows under the UIMain root. It instantiates panels, shows and closes windows,
 * and keeps a stack of hidden windows so they can be restored later. Each GameObject gets a
 * DisplayObject wrapper that is added to or removed from a shared popup layer, and the windows
 * dictionary holds the wrappers currently popped up. The showing list tracks open windows that
 * carry an IPanel component, while hash sets exempt windows from closing, hiding or the popup
 * message. The root receives PopUpWindow, CloseWindow and ShowMainForMessage messages as windows
 * change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 面板弹出管理
/// </summary>
public class PopUpManager : Singleton<PopUpManager>
{
    /// 弹出窗口层
    private DisplayObjectContainer popUpLayer;

    /// <summary>
    /// 弹出的窗口
    /// </summary>
    private Dictionary<DisplayObject, bool> windows;

    /// <summary>
    /// Resolved lazily by InitRoot from the scene object named UIMain; stays null while no such
    /// object exists.
    /// </summary>
    private GameObject root;

    /// stack
    private Stack<GameObject> stack = new Stack<GameObject>();

    /// showing
    private List<GameObject> showing = new List<GameObject>();

    /// <summary>
    /// Static, so the GameObject-to-wrapper map is shared by every instance; entries are created in
    /// PopUpWindow.
    /// </summary>
    private static Dictionary<GameObject, DisplayObject> displayObjects =
        new Dictionary<GameObject, DisplayObject>();

    UICamera camera;

    /// depthList
    private List<int> depthList = new List<int>();

    public PopUpManager()
    {
        popUpLayer = new DisplayObjectContainer();
        popUpLayer.colliderZ = -10;
        popUpLayer.ParentIndex = 30;
        windows = new Dictionary<DisplayObject, bool>();
    }

    protected void InitRoot()
    {
        root = GameObject.Find("UIMain");
    }

    /// <summary>
    /// 创建lua面板
    /// </summary>
    /// <param name="typeName"></param>
    /// <param name="panelAsset"></param>
    /// <param name="panelName"></param>
    /// <returns></returns>
    public MonoBehaviour CreateLuaPanel(string typeName, Object panelAsset, string panelName)
    {
        // The instance is created before the root is checked, so when UIMain is missing the new
        // object is left unparented and null is returned.
        GameObject go = Object.Instantiate(panelAsset) as GameObject;
        go.name = panelName;

        InitRoot();

        if (root == null)
        {
            "can not find root".LogWarning();
            return null;
        }

        Engine.GameTools.SetParent(root.transform, go);

        SetMultiTouch(false);

        // Looks the type up by name; if it cannot be resolved, the panel stays parented but gets
        // no component and null is returned.
        System.Type t = Engine.GameTools.GetTypeByName(typeName);

        if (t != null)
        {
            return go.AddComponent(t) as MonoBehaviour;
        }

        return null;
    }
    /// <summary>
    /// 创建界面
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="panelAsset"></param>
    /// <param name="panelName"></param>
    /// <returns></returns>
    public T CreatePanel<T>(Object panelAsset, string panelName) where T : MonoBehaviour
    {
        GameObject go = Object.Instantiate(panelAsset) as GameObject;
        go.name = panelName;

        InitRoot();

        if (root == null)
        {
            "can not find root".LogWarning();
            return null;
        }

        Engine.GameTools.SetParent(root.transform, go);

        SetMultiTouch(false);

        return go.AddComponent<T>();
    }

    /// <summary>
    /// 弹出窗口
    /// </summary>
    /// <param name="prefabUI"></param>
    /// <param name="showOnly"></param>
    /// <param name="dontClose"></param>
    public void PopUpWindow(GameObject prefabUI, bool showOnly = false, bool dontClose = false)
    {
        if (showOnly)
        {
            // Works on a snapshot because HiddenWindow closes each window and removes it from
            // showing. Every other open window is pushed onto the stack so ShowWindow can bring it
            // back.
            List<GameObject> gos = new List<GameObject>(showing);

            for (int i = 0; i < gos.Count; i++)
            {
                if (prefabUI != gos[i])
                {
                    HiddenWindow(gos[i]);
                }
            }
        }

        // Only windows with an IPanel component enter showing.
        if (prefabUI.GetComponent(typeof(IPanel)) != null && !showing.Contains(prefabUI))
        {
            showing.Add(prefabUI);
            if (dontClose && !notCloseList.Contains(prefabUI))
            {
                notCloseList.Add(prefabUI);
            }
        }

        // Every tracked window is made invisible first, so only the one popped up here ends
        // visible.
        ResetUIWindows();

        DisplayObject obj = GetDisplayObject(prefabUI);

        if (obj == null)
        {
            obj = new DisplayObject(prefabUI);
            displayObjects[prefabUI] = obj;
        }

        if (obj != null)
        {
            // 设置可见
            obj.Visiable = true;
            // 添加到弹出的窗口
            windows[obj] = true;
            // 添加到弹出层
            obj = popUpLayer.AddChild(obj);

            if (root == null)
            {
                InitRoot();
            }

            // Sends the MinDepth of the wrapper returned by AddChild; windows registered through
            // AddDontHiddenEffect skip this message.
            if (root != null && !notHiddenEffectList.Contains(prefabUI))
            {
                // 发送消息
                root.SendMessage("PopUpWindow", obj.MinDepth, SendMessageOptions.DontRequireReceiver);
            }
        }

        SetMultiTouch(false);
    }

    /// <summary>
    /// 重置UI窗
    /// </summary>
    private void ResetUIWindows()
    {
        foreach (KeyValuePair<DisplayObject, bool> pair in windows)
        {
            pair.Key.Visiable = false;
        }
    }

    /// <summary>
    /// 显示最后一个窗口
    /// </summary>
    private void RemoveLastWindowOne()
    {
        // Makes visible whichever key the dictionary enumeration yields last; does nothing when no
        // window is popped up.
        DisplayObject tempDspObj = null;
        foreach (KeyValuePair<DisplayObject, bool> pair in windows)
        {
            tempDspObj = pair.Key;
        }
        if (tempDspObj != null)
        {
            tempDspObj.Visiable = true;
        }
    }


    /// <summary>
    /// 关闭窗口
    /// </summary>
    /// <param name="prefabUI"></param>
    /// <param name="back"></param>
    public bool CloseWindow(GameObject prefabUI, bool back = true)
    {
        // A window without a wrapper skips the layer and message steps. Otherwise the root is sent
        // the popup layer's remaining maximum panel depth.
        DisplayObject obj = GetDisplayObject(prefabUI);

        if (obj != null)
        {
            // 设置可见
            obj.Visiable = false;
            // 从弹出的窗口中移除
            windows.Remove(obj);
            // 从弹出层移除
            popUpLayer.RemoveChild(obj, false);

            if (root == null)
            {
                InitRoot();
            }

            if (root != null)
            {
                // 发送消息
                root.SendMessage("CloseWindow", popUpLayer.GetMaxPanelDepth(),
                                 SendMessageOptions.DontRequireReceiver);
            }
        }

        if (showing.Contains(prefabUI))
        {
            showing.Remove(prefabUI);
        }

        // With back set, a non-empty stack restores its top through ShowWindow, unless that top is
        // this same window. An empty stack with no open windows makes the root return to the main
        // view and returns true, skipping RemoveLastWindowOne. Every other path returns false.
        if (back)
        {
            if (stack.Count > 0)
            {
                if (!prefabUI.Equals(stack.Peek()))
                {
                    ShowWindow();
                }
            }
            else if (root != null && showing.Count == 0)
            {
                // 返回到主界面
                root.SendMessage("ShowMainForMessage", SendMessageOptions.DontRequireReceiver);

                return true;
            }
        }
        // 显示最后一个界面
        RemoveLastWindowOne();

        return false;
    }

    /// <summary>
    /// Caches the UICamera from Engine.GameTools.uiCamera on the first call that finds it; does
    /// nothing while neither is available.
    /// </summary>
    private void SetMultiTouch(bool allow)
    {
        if (camera == null && Engine.GameTools.uiCamera != null)
        {
            camera = Engine.GameTools.uiCamera.GetComponent<UICamera>();
        }
        if (camera != null)
        {
            camera.allowMultiTouch = allow;
        }
    }

    /// <summary>
    /// 显示窗口
    /// </summary>
    public void ShowWindow()
    {
        // Stack.Pop throws on an empty stack, so a hidden window must be pending. If the next
        // entry is named UIPanelRoot, it is popped and popped up before the window taken here.
        GameObject prefabUI = stack.Pop();

        if (stack.Count > 0 && "UIPanelRoot".Equals(stack.Peek().name))
        {
            PopUpWindow(stack.Pop());
        }

        // Windows with IPanel are shown through panel.Show; others go straight to PopUpWindow.
        IPanel panel = prefabUI.GetComponent(typeof(IPanel)) as IPanel;

        if (panel != null)
        {
            panel.Show();
        }
        else
        {
            PopUpWindow(prefabUI);
        }
    }

    public void AddDontHiddenEffect(GameObject prefabUI)
    {
        if (!notHiddenEffectList.Contains(prefabUI))
        {
            notHiddenEffectList.Add(prefabUI);
        }
    }

    /// <summary>
    /// 隐藏窗口
    /// </summary>
    /// <param name="prefabUI"></param>
    public void HiddenWindow(GameObject prefabUI)
    {
        // Pushed before closing with back false, so no restore or main-view message happens and
        // ShowWindow can reopen the window later.
        stack.Push(prefabUI);

        CloseWindow(prefabUI, false);
    }

    /// <summary>
    /// 更新深度排序
    /// </summary>
    /// <param name="child"></param>
    public void UpdateDepths(GameObject child)
    {
        // Walks up to the ancestor that is a direct child of root and refreshes that ancestor's
        // wrapper depths. Nothing happens if no such ancestor exists or it has no wrapper.
        Transform trans = child.transform;

        while (trans != null)
        {
            Transform parent = trans.parent;

            if (parent != null && parent.gameObject == root)
            {
                DisplayObject dspObj = GetDisplayObject(trans.gameObject);

                if (dspObj != null)
                {
                    dspObj.UpdateDepths();
                }
                break;
            }

            trans = parent;
        }
    }

    /// <summary>
    /// 关闭所有窗口
    /// </summary>
    public void CloseAll()
    {
        // Works on a copy because CloseWindow edits showing. Each close uses back true, so windows
        // restored from the stack during the loop are not in the copy and stay open.
        List<GameObject> gos = new List<GameObject>(showing);

        for (int i = 0; i < gos.Count; i++)
        {
            if (gos[i] != null)
            {
                if (notCloseList.Contains(gos[i]))
                {
                    continue;
                }

                CloseWindow(gos[i]);
            }
        }
    }

    /// <summary>
    /// True only while a wrapper exists and is still in windows; closed windows keep their wrapper
    /// but return false.
    /// </summary>
    public bool IsPopUp(GameObject prefabUI)
    {
        DisplayObject dspObj = GetDisplayObject(prefabUI);

        if (dspObj != null)
        {
            return windows.ContainsKey(dspObj);
        }

        return false;
    }

    /// <summary>
    /// Returns null for an unknown object; a null key makes Dictionary.TryGetValue throw.
    /// </summary>
    public DisplayObject GetDisplayObject(GameObject prefabUI)
    {
        DisplayObject dspObj = null;
        displayObjects.TryGetValue(prefabUI, out dspObj);
        return dspObj;
    }

    /// <summary>
    /// 检查名称包含指定字符串的界面是否正在显示
    /// </summary>
    /// <param name="panelname"></param>
    /// <returns></returns>
    public bool CheckIsShowing(string panelname)
    {
        List<GameObject> gos = new List<GameObject>(showing);
        for (int i = 0; i < gos.Count; i++)
        {
            // Case-sensitive substring match, so panelname Shop also matches ShopPanel.
            if (gos[i] != null && gos[i].name.Contains(panelname))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 关闭指定的UI界面
    /// </summary>
    /// <param name="panelname"></param>
    public void CloseCertainWindow(string panelname)
    {
        List<GameObject> gos = new List<GameObject>(showing);

        for (int i = 0; i < gos.Count; i++)
        {
            // Closes only the first matching open window.
            if (gos[i] != null && gos[i].name.Contains(panelname))
            {
                CloseWindow(gos[i]);
                break;
            }
        }
    }

    /// <summary>
    /// 关闭正在显示的的panel
    /// </summary>
    public void CloseShowingPanelOrTip()
    {
        List<GameObject> gos = new List<GameObject>(showing);

        for (int i = 0; i < gos.Count; i++)
        {
            if (gos[i] != null)
            {
                // Targets windows whose name ends with Panel or contains Tip.
                if (gos[i].name.EndsWith("Panel") || gos[i].name.Contains("Tip"))
                {
                    if (notCloseList.Contains(gos[i]))
                    {
                        continue;
                    }

                    CloseWindow(gos[i]);
                }
            }
        }
    }

    /// <summary>
    /// 只显示主界面的情况
    /// </summary>
    /// <returns></returns>
    public bool IsOnlyUIMainShowing()
    {
        // True when nothing is open, or when every non-null open window is in OnleyMainShowingHS.
        if (showing.Count == 0)
        {
            return true;
        }
        for (int i = 0; i < showing.Count; i++)
        {
            if (showing[i] != null && !OnleyMainShowingHS.Contains(showing[i]))
            {
                return false;
            }
        }
        return true;
    }

    public void PrintShowing()
    {
        // Logs the open window names separated by two spaces; logs nothing when none are open.
        if (showing.Count > 0)
        {
            string targetStr = string.Empty;
            for (int i = 0; i < showing.Count; i++)
            {
                targetStr += showing[i].gameObject.name + "  ";
            }
            Debug.Log("当前需要检测是否只显示着主界面，当前显示着的界面有：" + targetStr);
        }

    }

    /// <summary>
    /// Windows passed to PopUpWindow with dontClose; CloseAll and CloseShowingPanelOrTip skip them.
    /// </summary>
    HashSet<GameObject> notCloseList = new HashSet<GameObject>();

    /// <summary>
    /// Filled by AddDontHidden and read only by HiddenAllWindows.
    /// </summary>
    HashSet<GameObject> notHiddenList = new HashSet<GameObject>();

    /// <summary>
    /// Filled by AddDontHiddenEffect; windows in it pop up without the PopUpWindow message to the
    /// root.
    /// </summary>
    HashSet<GameObject> notHiddenEffectList = new HashSet<GameObject>();

    /// <summary>
    /// Filled by AddToOnlyMainShowing and read by IsOnlyUIMainShowing.
    /// </summary>
    HashSet<GameObject> OnleyMainShowingHS = new HashSet<GameObject>();

    /// <summary>
    /// 隐藏所有窗口时，不隐藏该界面
    /// </summary>
    /// <param name="prefabUI"></param>
    public void AddDontHidden(GameObject prefabUI)
    {
        if (!notHiddenList.Contains(prefabUI))
        {
            notHiddenList.Add(prefabUI);
        }
    }


    /// <summary>
    /// 隐藏所有的窗口，暂时不显示
    /// </summary>
    public void HiddenAllWindows()
    {
        // Hides each open window by moving it to local z 1000 instead of deactivating it, so
        // showing and the popup state stay unchanged.
        for (int i = 0; i < showing.Count; i++)
        {
            if (notHiddenList.Contains(showing[i]))
            {
                continue;
            }
            Vector3 tacticalPos = showing[i].transform.localPosition;
            tacticalPos.z = 1000;
            showing[i].transform.localPosition = tacticalPos;
        }
    }

    /// <summary>
    /// 重新摆放之前隐藏的窗口
    /// </summary>
    public void ReshowAllWindows()
    {
        // Sets z to 0 for every open window, including those HiddenAllWindows skipped, rather than
        // restoring an earlier value.
        for (int i = 0; i < showing.Count; i++)
        {
            Vector3 tacticalPos = showing[i].transform.localPosition;
            tacticalPos.z = 0;
            showing[i].transform.localPosition = tacticalPos;
        }
    }

    /// <summary>
    /// 加入到只剩UI主界面时仍可显示的界面中
    /// </summary>
    /// <param name="go"></param>
    public void AddToOnlyMainShowing(GameObject go)
    {
        if (go != null && !OnleyMainShowingHS.Contains(go))
        {
            OnleyMainShowingHS.Add(go);
        }
    }
}
