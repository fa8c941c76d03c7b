// Stand-in for UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems: widgets hold their
// values (clamped as Unity clamps them); a click or a drag comes from the host.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal List<KeyValuePair<Object, Action>> persistent = new List<KeyValuePair<Object, Action>>();
        List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void RemoveListener(UnityAction call) { listeners.Remove(call); }

        public void RemoveAllListeners() { listeners.Clear(); }

        /// <summary>
        /// Invoke is internal here, so only the host can fire the event; in Unity,
        /// UnityEvent.Invoke is public.
        /// </summary>
        internal void Invoke()
        {
            var calls = persistent.ToArray();
            var added = listeners.ToArray();
            foreach (var call in calls)
                if (call.Key) Engine.Call(call.Value);
            foreach (var listener in added)
            {
                var target = listener.Target as Object;
                if ((object)target == null || target) Engine.Call(() => listener());
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive() { return isLive; }
    }

    public class PointerEventData
    {
        public Vector2 position { get; internal set; }
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }

    public interface IDragHandler { void OnDrag(PointerEventData eventData); }

    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }

    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        internal float minValue, maxValue = 1;
        float current;

        public float value
        {
            get { return current; }
            // Only clamps, with no onValueChanged call and no wholeNumbers rounding, both of which
            // Unity's Slider has.
            set { current = Math.Max(minValue, Math.Min(maxValue, value)); }
        }
    }

    public class Toggle : Selectable
    {
        /// <summary>
        /// Only stores the flag; Unity's Toggle also invokes onValueChanged when the value changes.
        /// </summary>
        public bool isOn { get; set; }
    }

    public class InputField : Selectable
    {
        public string text { get; set; } = "";
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
        }

        public class OptionDataList
        {
        }

        internal List<string> options = new List<string>();
        internal bool shown;
        int current;

        public Text itemText { get; internal set; }

        public int value
        {
            get { return current; }
            set { current = Math.Max(0, Math.Min(options.Count - 1, value)); }
        }

        public void AddOptions(List<string> options) { this.options.AddRange(options); }

        public void ClearOptions()
        {
            options.Clear();
            current = 0;
        }

        /// <summary>
        /// Sets a flag only; Unity's Dropdown.Show builds and opens the option list.
        /// </summary>
        public void Show() { shown = true; }

        public void Hide() { shown = false; }
    }

    public abstract class Graphic : UIBehaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1);
    }

    public class Image : Graphic
    {
        float fill = 1;

        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Max(0, Math.Min(1, value)); }
        }

        public Sprite sprite { get; set; }
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";

        public Font font { get; set; }
    }
}
