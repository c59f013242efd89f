// Replaces the framework's XML serializers (not in the repo) with System.Xml.Serialization.
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Braroro.Elvovia.Libs.Serialization
{
    public interface IXmlSerializer
    {
        T Deserialize<T>(string xml);
    }

    public interface IXmlSerializer<T>
    {
        /// <summary>The XML of the value; with an encoding, the declaration names it.</summary>
        string Serialize(T value, Encoding encoding = null);

        bool TryDeserialize(string xml, out T value, out Exception error);
    }

    public class DefaultXmlSerializer : IXmlSerializer
    {
        public T Deserialize<T>(string xml)
        {
            using var reader = new StringReader(xml);
            return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }

    public class XmlSerializer<T> : IXmlSerializer<T>
    {
        private static readonly System.Xml.Serialization.XmlSerializer Serializer = new System.Xml.Serialization.XmlSerializer(typeof(T));

        public string Serialize(T value, Encoding encoding = null)
        {
            using var stream = new MemoryStream();
            using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = encoding ?? new UTF8Encoding(false), Indent = true }))
            {
                Serializer.Serialize(writer, value);
            }

            return (encoding ?? new UTF8Encoding(false)).GetString(stream.ToArray());
        }

        public bool TryDeserialize(string xml, out T value, out Exception error)
        {
            try
            {
                using var reader = new StringReader(xml);
                value = (T)Serializer.Deserialize(reader);
                error = null;
                return true;
            }
            catch (Exception ex)
            {
                value = default;
                error = ex;
                return false;
            }
        }
    }
}
