// Replacement for the outside standard-asset scripts that the game calls: on-screen input, the third-person controller and SmoothFollow.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly HashSet<string> down = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>True through the frame after SetButtonDown.</summary>
        public static bool GetButtonDown(string name) => down.Contains(name);
        public static void SetButtonDown(string name) => down.Add(name);
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
        public static void SetAxis(string name, float value) => axes[name] = value;

        internal static void Release() => down.Clear();
        internal static void Reset() { down.Clear(); axes.Clear(); }
    }
}

namespace UnityStandardAssets.Characters.ThirdPerson
{
    public class ThirdPersonCharacter : MonoBehaviour { }

    public class ThirdPersonUserControl : MonoBehaviour
    {
        public bool walk;
    }
}

namespace UnityStandardAssets.Utility
{
    /// <summary>The camera follow script: nothing calls it; MyCamAction only turns it on and off.</summary>
    public class SmoothFollow : MonoBehaviour { }
}
