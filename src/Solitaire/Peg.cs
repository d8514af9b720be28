using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Solitaire
{
    public enum PegState
    {
        none,
        empty,
        occupied
    }

    public class Peg : MonoBehaviour, IPointerDownHandler, IPointerEnterHandler, IPointerExitHandler, IPointerUpHandler
    {
        public int x;
        public int y;
        public Image image;
        public bool interactable;

        private PegState _pegState;
        public PegState pegState
        {
            get
            {
                return _pegState;
            }
            set
            {
                _pegState = value;
                image.enabled = value != PegState.none;
                image.sprite = value == PegState.occupied ? PegBoard.pegSprite : PegBoard.emptyImage;
                image.color = new Color(1, 1, 1, 1);
            }
        }

        private void Awake()
        {
            image = GetComponent<Image>();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (!interactable || pegState != PegState.occupied)
                return;
            PegBoard.downPeg = this;
            PegBoard.instance.GetLegalMoves(this);
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (PegBoard.downPeg == null)
                return;
            PegBoard.upPeg = this;
            if (pegState == PegState.empty)
                image.color = new Color(0.5f, 1, 0.5f, 1);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (PegBoard.upPeg != this)
                return;
            PegBoard.upPeg = null;
            if (pegState == PegState.empty)
                image.color = new Color(1, 1, 1, 1);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (PegBoard.downPeg != this)
                return;
            PegBoard.instance.DoPegSwap();
            PegBoard.downPeg = null;
            PegBoard.upPeg = null;
        }
    }
}
