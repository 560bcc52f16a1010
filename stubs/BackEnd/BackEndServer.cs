// Stand-in for the product's web back ends, Cadas (/cadas) and LPM (/lpm), and their object
// storage (/storage), on this machine only. It answers the endpoints that the signing programs'
// WebService calls from its seed data (seed.json), refuses a wrong token (401) and unknown ids
// (404), makes the dossier files and cadastral-book PDFs it is asked for, stores what is uploaded
// or PUT to a presigned address, and keeps the signed slips and books it is sent, checking each
// XML signature.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BackEnd
{
    public class BackEndServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string baseUrl;
        readonly JObject seed;
        readonly ConcurrentDictionary<string, string> presignedPuts = new ConcurrentDictionary<string, string>();

        /// <summary>Objects in storage by path.</summary>
        public readonly ConcurrentDictionary<string, byte[]> Storage = new ConcurrentDictionary<string, byte[]>();
        /// <summary>Signed slips recorded (the commands sent), Cadas and LPM alike.</summary>
        public readonly List<JObject> SignedSlips = new List<JObject>();
        /// <summary>Cadastral books recorded with AddSoDiaChinh.</summary>
        public readonly List<JObject> RecordedBooks = new List<JObject>();

        public BackEndServer(string prefix, string seedPath)
        {
            baseUrl = prefix.TrimEnd('/');
            seed = JObject.Parse(File.ReadAllText(seedPath));
            listener.Prefixes.Add(prefix);
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        IEnumerable<JObject> Slips => seed["PhieuChuyen"].Cast<JObject>();
        IEnumerable<JObject> Books => (seed["SoDiaChinh"] ?? new JArray()).Cast<JObject>();

        void OnContext(IAsyncResult result)
        {
            HttpListenerContext context;
            try { context = listener.EndGetContext(result); }
            catch (Exception) { return; }
            listener.BeginGetContext(OnContext, null);
            try
            {
                var request = context.Request;
                byte[] body;
                using (var buffer = new MemoryStream()) { request.InputStream.CopyTo(buffer); body = buffer.ToArray(); }
                string[] path = request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).Select(Uri.UnescapeDataString).ToArray();
                if (path.Length > 0 && (path[0] == "storage" || path[0] == "files"))
                {
                    Storage_(context, path, body);
                    return;
                }
                if (request.Headers["Authorization"] != (string)seed["Token"])
                {
                    Reply(context, 401, "unauthorized");
                    return;
                }
                string route = string.Join("/", path.Take(4));
                string[] args = path.Skip(4).ToArray();
                JToken json = body.Length > 0 && (request.ContentType ?? "").Contains("json") ? JToken.Parse(Encoding.UTF8.GetString(body)) : null;
                object answer = Route(route, args, json, request, body);
                if (answer == null) Reply(context, 404, "not found");
                else if (answer is byte[] bytes) Reply(context, 200, bytes, "application/pdf");
                else Reply(context, 200, JsonConvert.SerializeObject(answer));
            }
            catch (Exception ex)
            {
                Reply(context, 500, ex.Message);
            }
        }

        object Route(string route, string[] args, JToken json, HttpListenerRequest request, byte[] body)
        {
            JObject slip;
            switch (route)
            {
                case "lpm/api/HoSoDangKy/GetNoiDungGuiPhieuChuyenNvtc":
                    slip = FindSlip(args);
                    return slip == null ? null : Lpm(new { noiDungPhieuChuyen = (string)slip["Xml"], DuongDanFile = "hoso/" + slip["MaHoSo"], tenTinh = "Hà Nội", MaTinh = "1" });
                case "lpm/api/HoSoDangKy/GetDanhSachFileCanKySo":
                    slip = FindSlip(args);
                    return slip == null ? null : Lpm(slip["Files"].Select(f => baseUrl + "/files/" + slip["IdBienDong"] + "/" + f + ".pdf").ToList());
                case "lpm/api/HoSoDangKy/LayThongTinPhieuChuyenByDanhSachIdChuSd":
                    var owners = ((string)json["DsIdChuSuDungThuaDat"] ?? "").Split(',', ';').Select(s => s.Trim()).ToList();
                    return Lpm(Slips.Where(s => owners.Contains((string)s["IdChuSuDungThuaDat"])).Select(s => new { MaHoSo = s["MaHoSo"], SoBienNhan = s["SoBienNhan"], SoPhieu = s["SoPhieu"], IdBienDong = s["IdBienDong"], IdChuSuDungThuaDat = s["IdChuSuDungThuaDat"], NguonDangKy = s["NguonDangKy"] }).ToList());
                case "lpm/api/HoSoFileDinhKem/PresignedPutObject":
                    string key = Guid.NewGuid().ToString("N");
                    presignedPuts[key] = (string)json["ObjectPath"];
                    return Lpm(baseUrl + "/storage/" + json["ObjectPath"] + "?X-Key=" + key);
                case "lpm/api/HoSoFileDinhKem/PresignedGetObject":
                    return Storage.ContainsKey((string)json["ObjectPath"]) ? Lpm(baseUrl + "/storage/" + json["ObjectPath"]) : new { IsError = true, Message = "Không có file " + json["ObjectPath"] };
                case "lpm/api/AppSetting/GetTenantStorageInfo":
                    return Lpm(new { StorageResourceUrl = new Uri(baseUrl).Authority + "/storage", BucketStorageResource = "lpm", ConnectionType = "1" });
                case "lpm/api/HoSoDangKy/CapNhatKySoThanhCong":
                    return Lpm(Record(json));
                case "cadas/api/lienthongthue/GetThongTinChungPhieuChuyen":
                    slip = FindSlip(args);
                    return slip == null ? null : new { MaHoSo = slip["MaHoSo"], SoPhieu = slip["SoPhieu"], TenChuSuDung = slip["TenChuSuDung"], DiaChi = slip["DiaChi"], NoiDungPhieuChuyen = slip["Xml"] };
                case "cadas/api/lienthongthue/SignLienThongThueXML":
                    return Record(json);
                case "cadas/api/sodiachinh/GetDanhSachSoDiaChinh":
                    var ids = (request.QueryString["dsIdChuSdThuaDat"] ?? "").Split(',', ';').Select(s => s.Trim()).ToList();
                    return Books.Where(b => ids.Contains((string)b["Idchusdthuadat"]) && (request.QueryString["daKySo"] != "True" || b["Idsodiachinh"].Type != JTokenType.Null)).ToList();
                case "cadas/api/sodiachinh/ExportPDF":
                    var book = Books.FirstOrDefault(b => (string)b["Idchusdthuadat"] == (string)json["IdChuSdThuaDat"]);
                    return book == null ? null : MakePdf("SỔ ĐỊA CHÍNH", "Chủ sử dụng: " + book["Tenchu"], "Địa chỉ: " + book["Diachichu"], "Tờ bản đồ số " + book["Soto"] + ", thửa đất số " + book["Sothututhua"], "Người lập: " + json["CurrentUserInfo"]);
                case "cadas/api/dvhc/GetFilePath":
                    return args.Length == 1 ? (string)seed["DvhcFolders"][args[0]] : null;
                case "cadas/api/sodiachinh/AddSoDiaChinh":
                    return RecordBook((JObject)json);
                case "lpm/api/File/UploadFile":
                    string destination = request.QueryString["path"];
                    Storage[destination] = body;
                    return new { Status = true, Message = "", Data = new { StoredRelativePath = destination, FileName = Path.GetFileName(destination) } };
                case "lpm/api/File/PresignedGetObject":
                    return Storage.ContainsKey((string)json["ObjectPath"]) ? new { Status = true, Message = "", Data = baseUrl + "/storage/" + json["ObjectPath"] } : (object)new { Status = false, Message = "Không có file " + json["ObjectPath"], Data = (string)null };
                default:
                    return null;
            }
        }

        JObject FindSlip(string[] args) => args.Length < 2 ? null : Slips.FirstOrDefault(s => (string)s["IdBienDong"] == args[0] && (string)s["IdChuSuDungThuaDat"] == args[1]);

        static object Lpm(object data) => new { IsError = false, Message = "", Data = data, Code = 200 };

        /// <summary>Keeps a signed slip when its XML signature verifies and it names a known slip.</summary>
        bool Record(JToken command)
        {
            if (!Slips.Any(s => (string)s["IdBienDong"] == (string)command["HoSoDangKyId"]) || !SignatureVerifies((string)command["XmlKySo"]))
                return false;
            lock (SignedSlips) SignedSlips.Add((JObject)command);
            Console.WriteLine("recorded signed slip " + command["HoSoDangKyId"] + " by " + command["NguoiKy"]);
            return true;
        }

        /// <summary>Keeps a book whose stored PDF is there and not yet recorded, giving it an id.</summary>
        bool RecordBook(JObject command)
        {
            var book = Books.FirstOrDefault(b => (string)b["Idchusdthuadat"] == (string)command["Idchusdthuadat"]);
            if (book == null || book["Idsodiachinh"].Type != JTokenType.Null || !Storage.ContainsKey((string)command["Urlsodiachinhdientu"] ?? ""))
                return false;
            book["Idsodiachinh"] = Guid.NewGuid().ToString();
            book["Urlsodiachinhdientu"] = command["Urlsodiachinhdientu"];
            lock (RecordedBooks) RecordedBooks.Add(command);
            Console.WriteLine("recorded cadastral book " + command["Idchusdthuadat"] + " at " + command["Urlsodiachinhdientu"]);
            return true;
        }

        public static bool SignatureVerifies(string xml)
        {
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(xml);
                var signature = (XmlElement)doc.GetElementsByTagName("Signature")[0];
                var signed = new SignedXml(doc);
                signed.LoadXml(signature);
                var cert = new X509Certificate2(Convert.FromBase64String(signature.GetElementsByTagName("X509Certificate")[0].InnerText));
                return signed.CheckSignature(cert, true);
            }
            catch (Exception)
            {
                return false;
            }
        }

        void Storage_(HttpListenerContext context, string[] path, byte[] body)
        {
            string objectPath = string.Join("/", path.Skip(1));
            if (path[0] == "files" && context.Request.HttpMethod == "GET")
            {
                var slip = Slips.FirstOrDefault(s => (string)s["IdBienDong"] == path[1] && s["Files"].Any(f => (string)f + ".pdf" == path.Last()));
                if (slip == null) Reply(context, 404, "not found");
                else Reply(context, 200, MakePdf(Path.GetFileNameWithoutExtension(path.Last()) + " - hồ sơ " + slip["MaHoSo"], "Chủ sử dụng: " + slip["TenChuSuDung"]), "application/pdf");
            }
            else if (context.Request.HttpMethod == "PUT")
            {
                string key = context.Request.QueryString["X-Key"];
                string allowed;
                if (key == null || !presignedPuts.TryRemove(key, out allowed) || allowed != objectPath) Reply(context, 403, "signature does not match");
                else { Storage[objectPath] = body; Reply(context, 200, ""); }
            }
            else
            {
                byte[] data;
                if (Storage.TryGetValue(objectPath, out data)) Reply(context, 200, data, "application/octet-stream");
                else Reply(context, 404, "not found");
            }
        }

        /// <summary>A one-page PDF with a title and lines of text.</summary>
        public static byte[] MakePdf(string title, params string[] lines)
        {
            var font = BaseFont.CreateFont(FontPath, BaseFont.IDENTITY_H, BaseFont.EMBEDDED);
            using (var stream = new MemoryStream())
            {
                var document = new Document(PageSize.A4);
                PdfWriter.GetInstance(document, stream);
                document.Open();
                document.Add(new Paragraph(title, new Font(font, 16, Font.BOLD)));
                foreach (var line in lines) document.Add(new Paragraph(line, new Font(font, 11)));
                document.Close();
                return stream.ToArray();
            }
        }

        static string FontPath => "/usr/share/fonts/truetype/liberation2/LiberationSerif-Regular.ttf";

        static void Reply(HttpListenerContext context, int status, string text) => Reply(context, status, Encoding.UTF8.GetBytes(text), "application/json; charset=utf-8");

        static void Reply(HttpListenerContext context, int status, byte[] bytes, string contentType)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        public void Dispose() => listener.Close();

        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8090/";
            string seedPath = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            using (new BackEndServer(prefix, seedPath))
            {
                Console.WriteLine("Back-end stand-in on " + prefix + " (Ctrl+C stops it)");
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }
    }
}
