using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Norvovan.brisaLor.Controls.Tax.ApiModels;
using static Norvovan.brisaLor.Controls.Tax.ApiModels.OauthModels;

namespace Norvovan.brisaLor.Controls.Tax.Services
{
    /// <summary>
    /// Settings, OAuth token, SOAP templates, XML (de)serialization, SECURITY block and log of the
    /// exchange with the tax authority. The settings come from TaxApiSettings.xml beside this
    /// assembly; the SOAP templates from its Templates folder.
    /// </summary>
    public class OauthService
    {
        static readonly string baseFolder = Path.GetDirectoryName(typeof(OauthService).Assembly.Location);

        public static OauthConfig config = (OauthConfig)new XmlSerializer(typeof(OauthConfig)).Deserialize(new StringReader(File.ReadAllText(Path.Combine(baseFolder, "TaxApiSettings.xml"))));

        /// <summary>
        /// Gets a token with the client credentials and returns a client aimed at the SOAP service
        /// that carries it and accepts the given content type ("xml", "json").
        /// </summary>
        public static HttpClient getHttpClientResource(string contentType)
        {
            TokenResponse token;
            using (var tokenClient = new HttpClient())
            {
                var request = new HttpRequestMessage(HttpMethod.Post, config.oauthUrl)
                {
                    Content = new FormUrlEncodedContent(new Dictionary<string, string> { { "grant_type", "client_credentials" } })
                };
                request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(config.clientId + ":" + config.clientSecret)));
                var response = tokenClient.SendAsync(request).Result;
                response.EnsureSuccessStatusCode();
                token = (TokenResponse)new DataContractJsonSerializer(typeof(TokenResponse)).ReadObject(response.Content.ReadAsStreamAsync().Result);
            }
            var client = new HttpClient { BaseAddress = new Uri(config.baseUrl_TCT) };
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.AccessToken);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/" + contentType));
            return client;
        }

        /// <summary>
        /// The SOAP envelope of an operation, with {0} where the encoded request goes.
        /// </summary>
        public static string getXmlRequestTemplate(string operation)
        {
            return File.ReadAllText(Path.Combine(baseFolder, "Templates", operation + ".xml"));
        }

        public static T DeserializeXml<T>(T output, string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        /// <summary>
        /// UTF-8 XML with no namespace declarations and a full end tag for every element.
        /// </summary>
        public static string SerializeToXml<T>(T input)
        {
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);
            using (var stream = new MemoryStream())
            {
                using (var writer = new XmlTextWriterFull2(XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) })))
                {
                    new XmlSerializer(typeof(T)).Serialize(writer, input, namespaces);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        /// <summary>
        /// Writes the account into a SECURITY block; its SIGNATURE stays as it is.
        /// </summary>
        public static void appendSecurityReq(SecurityRequest security)
        {
            security.Username = config.username;
            security.Password = config.password;
            if (security.Signature == null) security.Signature = new SecuritySignatureRequestResponse();
        }

        /// <summary>
        /// Writes the account into /DATA/SECURITY, creating SECURITY and an empty SIGNATURE where
        /// they are missing, so the message can then be signed.
        /// </summary>
        public static void appendSecurityReq(XmlDocument doc)
        {
            XmlNode securityNode = doc.SelectSingleNode("/DATA/SECURITY") ?? doc.DocumentElement.AppendChild(doc.CreateElement("SECURITY"));
            if (securityNode.SelectSingleNode("SIGNATURE") == null) securityNode.AppendChild(doc.CreateElement("SIGNATURE"));
            foreach (var field in new[] { new[] { "USERNAME", config.username }, new[] { "PASSWORD", config.password } })
            {
                XmlNode node = securityNode.SelectSingleNode(field[0]) ?? securityNode.AppendChild(doc.CreateElement(field[0]));
                node.InnerText = field[1];
            }
        }

        public static void writeLog(string content)
        {
            string folder = Path.Combine(baseFolder, config.logFolder);
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd") + ".log"), DateTime.Now.ToString("HH:mm:ss ") + content + Environment.NewLine);
        }
    }
}
