using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace Norvovan.brisaLor.SignSoDiaChinhApp
{
    /// <summary>
    /// The cadastral-book calls, on the addresses and storage settings of the slip program's
    /// WebService, whose statics it shares. The awaits do not come back to the caller's context,
    /// as the form waits for some of them with .Result on the UI thread.
    /// </summary>
    public class WebService : Norvovan.brisaLor.SignThueXMLApp.WebService
    {
        static HttpClient Client(string token)
        {
            var client = new HttpClient();
            client.DefaultRequestHeaders.Add("Authorization", token);
            return client;
        }

        static StringContent Json(object command)
        {
            return new StringContent(JsonConvert.SerializeObject(command), Encoding.UTF8, "application/json");
        }

        /// <summary>
        /// The books of the given owners (comma-separated ids); with daKySo only those already
        /// recorded. Null when Cadas refuses.
        /// </summary>
        public static async Task<List<SoDiaChinh>> GetDanhSachSoDiaChinhAsync(string token, string idChuSdThuaDats, bool daKySo)
        {
            using (var client = Client(token))
            {
                var resp = await client.GetAsync(HttpCadasAddressDefault + "/api/sodiachinh/GetDanhSachSoDiaChinh?dsIdChuSdThuaDat=" + Uri.EscapeDataString(idChuSdThuaDats) + "&daKySo=" + daKySo).ConfigureAwait(false);
                if (resp.StatusCode != System.Net.HttpStatusCode.OK) return null;
                return JsonConvert.DeserializeObject<List<SoDiaChinh>>(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>Exports each owner's book to folder as {Idchusdthuadat}.pdf.</summary>
        public static async Task ExportPDFFull(string token, List<string> idChuSdThuaDats, string currentUserInfo, string objAuth, string folder)
        {
            foreach (string idChuSdThuaDat in idChuSdThuaDats)
            {
                await ExportPDF(token, idChuSdThuaDat, currentUserInfo, objAuth, Path.Combine(folder, idChuSdThuaDat + ".pdf")).ConfigureAwait(false);
            }
        }

        public static async Task ExportPDF(string token, string idChuSdThuaDat, string currentUserInfo, string objAuth, string localUrl)
        {
            using (var client = Client(token))
            {
                var resp = await client.PostAsync(HttpCadasAddressDefault + "/api/sodiachinh/ExportPDF", Json(new { IdChuSdThuaDat = idChuSdThuaDat, CurrentUserInfo = currentUserInfo, ObjAuth = objAuth })).ConfigureAwait(false);
                if (resp.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    throw new Exception("Không tạo được pdf sổ địa chính " + idChuSdThuaDat + ": " + resp.StatusCode);
                }
                File.WriteAllBytes(localUrl, await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
            }
        }

        /// <summary>The storage folder of an administrative unit's books; null when it has none.</summary>
        public static async Task<string> GetDvhcFilePath(string iddvhc, string token)
        {
            using (var client = Client(token))
            {
                var resp = await client.GetAsync(HttpCadasAddressDefault + "/api/dvhc/GetFilePath/" + Uri.EscapeDataString(iddvhc ?? "")).ConfigureAwait(false);
                if (resp.StatusCode != System.Net.HttpStatusCode.OK) return null;
                return JsonConvert.DeserializeObject<string>(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>Records a signed book with its stored path.</summary>
        public static async Task<bool> AddSoDiaChinh(SoDiaChinh soDiaChinh, string token)
        {
            using (var client = Client(token))
            {
                var resp = await client.PostAsync(HttpCadasAddressDefault + "/api/sodiachinh/AddSoDiaChinh", Json(soDiaChinh)).ConfigureAwait(false);
                return resp.StatusCode == System.Net.HttpStatusCode.OK && JsonConvert.DeserializeObject<bool>(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>Stores a local file at destinationPath in the file service.</summary>
        public static async Task<DataOuputObject<DataFileOutputObject>> UploadFileAsync(string token, string filePath, string destinationPath)
        {
            using (var client = Client(token))
            {
                var content = new ByteArrayContent(File.ReadAllBytes(filePath));
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
                var resp = await client.PostAsync(HttpLPMAddressDefault + "/api/File/UploadFile?path=" + Uri.EscapeDataString(destinationPath), content).ConfigureAwait(false);
                if (resp.StatusCode != System.Net.HttpStatusCode.OK) return null;
                return JsonConvert.DeserializeObject<DataOuputObject<DataFileOutputObject>>(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>A time-limited download address of a stored file.</summary>
        public static async Task<DataOuputObject<string>> PresignedGetObjectAsync(string objectPath, string token)
        {
            using (var client = Client(token))
            {
                var resp = await client.PostAsync(HttpLPMAddressDefault + "/api/File/PresignedGetObject", Json(new { ObjectPath = objectPath, ExpiryInSecond = 600 })).ConfigureAwait(false);
                if (resp.StatusCode != System.Net.HttpStatusCode.OK) return null;
                return JsonConvert.DeserializeObject<DataOuputObject<string>>(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }
    }
}
