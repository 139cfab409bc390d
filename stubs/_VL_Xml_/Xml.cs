// Stand-in for the generated VL.Xml library (_VL_Xml_): the XML file reader and writer nodes and
// the default XElement. System.Xml.Linq does the work.
using VL.Core;
using VL.Lib.IO;

namespace _VL_Xml_.System.XML.XElement
{
    public static class _Operations_
    {
        /// <summary>An empty element named "Element".</summary>
        public static global::System.Xml.Linq.XElement CreateDefault() => new global::System.Xml.Linq.XElement("Element");
    }
}

namespace _VL_Xml_.System.XML
{
    /// <summary>Reads an XML file (when read is set, or on the first call) and hands out its root element.</summary>
    public class XmlReaderNode : VLObject, global::System.IDisposable
    {
        global::System.Xml.Linq.XElement element;
        bool hasRead;

        XmlReaderNode(NodeContext context) : base(context, NewIdentity()) { }

        public static XmlReaderNode Create(NodeContext nodeContext) => new XmlReaderNode(nodeContext);
        public static XmlReaderNode CreateDefault() => new XmlReaderNode(NodeContext.Default);

        public XmlReaderNode Update(Path filePath, bool read, out global::System.Xml.Linq.XElement element)
        {
            // An empty path, a missing or a bad file throws.
            if (read || !hasRead)
            {
                hasRead = true;
                this.element = global::System.Xml.Linq.XDocument.Load((string)filePath).Root;
            }
            element = this.element;
            return this;
        }

        /// <summary>Nothing is held open (the file is read at once).</summary>
        public void Dispose()
        {
        }
    }

    /// <summary>Writes the element as an XML document to the file when write is set.</summary>
    public class XMLWriter_K3RuV8m5vRVMCM7TAI7w2R : VLObject, global::System.IDisposable
    {
        XMLWriter_K3RuV8m5vRVMCM7TAI7w2R(NodeContext context) : base(context, NewIdentity()) { }

        public static XMLWriter_K3RuV8m5vRVMCM7TAI7w2R Create(NodeContext nodeContext) => new XMLWriter_K3RuV8m5vRVMCM7TAI7w2R(nodeContext);
        public static XMLWriter_K3RuV8m5vRVMCM7TAI7w2R CreateDefault() => new XMLWriter_K3RuV8m5vRVMCM7TAI7w2R(NodeContext.Default);

        public XMLWriter_K3RuV8m5vRVMCM7TAI7w2R Update(Path filePath, global::System.Xml.Linq.XElement element, bool write)
        {
            if (write && element != null)
                new global::System.Xml.Linq.XDocument(element).Save((string)filePath);
            return this;
        }

        /// <summary>Nothing is held open (the file is written at once).</summary>
        public void Dispose()
        {
        }
    }
}
