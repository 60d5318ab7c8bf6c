// Stand-in for Unity Standard Assets' CrossPlatformInput: named virtual axes, and a touch button that holds its
// axis at axisValue while pressed and at 0 after release.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }
        public static void SetAxis(string name, float value) { axes[name] = value; }
    }

    public class AxisTouchButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public string axisName = "Vertical";
        public float axisValue = 1f;
        public void OnPointerDown(PointerEventData data) { CrossPlatformInputManager.SetAxis(axisName, axisValue); }
        public void OnPointerUp(PointerEventData data) { CrossPlatformInputManager.SetAxis(axisName, 0f); }
    }
}
