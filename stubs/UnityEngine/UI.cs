// Stand-in for Unity's UI components (namespace UnityEngine.UI): only what the game's scripts
// touch. Nothing is drawn; Engine.Describe tells what they would show.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}
