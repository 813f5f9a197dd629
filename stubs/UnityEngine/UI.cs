// A stand-in for the Unity engine, not the engine: UI texts and images that print their changes.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        string shown = "";
        /// <summary>
        /// This starts black, whereas Unity's Graphic colour defaults to white.
        /// </summary>
        Color tint = new Color(0, 0, 0);

        public string text
        {
            get => shown;
            set
            {
                if (Engine.Changed(ref shown, value))
                {
                    Engine.Print($"{name}: \"{value}\"");
                }
            }
        }

        public Color color
        {
            get => tint;
            set
            {
                if (Engine.Changed(ref tint, value))
                {
                    Engine.Print($"{name}: colour {value}");
                }
            }
        }
    }

    public class Image : Behaviour
    {
        Sprite shown;

        public Sprite sprite
        {
            get => shown;
            set
            {
                if (Engine.Changed(ref shown, value))
                {
                    Engine.Print($"{name}: sprite {value?.name}");
                }
            }
        }
    }
}
