// Stand-in for Unity's Standard Assets: the cross-platform input's virtual buttons and the water's
// base component.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly HashSet<string> pressed = new HashSet<string>();

        public static void SetButtonDown(string name) => pressed.Add(name);
        public static void SetButtonUp(string name) => pressed.Remove(name);
        public static bool GetButton(string name) => pressed.Contains(name);
    }
}

namespace UnityStandardAssets.Water
{
    public class WaterBase : MonoBehaviour { }
}
