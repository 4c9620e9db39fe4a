using UnityEngine;

namespace ZendaRa
{
    /// <summary>
    /// The game's log calls, forwarded to Unity's Debug.
    /// </summary>
    public static class Debugx
    {
        public static void Log(object message)
        {
            Debug.Log(message);
        }

        public static void LogError(object message)
        {
            Debug.LogError(message);
        }
    }
}
