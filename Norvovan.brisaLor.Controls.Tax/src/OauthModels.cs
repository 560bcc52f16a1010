using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    /// <summary>
    /// Settings of the exchange with the tax authority, and the OAuth token it answers with.
    /// </summary>
    public class OauthModels
    {
        [XmlRoot(ElementName = "TaxApiSettings")]
        public class OauthConfig
        {
            /// <summary>Token endpoint of the OAuth server.</summary>
            public string oauthUrl { get; set; }
            public string clientId { get; set; }
            public string clientSecret { get; set; }
            /// <summary>SOAP endpoint of the tax authority's service.</summary>
            public string baseUrl_TCT { get; set; }
            /// <summary>Base of the links to shared dossier files written into HSPL_VEDAT.</summary>
            public string baseUrl_TNMT_ShareFile { get; set; }
            /// <summary>Account written into SECURITY.</summary>
            public string username { get; set; }
            public string password { get; set; }
            public string logFolder { get; set; }
        }

        [DataContract]
        public class TokenResponse
        {
            [DataMember(Name = "access_token")]
            public string AccessToken { get; set; }
            [DataMember(Name = "token_type")]
            public string TokenType { get; set; }
            [DataMember(Name = "expires_in")]
            public int ExpiresIn { get; set; }
        }
    }
}
