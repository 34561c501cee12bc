// Stand-in for Mono.Xml.SecurityParser, which Unity's runtime ships: XML text to a SecurityElement tree.
using System.Security;
using System.Xml;

namespace Mono.Xml
{
    public class SecurityParser
    {
        private SecurityElement m_root;

        /// <summary>Parses the document; attribute values and text are kept escaped, as SecurityElement stores them.</summary>
        public void LoadXml(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            m_root = Convert(doc.DocumentElement);
        }

        public SecurityElement ToXml() => m_root;

        private static SecurityElement Convert(XmlElement node)
        {
            SecurityElement e = new SecurityElement(node.Name);
            foreach (XmlAttribute a in node.Attributes)
            {
                e.AddAttribute(a.Name, SecurityElement.Escape(a.Value));
            }
            string text = null;
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child is XmlElement ce)
                {
                    e.AddChild(Convert(ce));
                }
                else if (child is XmlText || child is XmlCDataSection)
                {
                    text += child.Value;
                }
            }
            if (text != null)
            {
                e.Text = SecurityElement.Escape(text);
            }
            return e;
        }
    }
}
