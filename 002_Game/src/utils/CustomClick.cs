/*
 * Declares a MonoBehaviour with an empty init method and two parameterless click callback delegate
 * types.
 */
using UnityEngine;
using utils;
using Engine;

namespace utils
{
    public class CustomClick : MonoBehaviour
    {
        public void init()
        {
            
        }
        public delegate void CallBackClick();
        public delegate void CallBackDoubleClick();
    }
}
