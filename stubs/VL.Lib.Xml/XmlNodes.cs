// Stand-in for VL.Lib.Xml.XmlNodes: taking an XDocument apart.
using System.Xml.Linq;

namespace VL.Lib.Xml
{
    public static class XmlNodes
    {
        /// <summary>The root element, the declaration and the document type of a document.</summary>
        public static void SplitXDocument(XDocument document, out XElement root, out object declaration, out object documentType)
        {
            root = document?.Root;
            declaration = document?.Declaration;
            documentType = document?.DocumentType;
        }
    }
}
