/*
 * Static helpers that write an object of type T to an XML file and read one back, both using
 * XmlSerializer.
 */
using UnityEngine;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class XmlUtil {

    public static T Seialize<T>(string filename, T data)
    {
        // FileMode.Create replaces any existing file. The same data object is returned afterwards.
        using (FileStream fs = new FileStream(filename, FileMode.Create))
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            serializer.Serialize(fs, data);
        }
        return data;
    }

    public static T Deserialize<T>(string filename)
    {
        // FileMode.Open throws FileNotFoundException when the file is missing.
        using (FileStream fs = new FileStream(filename, FileMode.Open))
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // With a null resolver, external references such as DTD entities are not fetched while
            // reading.
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(fs, settings))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(reader);
            }
        }
    }
}
