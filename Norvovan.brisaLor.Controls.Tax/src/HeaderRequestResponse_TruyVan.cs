/*
 * Adds nothing to the base header, so it serializes exactly the inherited fields.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    public class HeaderRequestResponse_TruyVan : HeaderRequestResponse
    {
    }
}
