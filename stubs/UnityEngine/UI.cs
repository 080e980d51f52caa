// Stand-in for the Unity UI package (UnityEngine.UI): the graphics and controls that src/ reads and sets.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        float fill = 1;
        public Sprite sprite;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0, 1); }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        float min, max = 1, current;
        public float minValue { get => min; set { min = value; this.value = current; } }
        public float maxValue { get => max; set { max = value; this.value = current; } }
        /// <summary>
        /// Raises no onValueChanged event here, unlike Unity's Slider, which invokes it on change.
        /// </summary>
        public float value { get => current; set => current = Mathf.Clamp(value, min, max); }
    }
}
