// Stand-in for Unity's UI components (see Values.cs): they hold what a screen would show.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color;
    }
}
