// Stand-in for Unity's UI, EventSystems and Audio namespaces: the members src/ calls. Toggle,
// Slider and InputField raise their events as Unity's do.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>A Unity event with one argument; the input commands raise it as the player would.</summary>
    public class UnityEvent<T>
    {
        private readonly List<Action<T>> _listeners = new List<Action<T>>();

        public void AddListener(Action<T> call)
        {
            _listeners.Add(call);
        }

        public void Invoke(T arg)
        {
            foreach (Action<T> listener in _listeners.ToArray()) listener(arg);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }
    }

    public class Text : Graphic
    {
        public string text { get; set; }
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }

    public class Selectable : Behaviour
    {
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        private bool _isOn;
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value) return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class Slider : Selectable
    {
        private float _value;
        private float _maxValue = 1f;
        public readonly UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get { return _value; }
            set
            {
                float clamped = Math.Clamp(value, 0f, _maxValue);
                if (_value == clamped) return;
                _value = clamped;
                onValueChanged.Invoke(clamped);
            }
        }

        public float maxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                this.value = _value;
            }
        }
    }

    public class InputField : Selectable
    {
        public readonly UnityEvent<string> onEndEdit = new UnityEvent<string>();

        public string text { get; set; } = string.Empty;

        /// <summary>
        /// Does nothing here; in Unity it focuses the field for typing.
        /// </summary>
        public void ActivateInputField()
        {
        }
    }

    public class Scrollbar : Selectable
    {
        public float value { get; set; }
    }

    public class ScrollRect : Behaviour, EventSystems.IBeginDragHandler
    {
        /// <summary>
        /// Empty here; Unity's ScrollRect starts dragging its content.
        /// </summary>
        public virtual void OnBeginDrag(EventSystems.PointerEventData eventData)
        {
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerEnter { get; set; }
        public Vector2 position { get; set; }
    }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.Audio
{
    using System.Collections.Generic;

    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> _values = new Dictionary<string, float>();

        /// <summary>
        /// Always true, unlike Unity, which returns false for a name the mixer does not expose.
        /// Nothing here reads the stored values back.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            _values[name] = value;
            return true;
        }
    }

    /// <summary>No sound is mixed: moving to a snapshot changes nothing that can be heard.</summary>
    public class AudioMixerSnapshot : Object
    {
        public void TransitionTo(float timeToReach)
        {
        }
    }
}
