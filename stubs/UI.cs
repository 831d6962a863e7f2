// Stand-ins for the engine's UI components (Image, Text, Button): they hold what they show.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Color color = Color.white;

        public float fillAmount
        {
            get { return fill; }
            set { fill = System.Math.Clamp(value, 0, 1); }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour { }
}
