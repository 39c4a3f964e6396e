// Stand-in for Unity's player: Input, KeyCode, Application.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Space, RightArrow, LeftArrow }

    public static class Input
    {
        /// <summary>
        /// The keys the host holds down.
        /// </summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
    }

    public static class Application
    {
        /// <summary>
        /// Tells the host to stop its frame loop.
        /// </summary>
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }
    }
}
