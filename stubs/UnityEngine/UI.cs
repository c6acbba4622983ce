// Stand-in for the Unity engine: the UI and text components, which hold their state and draw nothing.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public bool IsActive()
        {
            return enabled && gameObject.activeInHierarchy;
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
    }
}

namespace TMPro
{
    public enum TextAlignmentOptions
    {
        Center
    }

    public class TextMeshPro : Component
    {
        public string text;
        public TextAlignmentOptions alignment;
        public float fontSize;
        public Color color;
    }
}
