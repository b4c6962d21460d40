// Stand-in for Unity's UI components that the scripts use (UnityEngine.UI).
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour { }
}
