// Stand-in for part of Unity's engine: the UI Image and Text (nothing is drawn).
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Text : Behaviour
    {
        public string text;
    }
}
