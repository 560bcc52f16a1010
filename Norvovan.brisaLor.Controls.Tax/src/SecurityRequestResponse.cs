/*
 * Wraps the SIGNATURE element; its constructor pre-creates an empty signature so callers can fill
 * its fields without a null check.
 */
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    public class SecurityRequestResponse
    {
        [XmlElement(ElementName = "SIGNATURE")]
        public SecuritySignatureRequestResponse Signature { get; set; }

        public SecurityRequestResponse()
        {
            Signature = new SecuritySignatureRequestResponse();
        }
    }
}
