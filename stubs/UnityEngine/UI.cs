// Stand-in for Unity's UI components (Image, Text, Slider, ScrollRect) and UnityEvent, written from the game's and the scenes' calls.
using System;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        UnityAction<T0> calls;

        public void AddListener(UnityAction<T0> call)
        {
            calls += call;
        }

        public void Invoke(T0 arg0)
        {
            calls?.Invoke(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1f;
        public Color color = Color.white;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    // Setting value clamps it and calls the listeners when it changed, as in Unity.
    public class Slider : Behaviour
    {
        public SliderEvent onValueChanged = new SliderEvent();
        float current;

        public float value
        {
            get { return current; }
            set
            {
                float v = Math.Clamp(value, 0f, 1f);
                if (v != current)
                {
                    current = v;
                    onValueChanged.Invoke(v);
                }
            }
        }

        public class SliderEvent : UnityEvent<float>
        {
        }
    }

    public class ScrollRect : Behaviour
    {
        public float horizontalNormalizedPosition;

        public Vector2 normalizedPosition
        {
            set { horizontalNormalizedPosition = value.x; }
        }
    }
}
