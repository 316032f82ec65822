// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems): Selectable, Button, Slider,
// Image and Text keep their values; Select() makes the object the EventSystem's selected one.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();
        public GameObject currentSelectedGameObject { get; internal set; }
    }
}

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public void Select() => EventSystem.current.currentSelectedGameObject = gameObject;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        public float minValue, maxValue = 1;
        [SerializeField] float m_Value;

        /// <summary>Kept between minValue and maxValue.</summary>
        public float value { get => Mathf.Clamp(m_Value, minValue, maxValue); set => m_Value = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Text : MonoBehaviour
    {
        public string text;
        public Color color;
    }
}
