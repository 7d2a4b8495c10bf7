// Stand-in for the Unity engine's UI text (UnityEngine.UI.Text): it holds what the scripts write
// and draws nothing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public int fontSize = 14;
        public Color color = Color.black;
    }
}
