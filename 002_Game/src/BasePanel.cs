using UnityEngine;

/// <summary>
/// A window whose widgets are found through the PropsProxy on its object.
/// </summary>
public class BasePanel : MonoBehaviour
{
    protected PropsProxy proxy;

    protected virtual void Awake()
    {
        proxy = GetComponent<PropsProxy>();
    }

    /// <summary>
    /// Pops the window up through PopUpManager.
    /// </summary>
    public void Open(bool showOnly = false, bool dontClose = false)
    {
        PopUpManager.Instance.PopUpWindow(gameObject, showOnly, dontClose);
    }
}
