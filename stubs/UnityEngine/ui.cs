// Stand-in for the Unity engine's UI components, with only what the scripts use.
using System;

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float current;

        // Kept between 0 and 1, as the default slider keeps it.
        public float value
        {
            get { return current; }
            set { current = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
    }
}
