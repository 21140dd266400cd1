// Stand-in for Unity's UI and event system (see Objects.cs): the components that src/ reads and
// the click interface; the host calls the button handlers and OnPointerClick itself.

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
        public Color color;
    }

    public class Image : Component
    {
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Button : Component { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Component { }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
