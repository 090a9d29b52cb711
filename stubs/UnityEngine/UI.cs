// Stand-in for the Unity engine (not the engine): the UI slider.
using System;

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        private float current;

        public float minValue = 0f;
        public float maxValue = 1f;
        public bool wholeNumbers;
        public SliderEvent onValueChanged = new SliderEvent();

        // Kept within minValue..maxValue, whole when wholeNumbers; the listeners hear of a change
        public float value
        {
            get => current;
            set
            {
                float next = Mathf.Clamp(wholeNumbers ? (float)Math.Round(value) : value, minValue, maxValue);
                if (next != current)
                {
                    current = next;
                    onValueChanged.Invoke(next);
                }
            }
        }

        public class SliderEvent
        {
            private Action<float> listeners;

            public void AddListener(Action<float> call)
            {
                listeners += call;
            }

            public void Invoke(float arg)
            {
                listeners?.Invoke(arg);
            }
        }
    }
}
