// Stand-in for Unity's UI slider.
using System;

namespace UnityEngine.UI
{
    /// <summary>
    /// Keeps its value within min and max, also when either changes, and tells onValueChanged of
    /// every change of value.
    /// </summary>
    public class Slider
    {
        float min, max = 1, current;
        public bool enabled = true;
        public event Action<float> onValueChanged;

        public float minValue
        {
            get => min;
            set
            {
                min = value;
                this.value = current;
            }
        }

        public float maxValue
        {
            get => max;
            set
            {
                max = value;
                this.value = current;
            }
        }

        public float value
        {
            get => current;
            set
            {
                float clamped = MathF.Min(MathF.Max(value, min), max);
                if (clamped == current)
                {
                    return;
                }
                current = clamped;
                onValueChanged?.Invoke(current);
            }
        }

        /// <summary>
        /// Where the value stands between min and max, 0 when they are equal.
        /// </summary>
        public float normalizedValue
        {
            get => max == min ? 0 : (current - min) / (max - min);
            set => this.value = min + value * (max - min);
        }
    }
}
