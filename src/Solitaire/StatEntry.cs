/*
 * Fills one stats row's texts from the saved record for a layout name. With no record, it falls
 * back to showing the name and 0%.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Solitaire
{
    public class StatEntry : MonoBehaviour
    {
        [HideInInspector]
        public string layoutName;
        [SerializeField]
        private Text nameText;
        [SerializeField]
        private Text startedText;
        [SerializeField]
        private Text completedText;
        [SerializeField]
        private Text bestText;

        private StatEntryData data;

        public void Load(string name)
        {
            data = StatEntryData.Load(name);
            if (data != null)
            {
                layoutName = name;
                nameText.text = data.layoutName;
                startedText.text = data.started.ToString();
                completedText.text = data.completed.ToString();
                bestText.text = string.Format("{0}%", (int)data.best);
            }
            else
            {
                // Without a record, the started and completed texts keep whatever they already
                // showed.
                layoutName = name;
                nameText.text = name;
                bestText.text = string.Format("{0}%", 0);
            }

        }
    }
}
