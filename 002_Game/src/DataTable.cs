using UnityEngine;

public class DataTable : MonoBehaviour
{
}
