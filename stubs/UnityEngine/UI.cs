// Stand-in of the Unity engine's UI, event and pointer types that the game's scripts use.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = string.Empty;
    }

    public class Scrollbar : Behaviour
    {
        float current;

        public float value
        {
            get { return current; }
            // Clamps to 0..1 as Unity does, but raises no event, unlike Unity's Scrollbar, which
            // invokes onValueChanged when the value changes.
            set { current = Mathf.Clamp(value, 0f, 1f); }
        }
    }

    public class ScrollRect : Behaviour
    {
        public bool horizontal { get; set; } = true;
    }

    public class LayoutElement : Behaviour
    {
        public float preferredWidth { get; set; }
    }

    public class Button : Behaviour { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray())
            {
                call();
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
