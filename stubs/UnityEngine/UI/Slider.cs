// Stand-in for the Unity engine: the UI controls, holding their state and firing their events.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new();

        public float value
        {
            get => current;
            set
            {
                // The range is fixed at 0 to 1 here; Unity's Slider clamps to its minValue and
                // maxValue.
                value = Mathf.Clamp01(value);
                if (value == current) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Toggle : Behaviour
    {
        bool on;
        public UnityEvent<bool> onValueChanged = new();

        public bool isOn
        {
            get => on;
            set
            {
                if (value == on) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Button : Behaviour
    {
        public UnityEvent onClick = new();
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
    }
}
