/*
 * Per-layout stats, serialized into PlayerPrefs through PlayerPrefsSerialiser and keyed by
 * layoutName, so layoutName must be set before Save. Callers treat a null result from Load as no
 * saved record.
 */
using Milenia;
using System;

namespace Solitaire
{
    [Serializable]
    public class StatEntryData
    {
        public string layoutName;
        public int started;
        public int completed;
        public float best;
        public bool easy;

        public void Save()
        {
            PlayerPrefsSerialiser.Save(layoutName, this);
        }

        public static StatEntryData Load(string name)
        {
            return PlayerPrefsSerialiser.Load<StatEntryData>(name);
        }

        public override string ToString()
        {
            return string.Format("Name {0}, Started {1}, Complete {2}, Best {3}", layoutName, started, completed, best);
        }
    }
}
