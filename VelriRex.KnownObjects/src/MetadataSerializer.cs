using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace VelriRex.KnownObjects
{
    /// <summary>
    /// XML conversion for metadata objects through XmlSerializer. T needs a public parameterless
    /// constructor.
    /// </summary>
    public class MetadataSerializer
    {
        /// <summary>
        /// Serializes an object of type T in to an xml string
        /// </summary>
        /// <typeparam name="T">Any class type</typeparam>
        /// <param name="objectToSerialize">Object to serialize</param>
        /// <returns>Xml string</returns>
        public static string Serialize<T>(T objectToSerialize) where T : new()
        {
            string xmlString = string.Empty;
            // A null argument is serialized as a default instance, so the result is never empty
            // XML.
            if (objectToSerialize == null) objectToSerialize = new T();
            using (StringWriter sw = new StringWriter())
            {
                XmlSerializer xz = new XmlSerializer(typeof(T));
                xz.Serialize(sw, objectToSerialize);
                try
                {
                    xmlString = sw.ToString();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            return xmlString;
        }

        /// <summary>
        /// Deserializes an xml string in to an object of Type T
        /// </summary>
        /// <typeparam name="T">Any class type</typeparam>
        /// <param name="xml">Xml as string to deserialize from</param>
        /// <returns>Newly created object of Type T</returns>
        public static T Deserialize<T>(string xml) where T : new()
        {
            T objectDeserialized = new T();

            // Null or empty XML gives a default instance instead of an error; malformed XML throws
            // from the serializer.
            if (string.IsNullOrEmpty(xml)) return objectDeserialized;

            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

            using (StringReader sr = new StringReader(xml))
            {
                using (XmlReader reader = XmlReader.Create(sr))
                {
                        objectDeserialized = (T)xmlSerializer.Deserialize(reader);
                }
            }
            return objectDeserialized;
        }

    }
}
