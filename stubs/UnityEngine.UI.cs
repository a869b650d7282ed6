// Stand-in for Unity's UI (namespace UnityEngine.UI): the state of the images, sliders, buttons
// and texts that the scripts set. A player's click reaches a button's onClick through the host.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0, 1); } }
    }

    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1;
        float current;
        public float value { get { return current; } set { current = Math.Clamp(value, minValue, maxValue); } }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
