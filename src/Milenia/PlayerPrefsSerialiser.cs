using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace Milenia
{
    public static class PlayerPrefsSerialiser
    {
        public static void Save(string key, object value)
        {
            StringWriter writer = new StringWriter();
            new XmlSerializer(value.GetType()).Serialize(writer, value);
            PlayerPrefs.SetString(key, writer.ToString());
            PlayerPrefs.Save();
        }

        public static T Load<T>(string key) where T : class
        {
            if (!PlayerPrefs.HasKey(key))
                return null;
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(PlayerPrefs.GetString(key)));
        }
    }
}
