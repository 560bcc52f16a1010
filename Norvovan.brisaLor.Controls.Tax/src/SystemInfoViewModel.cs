/*
 * Maps the SYSTEM_INFO element: an integer MSG_TYPE plus string sequence IDs and an error note.
 * MSG_TYPE is always written because an int cannot be null, and it defaults to 0.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "SYSTEM_INFO")]
    public class SystemInfoViewModel
    {
        [XmlElement(ElementName = "MSG_TYPE")]
        public int MsgType { get; set; }
        [XmlElement(ElementName = "SEQ_ID")]
        public string SeqId { get; set; }
        [XmlElement(ElementName = "SEQ_REFID")]
        public string SeqRefid { get; set; }
        [XmlElement(ElementName = "ERROR_NOTE")]
        public string ErrorNote { get; set; }
    }
}
