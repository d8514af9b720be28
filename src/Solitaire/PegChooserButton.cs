/*
 * On click, applies this button's image sprite and particle colour to the board and hides the
 * chooser's root object. It then saves the colour as an RGBA hex string, which PegChooserWindow
 * maps back to a sprite.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Solitaire
{
    public class PegChooserButton : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField]
        private Color particleColour;

        public void OnPointerClick(PointerEventData eventData)
        {
            PegBoard.instance.SetPegColour(GetComponent<Image>().sprite);
            PegBoard.instance.particle.startColor = particleColour;
            transform.root.gameObject.SetActive(false);
            PlayerPrefs.SetString("Peg", ColorUtility.ToHtmlStringRGBA(particleColour));
            PlayerPrefs.Save();
        }
    }
}
