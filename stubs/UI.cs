// Stand-in of Unity's UI and events (not Unity): labels, pictures, buttons, toggles and sliders
// hold their state; toggles and sliders raise onValueChanged when their value changes.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private readonly List<Action> calls = new List<Action>();
        public void AddListener(Action call) { calls.Add(call); }
        public void Invoke() { foreach (Action call in calls.ToArray()) call(); }
    }

    public class UnityEvent<T>
    {
        private readonly List<Action<T>> calls = new List<Action<T>>();
        public void AddListener(Action<T> call) { calls.Add(call); }
        public void Invoke(T value) { foreach (Action<T> call in calls.ToArray()) call(value); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour { }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
    }

    public class Toggle : Behaviour
    {
        private bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return on; }
            set { if (on != value) { on = value; onValueChanged.Invoke(value); } }
        }
    }

    public class Slider : Behaviour
    {
        private float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return current; }
            // Unity's Slider clamps value to minValue..maxValue, 0 to 1 by default; this stub
            // stores any float.
            set { if (current != value) { current = value; onValueChanged.Invoke(value); } }
        }
    }
}
