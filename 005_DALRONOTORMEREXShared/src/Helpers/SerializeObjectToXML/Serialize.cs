/*
 * Converts an object of type T to an XML string and back with XmlSerializer, using an in-memory
 * writer and reader.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace DALRONO.TORMEREX.Shared.Helpers.SerializeObjectToXML
{
    ///<summary>
    /// Turns an object into XML text and back with the XmlSerializer.
    ///</summary>
    public class Serialize : IDisposable
    {
        public string SerializeObject<T>(T obj)
        {
            // The serializer is built for the static type T, so an object of a derived type passed
            // as T is rejected unless XmlSerializer knows that type.
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, obj);
                return writer.ToString();
            }
        }

        public T DeserializeObject<T>(string xml)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringReader reader = new StringReader(xml))
            {
                return (T)serializer.Deserialize(reader);
            }
        }

        public void Dispose()
        {
            // Nothing is held, so Dispose only suppresses finalization. It lets the class sit in a
            // using block.
            GC.SuppressFinalize(this);
        }
    }
}
