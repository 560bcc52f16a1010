/*
 * Maps a request BODY element that holds a single ROW child.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "BODY")]
    public class TruyVanTBTBodyRequest
    {
        [XmlElement(ElementName = "ROW")]
        public TruyVanTBTRowRequest Row { get; set; }
    }
}
