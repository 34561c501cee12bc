using UnityEngine;

public class HttpRequestLoader : MonoBehaviour
{
}
