// Stand-in for the COM library MSXML2: the node interface the controls call, and a plain class over System.Xml.
using System.Xml;

namespace MSXML2
{
    public interface IXMLDOMNode
    {
        IXMLDOMNode parentNode { get; }

        string xml { get; }
    }

    /// <summary>
    /// An <see cref="IXMLDOMNode"/> over a <see cref="XmlNode"/>, as the host hands it in.
    /// </summary>
    public class XmlDomNode : IXMLDOMNode
    {
        private readonly XmlNode node;

        public XmlDomNode(XmlNode node)
        {
            this.node = node;
        }

        public IXMLDOMNode parentNode => node.ParentNode == null ? null : new XmlDomNode(node.ParentNode);

        public string xml => node.OuterXml;
    }
}
