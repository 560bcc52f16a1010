// Stand-in for the tax authority's OAuth token endpoint and SOAP service, on this machine only.
// It issues tokens for the client credentials in its seed data, reads the request that the SOAP
// envelope carries as encoded text, checks the SECURITY account and answers from the seed data in
// the authority's message format (DATA/HEADER/BODY/SECURITY). A dossier it does not know gets a
// plain-text rejection; a malformed envelope or request gets HTTP 500.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace TaxAuthority
{
    public class TaxAuthorityServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly XmlDocument seed = new XmlDocument();
        readonly HashSet<string> tokens = new HashSet<string>();
        readonly XmlElement account;

        /// <summary>Request messages of guiPhieuChuyen that were accepted, in order.</summary>
        public readonly List<XmlDocument> ReceivedSlips = new List<XmlDocument>();

        public TaxAuthorityServer(string prefix, string seedPath)
        {
            seed.Load(seedPath);
            account = (XmlElement)seed.SelectSingleNode("/SEED/ACCOUNT");
            listener.Prefixes.Add(prefix);
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        void OnContext(IAsyncResult result)
        {
            HttpListenerContext context;
            try { context = listener.EndGetContext(result); }
            catch (Exception) { return; }
            listener.BeginGetContext(OnContext, null);
            try
            {
                string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                if (context.Request.Url.AbsolutePath.EndsWith("/oauth/token")) Token(context);
                else if (!tokens.Contains((context.Request.Headers["Authorization"] ?? "").Replace("Bearer ", ""))) Reply(context, 401, "text/plain", "invalid token");
                else Soap(context, body);
            }
            catch (Exception ex)
            {
                Reply(context, 500, "text/xml", "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><soap:Fault><faultcode>soap:Client</faultcode><faultstring>" + SecurityElement(ex.Message) + "</faultstring></soap:Fault></soap:Body></soap:Envelope>");
            }
        }

        static string SecurityElement(string text) => System.Security.SecurityElement.Escape(text);

        void Token(HttpListenerContext context)
        {
            string expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(account.GetAttribute("CLIENT_ID") + ":" + account.GetAttribute("CLIENT_SECRET")));
            if (context.Request.Headers["Authorization"] != expected)
            {
                Reply(context, 401, "application/json", "{\"error\":\"invalid_client\"}");
                return;
            }
            string token = Guid.NewGuid().ToString("N");
            // Tokens stay accepted for as long as the server runs, though the reply says
            // expires_in 3600; an OAuth server that honours that value refuses the token after an
            // hour.
            lock (tokens) tokens.Add(token);
            Reply(context, 200, "application/json", "{\"access_token\":\"" + token + "\",\"token_type\":\"bearer\",\"expires_in\":3600}");
        }

        void Soap(HttpListenerContext context, string body)
        {
            var envelope = new XmlDocument();
            envelope.LoadXml(body);
            var operation = (XmlElement)envelope.SelectSingleNode("/*[local-name()='Envelope']/*[local-name()='Body']/*");
            var request = new XmlDocument();
            request.LoadXml(operation.InnerText);
            string reply = Answer(operation.LocalName, request);
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement("ns2", operation.LocalName + "Response", "http://webservice.esb.fss.com/");
                writer.WriteElementString("return", reply);
            }
            Reply(context, 200, "text/xml", text.ToString());
        }

        string Answer(string operation, XmlDocument request)
        {
            if (request.SelectSingleNode("/DATA/SECURITY/USERNAME")?.InnerText != account.GetAttribute("USERNAME")
                || request.SelectSingleNode("/DATA/SECURITY/PASSWORD")?.InnerText != account.GetAttribute("PASSWORD"))
                return Message(request, "1", "Mã người dùng/Mật khẩu không đúng", null);
            switch (operation)
            {
                case "truyVanThongBaoThue":
                case "truyVanNghiaVuTaiChinh":
                    var thamSo = request.SelectSingleNode("/DATA/BODY/ROW/THAMSO") ?? throw new InvalidDataException("THAMSO is missing");
                    var hoSo = FindHoSo(thamSo.SelectSingleNode("MA_HS")?.InnerText);
                    if (hoSo == null) return "Không tìm thấy hồ sơ " + thamSo.SelectSingleNode("MA_HS")?.InnerText;
                    var parts = new List<XmlNode> { thamSo, hoSo.SelectSingleNode("KETQUA") };
                    if (operation == "truyVanThongBaoThue") parts.AddRange(hoSo.SelectNodes("NNT").Cast<XmlNode>());
                    return Message(request, "0", "Thành công", parts);
                case "guiPhieuChuyen":
                    var ttChung = request.SelectSingleNode("/DATA/BODY/ROW/TT_CHUNG") ?? throw new InvalidDataException("TT_CHUNG is missing");
                    if (string.IsNullOrEmpty(ttChung.SelectSingleNode("MA_HS")?.InnerText)) return "Phiếu chuyển thiếu mã hồ sơ";
                    lock (ReceivedSlips) ReceivedSlips.Add(request);
                    var systemInfo = request.SelectSingleNode("/DATA/BODY/ROW/SYSTEM_INFO");
                    var reply = new XmlDocument().CreateElement("TT_CHUNG");
                    foreach (var name in new[] { "MA_HS", "SO_PHIEU" })
                        reply.AppendChild(reply.OwnerDocument.CreateElement(name)).InnerText = ttChung.SelectSingleNode(name)?.InnerText ?? "";
                    return Message(request, "0", "Đã tiếp nhận phiếu chuyển", systemInfo == null ? new List<XmlNode> { reply } : new List<XmlNode> { systemInfo, reply });
                default:
                    throw new InvalidDataException("unknown operation " + operation);
            }
        }

        XmlNode FindHoSo(string maHs) => seed.SelectNodes("/SEED/HOSO").Cast<XmlNode>().FirstOrDefault(h => h.SelectSingleNode("KETQUA/MA_HS")?.InnerText == maHs);

        static string Message(XmlDocument request, string errorCode, string errorDesc, List<XmlNode> rowParts)
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            var data = doc.AppendChild(doc.CreateElement("DATA"));
            var header = data.AppendChild(request.SelectSingleNode("/DATA/HEADER") is XmlNode h ? doc.ImportNode(h, true) : doc.CreateElement("HEADER"));
            foreach (var field in new[] { new[] { "ERROR_CODE", errorCode }, new[] { "ERROR_DESC", errorDesc } })
                (header.SelectSingleNode(field[0]) ?? header.AppendChild(doc.CreateElement(field[0]))).InnerText = field[1];
            var row = data.AppendChild(doc.CreateElement("BODY")).AppendChild(doc.CreateElement("ROW"));
            foreach (var part in rowParts ?? new List<XmlNode>()) row.AppendChild(doc.ImportNode(part, true));
            data.AppendChild(doc.CreateElement("SECURITY")).AppendChild(doc.CreateElement("SIGNATURE"));
            return doc.OuterXml;
        }

        static void Reply(HttpListenerContext context, int status, string contentType, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose() => listener.Close();

        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8091/";
            string seedPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.xml");
            using (new TaxAuthorityServer(prefix, seedPath))
            {
                Console.WriteLine("Tax authority stand-in on " + prefix + " (Ctrl+C stops it)");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
