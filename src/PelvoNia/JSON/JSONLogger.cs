/*
 * Forwards log and error strings to Unity's Debug.Log and Debug.LogError.
 */
using UnityEngine;

namespace PelvoNia.JSON
{
    static class JSONLogger
    {
        public static void Log(string str)
        {
            Debug.Log(str);
        }
        public static void Error(string str)
        {
            Debug.LogError(str);
        }
    }
}
