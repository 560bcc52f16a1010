/*
 * Defines the request HEADER type, which adds no fields to the inherited header.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    [XmlRoot(ElementName = "HEADER")]
    public class TruyVanTBTHeaderRequest : HeaderRequestResponse_TruyVan
    {
    }
}
