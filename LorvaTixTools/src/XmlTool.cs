/*
 * Wraps an XmlDocument tied to a file path, plus static helpers that convert between XML text or
 * streams and DataSet, DataTable or XmlSerializer objects. Editing runs through one shared field,
 * xmlNode. CreateNode makes a detached element, InsertElement adds child elements to it, and
 * AddXmlNode attaches it to the document. SaveXml then writes the document back to the
 * constructor's path. UpdateNode and GetNodeValue also overwrite xmlNode with the node they
 * select, so calling them between CreateNode and AddXmlNode replaces the pending node.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
namespace LorvaTix.Tools
{
    public class XmlTool
    {
        /// <summary>
        /// Set once in the constructor; both SaveXml overloads write to this path.
        /// </summary>
        protected string strXmlPath;
        protected XmlDocument xmlDoc;
        /// <summary>
        /// The working node shared by the edit methods; it holds whichever node was last created or
        /// selected.
        /// </summary>
        protected XmlNode xmlNode;

        public XmlTool(string xmlPath)
        {
            try
            {

                xmlDoc = new XmlDocument();

                strXmlPath = xmlPath;
                // A missing file leaves the document empty with no root; the first node added
                // by AddXmlNode becomes the root.
                if (File.Exists(strXmlPath))
                {
                    xmlDoc.Load(xmlPath);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public string GetInnerXml()
        {
            return xmlDoc.InnerXml;
        }

        /// <summary>
        /// 将XML转换成DataSet
        /// </summary>
        /// <param name="xmlData">Xml字符串</param>
        /// <returns>DataSet</returns>
        public DataSet ConvertXMLToDataSet(string xmlData)
        {
            XmlTextReader xmlReader = null;
            try
            {
                DataSet ds = new DataSet();
                StringReader stream = new StringReader(xmlData);
                xmlReader = new XmlTextReader(stream);
                // With no resolver, the reader does not fetch external DTDs or entities that the
                // input refers to.
                xmlReader.XmlResolver = null;
                ds.ReadXml(xmlReader);
                return ds;
            }
            catch (Exception ex)
            {
                // Any parse failure ends here, so callers must check for a null DataSet.
                string strTest = ex.Message;
                return null;
            }
            finally
            {
                if (xmlReader != null)
                    xmlReader.Close();
            }
        }

        public string ConvertDataTableToXML(DataTable xmlDS)
        {
            XmlTextWriter xmlWriter = null;
            try
            {
                MemoryStream stream = new MemoryStream();
                // Passing false writes no byte-order mark, so the bytes decoded below begin with
                // the XML itself.
                xmlWriter = new XmlTextWriter(stream, new UTF8Encoding(false));
                xmlDS.WriteXml(xmlWriter);
                int count = (int)stream.Length;
                byte[] arr = new byte[count];
                stream.Seek(0, SeekOrigin.Begin);
                stream.Read(arr, 0, count);
                UTF8Encoding utf = new UTF8Encoding();
                return utf.GetString(arr).Trim();
            }
            catch
            {
                // Any write failure gives an empty string instead of an exception.
                return String.Empty;
            }
            finally
            {
                if (xmlWriter != null)
                    xmlWriter.Close();
            }
        }

        /// <summary>
        /// XML型文字列をクラスへ変換
        /// </summary>
        public static object Deserialize<T>(string xml)
        {
            try
            {
                // Returns null on any failure; on success the caller must cast the object to T.
                using (var stringReader = new StringReader(xml))
                {
                    var serializer = new XmlSerializer(typeof(T));
                    return serializer.Deserialize(stringReader);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// XML型Streamをクラスへ変換
        /// </summary>
        public static object Deserialize<T>(Stream stream)
        {
            // Unlike the string overload, errors propagate, and reading starts at the stream's
            // current position.
            var serializer = new XmlSerializer(typeof(T));
            return serializer.Deserialize(stream);

        }

        public static string Serializer<T>(Object obj)
        {
            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            try
            {
                serializer.Serialize(stream, obj);
            }
            catch (InvalidOperationException e)
            {
                throw;
            }
            // Serialize leaves the position at the end; without rewinding, ReadToEnd would return
            // an empty string.
            stream.Position = 0;
            StreamReader sr = new StreamReader(stream);
            string result = sr.ReadToEnd();
            sr.Dispose();
            stream.Dispose();
            return result;
        }

        /// <summary>
        /// クラスをXML型MemoryStreamへ変換
        /// </summary>
        public static MemoryStream SerializerToStream<T>(Object obj)
        {
            MemoryStream stream = new MemoryStream();
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            try
            {
                serializer.Serialize(stream, obj);
            }
            catch (InvalidOperationException e)
            {
                throw;
            }
            // The caller receives the stream at position 0 and must dispose it.
            stream.Position = 0;
            return stream;
        }

        public void CreateNode(string nodeName)
        {
            // The element has an empty namespace URI and stays outside the tree until AddXmlNode.
            xmlNode = xmlDoc.CreateNode(XmlNodeType.Element, nodeName, String.Empty);
        }

        public void InsertElement(string element, string content)
        {
            XmlElement ele_1 = xmlDoc.CreateElement(element);
            ele_1.InnerText = content;
            // Needs CreateNode first; otherwise the element goes into whatever node xmlNode last
            // held.
            xmlNode.AppendChild(ele_1);
        }

        public void AddXmlNode()
        {
            // The first node added to an empty document becomes the root. For example,
            // CreateNode("Item"), InsertElement("Name","A") and AddXmlNode give the root
            // <Item><Name>A</Name></Item>, and any later node is appended inside Item.
            if (xmlDoc.DocumentElement == null)
                xmlDoc.AppendChild(xmlNode);
            else
                xmlDoc.DocumentElement.AppendChild(xmlNode);
        }

        public void DeleteNode(string nodePath)
        {
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes(nodePath);
            XmlNode node = xmlNodeList.Item(0);
            // Only the first match is removed, from whichever parent holds it; no match removes
            // nothing.
            if (node != null)
                node.ParentNode.RemoveChild(node);
        }

        public void UpdateNode(string nodePath, string childName, string value)
        {
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes(nodePath);

            // Only the first XPath match is used, and its first child element named childName is
            // changed. If either is missing, a NullReferenceException is thrown.
            xmlNode = xmlNodeList.Item(0);
            xmlNode[childName].InnerText = value;

        }

        public string GetNodeValue(string nodePath, string childName)
        {
            XmlNodeList xmlNodeList = xmlDoc.SelectNodes(nodePath);
            xmlNode = xmlNodeList.Item(0);
            // Uses the same lookup as UpdateNode and likewise leaves xmlNode on the matched node.
            return xmlNode[childName].InnerText;
        }

        public void SaveXml()
        {
            try
            {
                xmlDoc.Save(strXmlPath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void SaveXml(Stream xml)
        {
            try
            {
                // Loading replaces the whole in-memory document, dropping unsaved edits, before
                // the file is overwritten.
                xmlDoc.Load(xml);
                xmlDoc.Save(strXmlPath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
