// Stand-in for the Unity engine, not Unity's code: UI sliders and buttons, and their events.
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;

        public void AddListener(Action call) => listeners += call;

        public void Invoke() => listeners?.Invoke();
    }

    public class UnityEvent<T0>
    {
        Action<T0> listeners;

        public void AddListener(Action<T0> call) => listeners += call;

        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Slider : Component
    {
        float current;
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                // No clamping here; Unity clamps value to minValue and maxValue, 0 to 1 by
                // default.
                if (value == current) return;
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Button : Component
    {
        public readonly UnityEvent onClick = new UnityEvent();
    }
}
