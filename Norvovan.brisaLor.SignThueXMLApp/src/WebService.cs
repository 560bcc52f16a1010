/*
 * Static helpers through which the signing program reaches two back ends, LPM and Cadas, and an
 * S3-compatible object store. Each HTTP call builds its own HttpClient, sends the caller's token
 * as the raw Authorization header and reads JSON. LPM answers arrive in LpmApiResult envelopes
 * whose Data is used only when IsError is false; Cadas answers are bare values. Every URL is the
 * static service address with a path appended, so the addresses must be set before any call.
 * Failures come back as null or false, as a message box, or as a rethrown plain Exception,
 * depending on the method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Norvovan.brisaLor.SignThueXMLApp.Helpers;
using System.Net.Http;
using Newtonsoft.Json;
using Amazon.S3;
using System.Threading;
using System.Threading.Tasks;
using Amazon.S3.Transfer;
using System.Text;
using System.Windows.Forms;
using System.Net.Http.Headers;
using RegionEndpoint = Amazon.RegionEndpoint;
using DigitalSign = Norvovan.Framework.Utils.DigitalSign;

namespace Norvovan.brisaLor.SignThueXMLApp
{
    public class WebService
    {
        /// <summary>
        /// These statics are shared by every method here and by the cadastral-book subclass.
        /// AppContext fills the two service addresses from settings at startup.
        /// </summary>
        private static string _httpLPMAddressDefault = string.Empty;
        private static string _httpCadasAddressDefault = string.Empty;
        /// <summary>
        /// The storage keys are held in the form DigitalSign.Decrypt takes, and they are decrypted
        /// again each time an S3 client is built.
        /// </summary>
        private static string _accessKey = string.Empty;
        private static string _secretKey = string.Empty;
        /// <summary>
        /// The S3 service address. The storage methods also use it to strip the prefix
        /// '{endpoint}/{bucket}/' from object names.
        /// </summary>
        private static string _endpoint = string.Empty;
        #region Properties
        public static string HttpLPMAddressDefault
        {
            get { return _httpLPMAddressDefault; }
            set { _httpLPMAddressDefault = value; }
        }
        public static string HttpCadasAddressDefault
        {
            get { return _httpCadasAddressDefault; }
            set { _httpCadasAddressDefault = value; }
        }

        public static string HttpStorageEndpoint
        {
            get { return _endpoint; }
            set { _endpoint = value; }
        }

        public static string AccessKey
        {
            get { return _accessKey; }
            set { _accessKey = value; }
        }

        public static string SecretKey
        {
            get { return _secretKey; }
            set { _secretKey = value; }
        }

        public static string BucketLpmTest = string.Empty;
        public static string BucketLpm = string.Empty;

        #endregion

        /// <summary>
        /// Fetches the slip content to sign from LPM at
        /// .../GetNoiDungGuiPhieuChuyenNvtc/{id}/{idChuSdThuaDat}. The full URL is set as
        /// BaseAddress and GetAsync is given an empty relative address, so the request goes to
        /// BaseAddress itself; the other GET methods here do the same. A non-OK status gives null,
        /// an error envelope gives an empty OutputLpmData, and an exception gives a message box and
        /// null.
        /// </summary>
        public static OutputLpmData GetLienThongThueXml(string token, string id, string idChuSdThuaDat)
        {
            try
            {
                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                clientConnect2Api.BaseAddress = new Uri(string.Format("{0}/{1}/{2}", HttpLPMAddressDefault + "/api/HoSoDangKy/GetNoiDungGuiPhieuChuyenNvtc", id, idChuSdThuaDat));
                // .Result blocks the calling thread until the response arrives. A transport
                // failure surfaces as an AggregateException, which the catch below turns into a
                // message box.
                HttpResponseMessage rs = clientConnect2Api.GetAsync(string.Empty).Result;
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    OutputLpmData data = new OutputLpmData();
                    var dataResult = rs.Content.ReadAsStringAsync().Result;

                    OutputLpmApi result = JsonConvert.DeserializeObject<OutputLpmApi>(dataResult);
                    // A body of 'null' would leave result null and throw here, which also ends in
                    // the catch.
                    if (!result.IsError)
                    {
                        data = result.Data;
                    }
                    return data;
                }
                return null;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Không tải được thông tin phiếu chuyển! " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Reads the slip's general information, including the slip XML to sign, from Cadas at
        /// .../GetThongTinChungPhieuChuyen/{id}/{idChuSdThuaDat}. The body is a bare object, not an
        /// LPM envelope. Null on a non-OK status.
        /// </summary>
        public static OutputThongTinChungPhieuChuyen GetThongTinChungLienThongThue(string token, string id, string idChuSdThuaDat)
        {
            try
            {
                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                clientConnect2Api.BaseAddress = new Uri(string.Format("{0}/{1}/{2}", HttpCadasAddressDefault + "/api/lienthongthue/GetThongTinChungPhieuChuyen", id, idChuSdThuaDat));

                HttpResponseMessage rs = clientConnect2Api.GetAsync(string.Empty).Result;
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    var data = rs.Content.ReadAsStringAsync().Result;
                    var result = JsonConvert.DeserializeObject<OutputThongTinChungPhieuChuyen>(data);
                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Rewrapping keeps the original's full text and stack trace in the message but not
                // its type, so callers can only catch Exception. The readers below do the same.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Maps origin codes to their names through Cadas and returns them as code-to-name pairs.
        /// The codes string goes into the URL as one path segment without escaping, so it must
        /// already be URL-safe. Null on a non-OK status.
        /// </summary>
        public static Dictionary<string, string> GetListTenNguonGocFromMaLienThongThue(string listMaLienThongThue, string token)
        {
            try
            {
                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                clientConnect2Api.BaseAddress = new Uri(string.Format("{0}/{1}", HttpCadasAddressDefault + "/api/NguonGocsdd/GetListTenNguonGocFromMaLienThongThue", listMaLienThongThue));

                HttpResponseMessage rs = clientConnect2Api.GetAsync(string.Empty).Result;
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string data = rs.Content.ReadAsStringAsync().Result;
                    var result = JsonConvert.DeserializeObject<Dictionary<string, string>>(data);
                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Same pattern as the origin lookup, against Cadas's MucDichSDD route. Returns
        /// code-to-name pairs for land-use purposes, or null on a non-OK status.
        /// </summary>
        public static Dictionary<string, string> GetListTenMucDichFromMaLienThongThue(string listMaLienThongThue, string token)
        {
            try
            {
                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                clientConnect2Api.BaseAddress = new Uri(string.Format("{0}/{1}", HttpCadasAddressDefault + "/api/MucDichSDD/GetListTenMucDichFromKyHieu", listMaLienThongThue));

                HttpResponseMessage rs = clientConnect2Api.GetAsync(string.Empty).Result;
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string data = rs.Content.ReadAsStringAsync().Result;
                    var result = JsonConvert.DeserializeObject<Dictionary<string, string>>(data);
                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Looks up house type and house grade from two tax codes, sent as two path segments in
        /// that order. The result type shares the method's name. Null on a non-OK status.
        /// </summary>
        public static GetLoaiNhaCapHangNhaFromMaLienThongThue GetLoaiNhaCapHangNhaFromMaLienThongThue(string maThueLoaiNha, string maThueCapHangNha, string token)
        {
            try
            {
                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                clientConnect2Api.BaseAddress = new Uri(string.Format("{0}/{1}/{2}", HttpCadasAddressDefault + "/api/lienthongthue/GetLoaiNhaCapHangNhaFromMaLienThongThue", maThueLoaiNha, maThueCapHangNha));

                HttpResponseMessage rs = clientConnect2Api.GetAsync(string.Empty).Result;
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string data = rs.Content.ReadAsStringAsync().Result;
                    var result = JsonConvert.DeserializeObject<GetLoaiNhaCapHangNhaFromMaLienThongThue>(data);
                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Reports a finished signature: the signed XML, the transfer XML, the signer and the
        /// signed files. isCadas picks the target: 0 posts to LPM's CapNhatKySoThanhCong and reads
        /// an LpmApiResult&lt;bool&gt;; 1, the default, posts to Cadas and reads a bare bool. Any
        /// non-OK status gives false.
        /// </summary>
        public static bool SignLienThongThueXml(string token, string id, string xmlKySo, string xmlChuyenThue, string idChuSdThuaDat, string nguoiKy, List<FileSigned> dsFileHoSoDaKy, int isCadas = 1)
        {
            try
            {
                string urlLpm = HttpLPMAddressDefault + "/api/HoSoDangKy/CapNhatKySoThanhCong";
                string urlCadas = HttpCadasAddressDefault + "/api/lienthongthue/SignLienThongThueXML";
                string urlApi = isCadas == 0 ? urlLpm : urlCadas;
                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                clientConnect2Api.BaseAddress = new Uri(urlApi);               
                // Both bodies carry the same fields. Each signed file is sent as 'NameFile;Url',
                // so a file a.pdf stored at u becomes 'a.pdf;u'. A null file list makes Select
                // throw, and that exception reaches the caller rewrapped.
                var command = new
                {
                    HoSoDangKyId = id,
                    XmlKySo = xmlKySo,
                    NguoiKy = nguoiKy,
                    LsKyId = idChuSdThuaDat,
                    DafFiles = dsFileHoSoDaKy.Select(x => x.NameFile + ";" + x.Url),
                    xmlChuyenThue = xmlChuyenThue
                };

                var commandLpm = new
                {
                    HoSoDangKyId = id,
                    XmlKySo = xmlKySo,
                    NguoiKy = nguoiKy,
                    LsKyId = idChuSdThuaDat,
                    DafFiles = dsFileHoSoDaKy.Select(x => x.NameFile + ";" + x.Url),
                    xmlChuyenThue = xmlChuyenThue
                };
                // The body is chosen by isCadas == 1, while the URL and the reply parsing are
                // chosen by isCadas == 0. So a value such as 2 posts to Cadas with the LPM body,
                // which serializes to the same JSON, and reads a bare bool.
                HttpContent requestContent = isCadas == 1 ? new StringContent(JsonConvert.SerializeObject(command), Encoding.UTF8, "application/json") : new StringContent(JsonConvert.SerializeObject(commandLpm), Encoding.UTF8, "application/json");
                HttpResponseMessage rs = clientConnect2Api.PostAsync(string.Empty, requestContent).Result;
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    if (isCadas == 0)
                    {
                        var data = rs.Content.ReadAsStringAsync().Result;
                        var result = JsonConvert.DeserializeObject<LpmApiResult<bool>>(data);
                        return result.Data;
                    }
                    else
                    {
                        string s = rs.Content.ReadAsStringAsync().Result;
                        bool r = JsonConvert.DeserializeObject<bool>(s);
                        // When Cadas answers false, the full request body is logged indented for
                        // later inspection. The method still returns false.
                        if (!r)
                        {
                            var bodyCadas = JsonConvert.SerializeObject(command, Formatting.Indented);
                            GhiLog_CallApi_Loi(bodyCadas);
                        }
                        return r;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Appends one timestamped entry to KySoPhieuChuyen-log.txt in a Norvovan.KySo folder under
        /// the user's temp path, creating the folder if needed. All errors are swallowed, so
        /// logging cannot change the result of the signing call.
        /// </summary>
        private static void GhiLog_CallApi_Loi(string bodyCadas)
        {
            try
            {
                string tempPath = Path.GetTempPath();
                string appFolder = Path.Combine(tempPath, "Norvovan.KySo");
                string logFilePath = Path.Combine(appFolder, "KySoPhieuChuyen-log.txt");

                if (!Directory.Exists(appFolder))
                {
                    Directory.CreateDirectory(appFolder);
                }

                // The body is indented JSON, so one entry spans several lines. The trimming below
                // counts lines, not entries.
                string log = $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {bodyCadas}";

                if (File.Exists(logFilePath))
                {
                    var lines = File.ReadAllLines(logFilePath).ToList();
                    // When the file holds 200 or more lines, the first 150 are dropped before the
                    // append: at 200 lines, 50 remain and the new entry follows them. The cut can
                    // fall inside an entry.
                    if (lines.Count >= 200)
                    {
                        lines = lines.Skip(150).ToList();
                        File.WriteAllLines(logFilePath, lines);
                    }
                }

                File.AppendAllText(logFilePath, log + Environment.NewLine);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lists from LPM the files of a record that need signing, for one change id and one owner
        /// id. Null on a non-OK status or when the envelope reports an error.
        /// </summary>
        public static List<string> GetDanhSachFileHoSo(string token, string idBienDong, string idChuSdThuaDat)
        {
            try
            {
                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                string urlApi = string.Format("{0}/{1}/{2}", HttpLPMAddressDefault + "/api/HoSoDangKy/GetDanhSachFileCanKySo", idBienDong, idChuSdThuaDat);
                clientConnect2Api.BaseAddress = new Uri(urlApi);
                HttpResponseMessage rs = clientConnect2Api.GetAsync(string.Empty).Result;
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    List<string> lstHsFiles = null;
                    var dataResult = rs.Content.ReadAsStringAsync().Result;

                    LpmApiResult<List<string>> result = JsonConvert.DeserializeObject<LpmApiResult<List<string>>>(dataResult);
                    if (!result.IsError)
                    {
                        lstHsFiles = result.Data;
                    }
                    return lstHsFiles;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Posts the change ids and owner ids as one query and returns the slips LPM finds. The
        /// send blocks with .Result and the body read is awaited. A non-OK status shows a message
        /// box and gives null; an error envelope gives null with no message.
        /// </summary>
        public static async Task<List<LayThongTinHoSoByDanhSachIdChuSdThuaDatDto>> GetDanhSachPhieuChuyenAsync(string token, string idBienDongs, string idChuSdThuaDats)
        {
            try
            {
                LayThongTinHoSoByDanhSachIdChuSdThuaDatQuery query = new LayThongTinHoSoByDanhSachIdChuSdThuaDatQuery
                {
                    DsIdBienDong = idBienDongs,
                    DsIdChuSuDungThuaDat = idChuSdThuaDats
                };

                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                string urlApi = HttpLPMAddressDefault + "/api/HoSoDangKy/LayThongTinPhieuChuyenByDanhSachIdChuSd";

                HttpContent content = new StringContent(JsonConvert.SerializeObject(query), Encoding.UTF8, "application/json");
                HttpResponseMessage resp = clientConnect2Api.PostAsync(urlApi, content).Result;
                if (resp.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string rep = await resp.Content.ReadAsStringAsync();
                    LpmApiResult<List<LayThongTinHoSoByDanhSachIdChuSdThuaDatDto>> data = JsonConvert.DeserializeObject<LpmApiResult<List<LayThongTinHoSoByDanhSachIdChuSdThuaDatDto>>>(rep);
                    if (!data.IsError)
                    {
                        return data.Data;
                    }
                    return null;
                }
                MessageBox.Show("Có lỗi khi lấy danh sách phiếu chuyển: " + resp.StatusCode.ToString());
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Asks LPM for a short address of url, with LengthKey set to lengthKey, empty metadata and
        /// no expiry. An empty url or token, or a lengthKey of 0 or less, sends nothing and returns
        /// null. A non-OK status or an error envelope also gives null. An exception shows its
        /// message and is then rethrown wrapped.
        /// </summary>
        public static ShortUrlVM GetShortUrl(string token, string url, int lengthKey)
        {
            try
            {
                if (!string.IsNullOrEmpty(url) && !string.IsNullOrEmpty(token) && lengthKey > 0)
                {
                    HttpClient clientConnect2Api = new HttpClient();

                    CreateShortUrlCommand command = new CreateShortUrlCommand
                    {
                        Url = url,
                        LengthKey = lengthKey,
                        Metadata = string.Empty,
                        Expires = null
                    };

                    clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                    string urlApi = HttpLPMAddressDefault + "/api/ShortUrl/CreateShortUrl";

                    HttpContent content = new StringContent(JsonConvert.SerializeObject(command), Encoding.UTF8, "application/json");
                    HttpResponseMessage resp = clientConnect2Api.PostAsync(urlApi, content).Result;
                    if (resp.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        ShortUrlVM dataResult = null;
                        LpmApiResult<ShortUrlVM> result = JsonConvert.DeserializeObject<LpmApiResult<ShortUrlVM>>(resp.Content.ReadAsStringAsync().Result);
                        if (!result.IsError)
                        {
                            dataResult = result.Data;
                        }
                        return dataResult;
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                throw new Exception(e.ToString());
            }
        }
        #region LuuTru
        /// <summary>
        /// Uploads a stream with TransferUtility. On any failure it shows the error and tries once
        /// more with a single PutObject, typed application/pdf, on the same stream. If that also
        /// fails, it throws with the storage message.
        /// </summary>
        public static async Task<bool> UploadFileS3(string paraBucketName, string paraObjectName, Stream streamData)
        {
            try
            {
                // Path-style addressing sends requests as {endpoint}/{bucket}/{key}, the same
                // shape the key stripping expects in object names.
                AmazonS3Config config = new AmazonS3Config
                {
                    RegionEndpoint = RegionEndpoint.USEast1,
                    ServiceURL = _endpoint,
                    ForcePathStyle = true
                };

                // With bucket lpm, '{endpoint}/lpm/a/b.pdf' becomes 'a/b.pdf'. A name without that
                // prefix is used unchanged as the key.
                string objectKey = paraObjectName.Replace(_endpoint + "/" + paraBucketName + "/", "");
                var s3Client = new AmazonS3Client(DigitalSign.Decrypt(_accessKey,""), DigitalSign.Decrypt(_secretKey,""), config);
                var fileTransferUtility = new TransferUtility(s3Client);
                await fileTransferUtility.UploadAsync(streamData, paraBucketName, objectKey);
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                //thu lai
                try
                {
                    AmazonS3Config config = new AmazonS3Config
                    {
                        RegionEndpoint = RegionEndpoint.USEast1,
                        ServiceURL = _endpoint,
                        ForcePathStyle = true
                    };

                    string objectKey = paraObjectName.Replace(_endpoint + "/" + paraBucketName + "/", "");
                    var s3Client = new AmazonS3Client(DigitalSign.Decrypt(_accessKey), DigitalSign.Decrypt(_secretKey), config);
                    var putRequest = new Amazon.S3.Model.PutObjectRequest
                    {
                        BucketName = paraBucketName,
                        Key = objectKey,
                        ContentType = "application/pdf"
                    };
                    putRequest.InputStream = streamData;
                    await s3Client.PutObjectAsync(putRequest);
                    return true;
                }
                catch (Exception ex)
                {
                    throw new Exception("Không kết nối được storage:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// The entry point for uploads: it delegates to UploadFilePutPresignedLPM and turns an
        /// exception into a message box and false. A refused presign shows one message from the
        /// delegate. A refused PUT returns false with no message.
        /// </summary>
        public static async Task<bool> UploadFile(string paraBucketName, string paraObjectName, string pathFile, string token)
        {
            try
            {
                return await UploadFilePutPresignedLPM(paraBucketName, paraObjectName, pathFile, token);
            }
            catch (Exception e)
            {
                MessageBox.Show("Không upload được file lên hệ thông lưu trữ " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Uploads directly with the locally held credentials: a single PutObject of the file at
        /// pathFile, typed application/pdf, to the stripped key. Throws with the storage message on
        /// failure.
        /// </summary>
        public static async Task<bool> UploadFileS3PutObjectAsync(string paraBucketName, string paraObjectName, string pathFile)
        {
            try
            {
                AmazonS3Config config = new AmazonS3Config
                {
                    RegionEndpoint = RegionEndpoint.USEast1,
                    ServiceURL = _endpoint,
                    ForcePathStyle = true
                };

                string objectKey = paraObjectName.Replace(_endpoint + "/" + paraBucketName + "/", "");
                var s3Client = new AmazonS3Client(DigitalSign.Decrypt(_accessKey), DigitalSign.Decrypt(_secretKey), config);
                var putRequest = new Amazon.S3.Model.PutObjectRequest
                {
                    BucketName = paraBucketName,
                    Key = objectKey,
                    FilePath = pathFile,
                    ContentType = "application/pdf"
                };
                await s3Client.PutObjectAsync(putRequest);

                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Không kết nối được storage:" + ex.Message);
            }
        }

        /// <summary>
        /// Signs a PUT address locally (signature version 4, HTTPS, valid for 5000 seconds, about
        /// 83 minutes) and sends the file there with a plain HttpClient. No content type is set on
        /// the body. A non-success status gives false; exceptions are rethrown with the storage
        /// message.
        /// </summary>
        public static async Task<bool> UploadFilePutPresigned(string paraBucketName, string paraObjectName, string pathFile)
        {
            try
            {
                AmazonS3Config config = new AmazonS3Config
                {
                    RegionEndpoint = RegionEndpoint.USEast1,
                    ServiceURL = _endpoint,
                    SignatureVersion = "v4",
                    ForcePathStyle = true
                };

                string objectKey = paraObjectName.Replace(_endpoint + "/" + paraBucketName + "/", "");
                var s3Client = new AmazonS3Client(DigitalSign.Decrypt(_accessKey), DigitalSign.Decrypt(_secretKey), config);
                var request = new Amazon.S3.Model.GetPreSignedUrlRequest
                {
                    BucketName = paraBucketName,
                    Key = objectKey,
                    Verb = HttpVerb.PUT,
                    Expires = DateTime.UtcNow.AddSeconds(5000),
                    Protocol = Protocol.HTTPS
                };

                string urlString = s3Client.GetPreSignedURL(request);

                using (HttpClient client = new HttpClient())
                {
                    HttpRequestMessage putRequest = new HttpRequestMessage(HttpMethod.Put, urlString);
                    var content = new StreamContent(File.OpenRead(pathFile));
                    putRequest.Content = content;
                    HttpResponseMessage response = await client.SendAsync(putRequest);
                    if (!response.IsSuccessStatusCode) return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Không kết nối được storage:" + ex.Message);
            }
        }

        /// <summary>
        /// Uploads without local S3 credentials. LPM signs a PUT address for the stripped key,
        /// valid for 600 seconds, and the file is then PUT there as application/pdf. paraBucketName
        /// is used only to strip the '{endpoint}/{bucket}/' prefix.
        /// </summary>
        public static async Task<bool> UploadFilePutPresignedLPM(string paraBucketName, string paraObjectName, string pathFile, string token)
        {
            try
            {
                string objectKey = paraObjectName.Replace(_endpoint + "/" + paraBucketName + "/", "");
                string urlString = string.Empty;

                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                string urlApi = HttpLPMAddressDefault + "/api/HoSoFileDinhKem/PresignedPutObject";
                var command = new
                {
                    ObjectPath = objectKey,
                    ExpiryInSecond = 600
                };
                HttpContent param = new StringContent(JsonConvert.SerializeObject(command), Encoding.UTF8, "application/json");
                // The presign request blocks and the body read is awaited. The PUT must start
                // before the 600-second window closes.
                HttpResponseMessage resp = clientConnect2Api.PostAsync(urlApi, param).Result;
                if (resp.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string rep = await resp.Content.ReadAsStringAsync();
                    LpmApiResult<string> data = JsonConvert.DeserializeObject<LpmApiResult<string>>(rep);
                    if (!data.IsError)
                    {
                        urlString = data.Data;
                        // The presigned address carries its own authorization in its query string,
                        // so this client sends no token.
                        using (HttpClient client = new HttpClient())
                        {
                            HttpRequestMessage putRequest = new HttpRequestMessage(HttpMethod.Put, urlString);
                            var content = new StreamContent(File.OpenRead(pathFile));
                            content.Headers.ContentType = new MediaTypeHeaderValue("application/pdf");
                            putRequest.Content = content;
                            HttpResponseMessage response = await client.SendAsync(putRequest);
                            if (!response.IsSuccessStatusCode) return false;
                        }
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("Có lỗi khi get presigned! " + data.Message);
                        return false;
                    }
                }
                else
                {
                    MessageBox.Show("Có lỗi khi get presigned! " + resp.StatusCode.ToString());
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Không kết nối được storage:" + ex.Message);
            }
        }

        /// <summary>
        /// Same exchange as the upload variant, but for a GET address valid for 600 seconds,
        /// returned as a string. Any failure LPM reports shows a message and gives an empty string,
        /// not null, so callers should test with string.IsNullOrEmpty.
        /// </summary>
        public static async Task<string> GetPresignedLPM(string paraBucketName, string paraObjectName, string token)
        {
            try
            {
                string objectKey = paraObjectName.Replace(_endpoint + "/" + paraBucketName + "/", "");
                string urlString = string.Empty;

                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                string urlApi = HttpLPMAddressDefault + "/api/HoSoFileDinhKem/PresignedGetObject";
                var command = new
                {
                    ObjectPath = objectKey,
                    ExpiryInSecond = 600
                };

                HttpContent param = new StringContent(JsonConvert.SerializeObject(command), Encoding.UTF8, "application/json");
                HttpResponseMessage resp = clientConnect2Api.PostAsync(urlApi, param).Result;
                if (resp.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string rep = await resp.Content.ReadAsStringAsync();
                    LpmApiResult<string> data = JsonConvert.DeserializeObject<LpmApiResult<string>>(rep);
                    if (!data.IsError)
                    {
                        urlString = data.Data;
                        return urlString;
                    }
                    else
                    {
                        MessageBox.Show("Có lỗi khi get presigned! " + data.Message);
                        return string.Empty;
                    }
                }
                else
                {
                    MessageBox.Show("Có lỗi khi get presigned! " + resp.StatusCode.ToString());
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Không kết nối được storage:" + ex.Message);
            }
        }

        /// <summary>
        /// Uploads the file at pathFile with TransferUtility, which chooses between a single put
        /// and a multipart upload by file size. Throws with the storage message on failure.
        /// </summary>
        public static async Task<bool> UploadFileTransferUtility(string paraBucketName, string paraObjectName, string pathFile)
        {
            try
            {
                AmazonS3Config config = new AmazonS3Config
                {
                    RegionEndpoint = RegionEndpoint.USEast1,
                    ServiceURL = _endpoint,
                    ForcePathStyle = true
                };

                string objectKey = paraObjectName.Replace(_endpoint + "/" + paraBucketName + "/", "");
                var s3Client = new AmazonS3Client(DigitalSign.Decrypt(_accessKey), DigitalSign.Decrypt(_secretKey), config);
                var fileTransferUtility = new TransferUtility(s3Client);
                await fileTransferUtility.UploadAsync(pathFile, paraBucketName, objectKey);
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Không kết nối được storage:" + ex.Message);
            }
        }

        /// <summary>
        /// Signs a GET address locally with an expiry of DateTime.MaxValue, matching the protocol
        /// to the storage endpoint. S3 errors propagate to the caller, and other exceptions are not
        /// caught here.
        /// </summary>
        public static string PresignedGetObject(string paraBucketName, string paraObjectPath, Dictionary<string, string> paraReqParams = null)
        {
            AmazonS3Config config = new AmazonS3Config
            {
                RegionEndpoint = RegionEndpoint.USEast1,
                ServiceURL = _endpoint,
                ForcePathStyle = true
            };
            try
            {
                var objectKey = paraObjectPath.Replace(_endpoint + "/" + paraBucketName + "/", "");
                var s3Client = new AmazonS3Client(DigitalSign.Decrypt(_accessKey), DigitalSign.Decrypt(_secretKey), config);
                var request = new Amazon.S3.Model.GetPreSignedUrlRequest
                {
                    BucketName = paraBucketName,
                    Key = objectKey,
                    Expires = DateTime.MaxValue
                };

                request.Protocol = HttpStorageEndpoint.Contains("https://") ? Protocol.HTTPS : Protocol.HTTP;
                var res = s3Client.GetPreSignedURL(request);
                if (!HttpStorageEndpoint.Contains("https://") && res.Contains("https://"))
                {
                    res = res.Replace("https", "http");
                }
                return res;
            }
            catch (AmazonS3Exception s3ex)
            {
                throw s3ex;
            }
        }

        /// <summary>
        /// Attaches a signed slip PDF to its record in LPM; the command is sent as JSON as it
        /// stands. Returns true only when the status is OK, the envelope has no error and Data is
        /// true. A non-OK status also shows a message box.
        /// </summary>
        public static async Task<bool> CapNhapPhieuChuyenPdfVaoHoSo(string token, CapNhatPhieuChuyenPdfCommand command)
        {
            try
            {
                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                string urlApi = HttpLPMAddressDefault + "/api/HoSoDangKy/CapNhatPhieuChuyenPdf";


                HttpContent content = new StringContent(JsonConvert.SerializeObject(command), Encoding.UTF8, "application/json");
                HttpResponseMessage resp = clientConnect2Api.PostAsync(urlApi, content).Result;
                if (resp.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string rep = await resp.Content.ReadAsStringAsync();
                    LpmApiResult<bool> data = JsonConvert.DeserializeObject<LpmApiResult<bool>>(rep);
                    if (!data.IsError)
                    {
                        return data.Data;
                    }
                    return false;
                }
                MessageBox.Show("Có lỗi khi cập nhật phiếu chuyển: " + resp.StatusCode.ToString());
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Records the issuing of a slip, including its number, in LPM. Same flow and results as
        /// the PDF update above, with its own error message.
        /// </summary>
        public static async Task<bool> CapNhapPhatHanhPhieuChuyen(string token, CapNhatPhatHanhPhieuChuyenCommand command)
        {
            try
            {
                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                string urlApi = HttpLPMAddressDefault + "/api/HoSoDangKy/CapNhatPhatHanhPhieuChuyen";

                HttpContent content = new StringContent(JsonConvert.SerializeObject(command), Encoding.UTF8, "application/json");
                HttpResponseMessage resp = clientConnect2Api.PostAsync(urlApi, content).Result;
                if (resp.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string rep = await resp.Content.ReadAsStringAsync();
                    LpmApiResult<bool> data = JsonConvert.DeserializeObject<LpmApiResult<bool>>(rep);
                    if (!data.IsError)
                    {
                        return data.Data;
                    }
                    return false;
                }
                MessageBox.Show("Có lỗi khi cập nhật số phiếu: " + resp.StatusCode.ToString());
                return false;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Reads from Cadas the save path of a record's files. The reply is returned as raw
        /// response text without JSON decoding, so any quoting the server puts around it stays in
        /// the string. Null on a non-OK status.
        /// </summary>
        public static string GetPathSaveFileByIdHoSo(string token, string idHoSo)
        {
            try
            {
                HttpClient clientConnect2Api = new HttpClient();
                clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                clientConnect2Api.BaseAddress = new Uri(string.Format("{0}/{1}", HttpCadasAddressDefault + "/api/hoso/GetPathSaveFileByIdHoSo", idHoSo));
                HttpResponseMessage rs = clientConnect2Api.GetAsync(string.Empty).Result;
                if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string res = rs.Content.ReadAsStringAsync().Result;
                    return res;
                }
                return null;

            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// Kiểm tra có tồn tại file hay không
        /// </summary>
        /// <param name="paraBucketName">Tên bucket</param>
        /// <param name="paraObjectName">Đường dẫn tới file</param>
        /// <returns></returns>
        public static async Task<bool> ExistObject(string paraBucketName, string paraObjectName)
        {
            try
            {
                AmazonS3Config config = new AmazonS3Config
                {
                    RegionEndpoint = RegionEndpoint.USEast1,
                    ServiceURL = _endpoint,
                    ForcePathStyle = true
                };

                // Unlike the upload methods, paraObjectName is used as the key as given; no
                // '{endpoint}/{bucket}/' prefix is stripped.
                var s3Client = new AmazonS3Client(DigitalSign.Decrypt(_accessKey), DigitalSign.Decrypt(_secretKey), config);

                var obj = await s3Client.GetObjectMetadataAsync(paraBucketName, paraObjectName);
                // An object that exists but holds zero bytes counts as absent. A missing object, a
                // denied request or any other failure also gives false, through the catch.
                if (obj != null && obj.ContentLength > 0)
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Tests whether an address answers a GET asking for JSON with a success status. An empty
        /// address gives false without a request. The client reads the whole response body before
        /// returning, so a large file is downloaded in full. A failed request shows a message box
        /// and gives false.
        /// </summary>
        public static bool CheckLinkFile(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);
                request.Headers.Add("Accept", "application/json");

                try
                {
                    using (HttpClient clientConnect2Api = new HttpClient())
                    {
                        var resp = clientConnect2Api.SendAsync(request).Result;
                        if (resp.IsSuccessStatusCode)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Có lỗi khi kiểm tra link file: " + ex.Message);
                }
            }
            return false;
        }

        /// <summary>
        /// Asks LPM for the tenant's storage settings, trying up to three times.
        /// </summary>
        public static StorageInfo GetTenantStorageInfo(string token)
        {
            int maxRetry = 3;
            int retry = 1;
            // A non-OK status or an exception leads to another try after a one-second pause, with
            // no pause after the third attempt. At most two seconds are spent waiting, besides the
            // requests themselves.
            while (retry <= maxRetry)
            {
                try
                {
                    using (HttpClient clientConnect2Api = new HttpClient())
                    {
                        clientConnect2Api.DefaultRequestHeaders.Add("Authorization", token);
                        clientConnect2Api.BaseAddress = new Uri(HttpLPMAddressDefault + "/api/AppSetting/GetTenantStorageInfo");

                        HttpResponseMessage rs = clientConnect2Api.GetAsync(string.Empty).Result;
                        if (rs.StatusCode == System.Net.HttpStatusCode.OK)
                        {
                            string s = rs.Content.ReadAsStringAsync().Result;
                            var res = JsonConvert.DeserializeObject<LpmApiResult<StorageInfo>>(s);
                            // An OK reply ends the loop at once: it returns Data when the envelope
                            // has no error, otherwise null without retrying.
                            return (res != null && !res.IsError) ? res.Data : null;
                        }
                    }
                }
                catch
                {
                }
                if (retry < maxRetry) Thread.Sleep(1000);
                retry++;
            }
            return null;
        }
        #endregion
    }
}
