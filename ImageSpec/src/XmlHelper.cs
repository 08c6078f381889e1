/*
 * Saves an object of type T to an XML file through XmlSerializer and loads such a file back as a
 * T; a file written by ModelToXml<T> reads back with XmlToModel<T> given the same T.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ImageSpec
{
    /// <summary>
    /// Xml反序列化
    /// </summary>
    public class XmlHelper
    {
        /// <summary> 
        /// 将一个对象序列化为XML字符串 
        /// </summary> 
        /// <param name="fileName">存储路径</param>
        /// <param name="model">对象</param>       
        public static void ModelToXml<T>(string fileName, T model)
        {
            string dir = Path.GetDirectoryName(fileName);
            // Creates any missing parent folders so the StreamWriter below can open the file.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            TextWriter writer = null;
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(T));
                // StreamWriter overwrites an existing file at this path rather than appending to
                // it.
                writer = new StreamWriter(fileName);
                ser.Serialize(writer, model);
            }
            catch (Exception ex) { throw ex; }
            finally
            {
                if (writer != null)
                    writer.Close();

                writer?.Dispose();
            }
        }

        /// <summary> 
        /// 将一个XML字符串序列化为对象
        /// </summary> 
        /// <param name="fileName">存储路径</param> 
        public static object XmlToModel<T>(string fileName)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, the document loads without fetching external DTDs or entities
                // it references.
                doc.XmlResolver = null;
                doc.Load(fileName);

                using (StringReader reader = new StringReader(doc.InnerXml))
                {
                    XmlSerializer ser = new XmlSerializer(typeof(T));
                    // The result comes back typed as object, so callers must cast it to T.
                    return ser.Deserialize(reader);
                }
            }

            catch (Exception ex) { throw ex; }
        }
    }
}
