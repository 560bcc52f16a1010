/*
 * Shows one transfer slip and signs it, and also provides the static load and sign steps that
 * FormSignListXmlThue reuses for each slip in its list. TaiPhieuChuyen fetches the slip from LPM
 * when isCadas is 0 and from Cadas otherwise, filling in an HTML view when the back end gives
 * none. The Load handler keeps that result in _phieuChuyen, and the sign handler passes it to
 * KySoPhieuChuyen. KySoPhieuChuyen signs the slip XML and, on request, downloads, signs and
 * uploads the dossier PDFs through a local temporary folder. It then records the signed XML and
 * the uploaded files in one call. Failures come back as a returned message, so callers treat null
 * as success.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using DigitalSign = Norvovan.Framework.Utils.DigitalSign;

namespace Norvovan.brisaLor.SignThueXMLApp.Controls
{
    /// <summary>
    /// Shows one tax transfer slip from Cadas (isCadas 1) or LPM (isCadas 0) and signs it with the
    /// certificate the user picks; with kySoFile 1 an LPM slip's dossier files that need signing
    /// are signed and uploaded with it. The signature is recorded with SignLienThongThueXml.
    /// </summary>
    public partial class FormSignXmlThue : Form
    {
        private string PATH_WEBSERVER = Path.Combine(Path.GetTempPath(), "KySoTemps");
        string _token;
        string _id;
        string _idChuSdThuaDat;
        /// <summary>
        /// These defaults, Cadas and file signing on, apply only when the parameterless constructor
        /// is used alone.
        /// </summary>
        int _isCadas = 1;
        int _kySoFile = 1;
        /// <summary>
        /// Stays null when loading failed; the sign button is then disabled, so the sign handler
        /// never sees null from this form.
        /// </summary>
        OutputLpmData _phieuChuyen;

        public FormSignXmlThue()
        {
            InitializeComponent();
            // btnKySo_Click returns Task, so an async lambda adapts it to the Click event.
            btnKySo.Click += async (s, e) => await btnKySo_Click(s, e);
        }

        public FormSignXmlThue(string token, string id, string idChuSdThuaDat, int isCadas, int kySoFile)
            : this()
        {
            _token = token;
            _id = id;
            _idChuSdThuaDat = idChuSdThuaDat;
            _isCadas = isCadas;
            _kySoFile = kySoFile;
        }

        private void FormSignXmlThue_Load(object sender, EventArgs e)
        {
            try
            {
                // If this throws, _phieuChuyen stays null and the check below disables signing.
                _phieuChuyen = TaiPhieuChuyen(_token, _id, _idChuSdThuaDat, _isCadas);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Không tải được thông tin phiếu chuyển! " + ex.Message);
            }
            // A slip with no XML content counts as not loaded and is dropped, since there would be
            // nothing to sign.
            if (_phieuChuyen == null || string.IsNullOrEmpty(_phieuChuyen.noiDungPhieuChuyen))
            {
                _phieuChuyen = null;
                btnKySo.Enabled = false;
                lblStatus.Text = "Không tải được thông tin phiếu chuyển!";
                return;
            }
            wbThongTinChiTiet.DocumentText = _phieuChuyen.PhieuChuyenThueTemplate;
            lblStatus.Text = "Đã tải phiếu chuyển.";
        }

        private void btnThoat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private async Task btnKySo_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabled while signing; the button is re-enabled further down after both a
                // returned error and an exception, while success closes the form first.
                btnKySo.Enabled = false;
                lblStatus.Text = "Đang ký số phiếu chuyển...";
                string loi = await KySoPhieuChuyen(_token, _id, _idChuSdThuaDat, _isCadas, _kySoFile == 1, _phieuChuyen, PATH_WEBSERVER);
                if (loi == null)
                {
                    lblStatus.Text = "Ký số thành công.";
                    MessageBox.Show("Ký số phiếu chuyển thành công!");
                    Close();
                    return;
                }
                lblStatus.Text = loi;
                MessageBox.Show(loi);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Có lỗi khi thực hiện ký số: " + ex.Message);
            }
            btnKySo.Enabled = true;
        }

        /// <summary>
        /// The slip to sign, its HTML view and, for LPM, the storage folder of its dossier; null
        /// when the back end has none.
        /// </summary>
        internal static OutputLpmData TaiPhieuChuyen(string token, string id, string idChuSdThuaDat, int isCadas)
        {
            OutputLpmData phieuChuyen;
            // Only 0 selects LPM; any other value goes to Cadas, whose general information is
            // turned into OutputLpmData with DuongDanFile left unset.
            if (isCadas == 0)
            {
                phieuChuyen = WebService.GetLienThongThueXml(token, id, idChuSdThuaDat);
            }
            else
            {
                OutputThongTinChungPhieuChuyen thongTin = WebService.GetThongTinChungLienThongThue(token, id, idChuSdThuaDat);
                // Each field is HTML-encoded, so a name containing < or & shows as text instead of
                // breaking the page.
                phieuChuyen = thongTin == null ? null : new OutputLpmData
                {
                    noiDungPhieuChuyen = thongTin.NoiDungPhieuChuyen,
                    PhieuChuyenThueTemplate = string.Format("<html><body><h3>Phiếu chuyển {0}</h3><p>Mã hồ sơ: {1}</p><p>Chủ sử dụng: {2}</p><p>Địa chỉ: {3}</p></body></html>",
                        HttpUtility.HtmlEncode(thongTin.SoPhieu), HttpUtility.HtmlEncode(thongTin.MaHoSo), HttpUtility.HtmlEncode(thongTin.TenChuSuDung), HttpUtility.HtmlEncode(thongTin.DiaChi))
                };
            }
            // Only the LPM branch can get here, because the Cadas branch always builds a non-empty
            // template; the raw XML is then shown encoded inside pre, so "<DATA>" appears as text.
            if (phieuChuyen != null && string.IsNullOrEmpty(phieuChuyen.PhieuChuyenThueTemplate) && phieuChuyen.noiDungPhieuChuyen != null)
            {
                phieuChuyen.PhieuChuyenThueTemplate = "<html><body><pre>" + HttpUtility.HtmlEncode(phieuChuyen.noiDungPhieuChuyen) + "</pre></body></html>";
            }
            return phieuChuyen;
        }

        /// <summary>
        /// Signs the slip XML (the picker opens), signs and uploads the dossier files when asked
        /// (LPM only), and records the signed XML. Returns null on success, else the error.
        /// </summary>
        internal static async Task<string> KySoPhieuChuyen(string token, string id, string idChuSdThuaDat, int isCadas, bool kySoFile, OutputLpmData phieuChuyen, string thuMucTam)
        {
            // A null or empty result is reported as a failed signing, and nothing is uploaded or
            // recorded.
            string xmlKySo = DigitalSign.SignBodyContent(phieuChuyen.noiDungPhieuChuyen);
            if (string.IsNullOrEmpty(xmlKySo))
            {
                return "Ký số phiếu chuyển không thành công!";
            }
            var signedDoc = new XmlDocument();
            // Malformed signed XML makes LoadXml throw, and the exception reaches the caller's
            // catch.
            signedDoc.LoadXml(xmlKySo);
            // The signer's name is read from NGUOI_DUYET in the signed XML; it is null when that
            // path is absent and is still sent when recording.
            string nguoiKy = signedDoc.SelectSingleNode("/DATA/BODY/ROW/TT_CHUNG/NGUOI_DUYET")?.InnerText;

            var dsFileHoSoDaKy = new List<FileSigned>();
            // Files are signed only for LPM with kySoFile set; a Cadas slip is recorded with an
            // empty file list.
            if (kySoFile && isCadas == 0)
            {
                Directory.CreateDirectory(thuMucTam);
                // A null list from the back end is treated as no files.
                foreach (string url in WebService.GetDanhSachFileHoSo(token, id, idChuSdThuaDat) ?? new List<string>())
                {
                    byte[] pdf;
                    // A failed download throws out of this method, so that slip is not recorded.
                    using (var client = new HttpClient())
                    {
                        pdf = await client.GetByteArrayAsync(url);
                    }
                    byte[] pdfKySo = DigitalSign.SignPdf(pdf, "Ký số hồ sơ chuyển thuế", "Việt Nam");
                    if (pdfKySo == null)
                    {
                        // Returns at the first failed file; files uploaded before it stay in
                        // storage, but the slip is not recorded.
                        return "Ký số file không thành công: " + url;
                    }
                    // For example, a URL ending in /abc.pdf?x=1 has LocalPath ending in /abc.pdf,
                    // which gives "abc-signed.pdf"; a file of that name in the temp folder is
                    // overwritten.
                    string nameFile = Path.GetFileNameWithoutExtension(new Uri(url).LocalPath) + "-signed.pdf";
                    string pathLocal = Path.Combine(thuMucTam, nameFile);
                    File.WriteAllBytes(pathLocal, pdfKySo);
                    // The object is placed under the slip's dossier folder, giving for example
                    // DuongDanFile + "/abc-signed.pdf".
                    string objectName = phieuChuyen.DuongDanFile + "/" + nameFile;
                    if (!await WebService.UploadFile(WebService.BucketLpm, objectName, pathLocal, token))
                    {
                        return "Không upload được file " + nameFile;
                    }
                    dsFileHoSoDaKy.Add(new FileSigned { NameFile = nameFile, Url = objectName, PathLocal = pathLocal });
                }
            }

            // Sends the signed and the unsigned XML together with the list of uploaded files; a
            // false result leaves any uploaded files in place.
            if (!WebService.SignLienThongThueXml(token, id, xmlKySo, phieuChuyen.noiDungPhieuChuyen, idChuSdThuaDat, nguoiKy, dsFileHoSoDaKy, isCadas))
            {
                return "Không lưu được phiếu chuyển đã ký!";
            }
            return null;
        }
    }
}
