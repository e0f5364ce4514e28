/*
 * Extension methods that turn an object into an XML string and back, using XmlSerializer for the
 * static type T. Deserialize reads through an XmlReader that ignores DTDs and has no resolver, so
 * external references are not loaded. Malformed text makes XmlSerializer throw
 * InvalidOperationException.
 */
using System.IO;
using System.Xml;
public static class SaveHelper
{
    
    public static string Serialize<T>(this T toSerialize)
    {
        System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
        StringWriter textWriter = new StringWriter();
        xmlSerializer.Serialize(textWriter, toSerialize);
        return textWriter.ToString();
    }
    public static T Deserialize<T>(this string toDeserialize)
    {
        System.Xml.Serialization.XmlSerializer xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(T));
        StringReader textReader = new StringReader(toDeserialize);
        XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
        using (XmlReader xmlReader = XmlReader.Create(textReader, settings))
        {
            return (T)xmlSerializer.Deserialize(xmlReader);
        }
    }

}
