// Stand-in for the Unity engine (not Unity's code): the UI components and pointer events the scripts use.
using System;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        // The scene's click wiring, as a plain delegate.
        public Action onClick;
    }

    public class Toggle : Behaviour
    {
        bool on;
        public Action<bool> onValueChanged;

        public bool isOn
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                onValueChanged?.Invoke(value);
            }
        }
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize;
        public int constraintCount;

        /// <summary>
        /// Unity's GridLayoutGroup lays out RectTransforms with spacing, padding and a constraint
        /// mode; this stub sets localPosition every Update, always treating constraintCount as a
        /// column count.
        /// </summary>
        void Update()
        {
            int cell = 0;
            foreach (Transform child in transform.children)
                if (child.gameObject.activeSelf)
                {
                    child.localPosition = new Vector3(cell % constraintCount * cellSize.x, -(cell / constraintCount) * cellSize.y, 0);
                    cell++;
                }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }

    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }

    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
