/*
 * Reuses ThamSoTruyVan unchanged and only gives it the THAMSO root element name.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "THAMSO")]
    public class TruyVanNVTCThamSo : ThamSoTruyVan
    {
    }
}
