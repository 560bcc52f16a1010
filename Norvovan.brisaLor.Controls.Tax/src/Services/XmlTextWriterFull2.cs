/*
 * Provides two XML writers that always write an explicit end tag, giving <X></X> instead of <X />,
 * because WriteEndElement calls WriteFullEndElement.
 */
using System.Text;
using System.Xml;

namespace Norvovan.brisaLor.Controls.Tax.Services
{
    public class XmlTextWriterFull2 : XmlWrappingWriter
    {
        public XmlTextWriterFull2(XmlWriter baseWriter)
          : base(baseWriter)
        { }

        public override void WriteEndElement()
        {
            // Overridden to call WriteFullEndElement instead.
            base.WriteFullEndElement();
        }
    }

    public class MyXmlTextWriter : XmlTextWriter
    {
        /// <summary>
        /// Writes UTF-8 to the given stream.
        /// </summary>
        public MyXmlTextWriter(System.IO.Stream stream)
            : base(stream, System.Text.Encoding.UTF8)
        { }
        public override void WriteEndElement()
        {
            base.WriteFullEndElement();
        }
    }
}
