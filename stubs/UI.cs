// Stand-in for Unity's UnityEngine.UI and Unity.Mathematics, written from what the scripts of src/ call.
// Not Unity's code. A button's onClick is what the engine calls when the button is clicked.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Button : Component
    {
        public bool interactable = true;
        /// <summary>
        /// A plain delegate here, where Unity's onClick is a UnityEvent used through AddListener.
        /// </summary>
        public System.Action onClick;
    }
}

namespace Unity.Mathematics
{
    public static class math
    {
        public static float smoothstep(float a, float b, float x)
        {
            float t = System.Math.Clamp((x - a) / (b - a), 0f, 1f);
            return t * t * (3 - 2 * t);
        }
    }
}
