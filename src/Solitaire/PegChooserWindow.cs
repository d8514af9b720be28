/*
 * Holds the peg sprites and turns the saved peg colour back into a sprite and colour pair; on
 * Escape the window deactivates its whole root object.
 */
using UnityEngine;

namespace Solitaire
{
    public struct PegColour
    {
        public Sprite sprite;
        public Color colour;

        public PegColour(Sprite sprite, Color colour)
        {
            this.sprite = sprite;
            this.colour = colour;
        }
    }

    public class PegChooserWindow : MonoBehaviour
    {
        [SerializeField]
        private Sprite[] pegSprites;
        void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                transform.root.gameObject.SetActive(false);
            }
        }

        public PegColour LoadPegColour()
        {
            // The saved value is an eight-digit RGBA hex string, as PegChooserButton writes it;
            // the same default string is used when nothing is saved.
            string html = PlayerPrefs.GetString("Peg", "FFAA12FF");
            Color colour;
            ColorUtility.TryParseHtmlString("#" + html, out colour);
            Sprite sprite = pegSprites[0];
            // Picks the sprite by exact string match. Any other saved value falls back to
            // pegSprites[0], while the colour still comes from parsing the string.
            switch (html)
            {
                case "FFAA12FF": sprite = pegSprites[0]; break;
                case "FF0000FF": sprite = pegSprites[1]; break;
                case "00F4FFFF": sprite = pegSprites[2]; break;
                case "F103FFFF": sprite = pegSprites[3]; break;
                case "DDFF0DFF": sprite = pegSprites[4]; break;
                case "4AA8F7FF": sprite = pegSprites[5]; break;
            }
            return new PegColour(sprite, colour);
        }
    }
}
