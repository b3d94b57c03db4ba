// Stand-in for the engine's UI components (UnityEngine.UI): only the members the scripts call.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Image : Component
    {
        public Color color;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Button : Component { }

    public class InputField : Component
    {
        public string text;
    }
}
