using UnityEngine;

public class BasePanel : MonoBehaviour
{
    protected PropsProxy proxy;

    protected virtual void Awake()
    {
    }
}
