// Stand-in for the Unity engine: the UI text that shows a label or a subtitle.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";

        public override string ToString()
        {
            return "Text \"" + text + "\"";
        }
    }
}
