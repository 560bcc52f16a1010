/*
 * Shows a list of land-register records for the given owner ids, previews each one as a PDF, and
 * signs them all in one batch with a certificate the user picks. On load the list is fetched, the
 * local PDF folder is emptied, PDFs are exported for every record, and the rows are shown;
 * clicking a row loads its PDF into the viewer, exporting it first if the file is missing. The
 * sign button fetches the list again, signs the local PDF of each record that has no electronic
 * register URL or id, uploads the signed copy and records its stored path through WebService. The
 * constructor's isdev value chooses the static WebService endpoints, so it must run before any
 * request.
 */
using Microsoft.Win32;
using Org.BouncyCastle.X509;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Norvovan.brisaLor.SignThueXMLApp;

namespace Norvovan.brisaLor.SignSoDiaChinhApp
{
    public partial class FormSignListSoDiaChinh : Form
    {
        private string PATH_WEBSERVER = Path.GetTempPath() + "KySoTemps\\";
        /// <summary>
        /// Filled on load and filled again by the sign button, so the batch works from the server's
        /// current list rather than from the rows in the list view.
        /// </summary>
        List<SoDiaChinh> _listSoDiaChinh;
        /// <summary>
        /// Built from the clicked row with only the four fields read back from its sub-items; the
        /// other fields stay unset.
        /// </summary>
        SoDiaChinh currentSoDiaChinh;
        string _xmlThue = "";
        string _xmlThueOriginal = "";
        string _html = "";
        string _duongDanLuuHoSo;
        string _objAuth;
        /// <summary>
        /// Used as the authorization value on every WebService call made here; the argument
        /// constructor replaces it.
        /// </summary>
        string _bearerToken = "Bearer <ACCESS_TOKEN>";
        bool _status = false;
        /// <summary>
        /// Owner ids sent to GetDanhSachSoDiaChinhAsync both on load and before signing; the
        /// parameterless constructor leaves this default in place.
        /// </summary>
        string _idChuSdThuaDats = "84132A8C84AF4E9FA32A0DF07B57D023";
        string _isCadas = "1";
        private int _isDev = 0;
        OutputThongTinChungPhieuChuyen _thongTinPhieuChuyen = new OutputThongTinChungPhieuChuyen();
        private OutputSignModel _binaryXmlPhieuSigned = null;
        private string _currentUserInfo = "";
        /// <summary>
        /// The designer does not hook btnKySo, so its Task-returning handler is attached here
        /// through an async lambda.
        /// </summary>
        public FormSignListSoDiaChinh()
        {
            InitializeComponent();
            btnKySo.Click += async (s, e) => await btnKySo_Click(s, e);
        }
        /// <summary>
        /// Chains to this() so the controls and the sign-button handler exist before the fields are
        /// set.
        /// </summary>
        public FormSignListSoDiaChinh(string objAuth, bool status, string idChuSdThuaDats, int isdev, string isCadas = "1", string hangLoat = "1", string currentUserInfo = "")

            : this()
        {
            // LoadThongTinSodiachinh later replaces any "%20" in this value with a space.
            _bearerToken = "Bearer" + objAuth;
            _status = status;
            _idChuSdThuaDats = idChuSdThuaDats;
            _isCadas = isCadas;
            _isDev = isdev;
            _currentUserInfo = currentUserInfo;
            // JSON object with an access_token property, passed with the bearer value to the PDF
            // export calls.
            _objAuth = Newtonsoft.Json.JsonConvert.SerializeObject(new AuthenSotorage { access_token = objAuth });
            // Values 0 to 5 choose the Cadas and LPM addresses; 2 to 5 also set the storage
            // endpoint and keys. Any other value leaves the static WebService settings as they
            // were. Because the settings are static, they apply to every later WebService call in
            // the process.
            if (isdev == 1)
            {
                WebService.HttpCadasAddressDefault = "https://cadas-api-test.example";
                WebService.HttpLPMAddressDefault = "https://lpm-api-test.example";
            }
            else if (isdev == 0)
            {
                WebService.HttpCadasAddressDefault = "https://cadas-api.example";
                WebService.HttpLPMAddressDefault = "https://lpm-api.example";
            }
            else if (isdev == 2)
            {
                WebService.HttpCadasAddressDefault = "http://gw.province-a.example:50180/cadas-api";
                WebService.HttpLPMAddressDefault = "http://gw.province-a.example:50180/lpm-api";

                WebService.HttpStorageEndpoint = "http://storage.province-a.example:16001";
                WebService.AccessKey = "<ACCESS_KEY>";
                WebService.SecretKey = "<SECRET_KEY>";
            }
            else if (isdev == 3)
            {
                WebService.HttpCadasAddressDefault = "https://gw.province-b.example/cadas";
                WebService.HttpLPMAddressDefault = "https://gw.province-b.example/lpm";

                WebService.HttpStorageEndpoint = "https://storage.province-b.example";
                WebService.AccessKey = "<ACCESS_KEY>";
                WebService.SecretKey = "<SECRET_KEY>";
            }
            else if (isdev == 4)
            {
                WebService.HttpCadasAddressDefault = "https://gw.province-c.example/cadas";
                WebService.HttpLPMAddressDefault = "https://gw.province-c.example/lpm";

                WebService.HttpStorageEndpoint = "https://storage.province-c.example";
                WebService.AccessKey = "<ACCESS_KEY>";
                WebService.SecretKey = "<SECRET_KEY>";
            }
            else if (isdev == 5)
            {
                WebService.HttpCadasAddressDefault = "https://gw.province-d.example/lpm/cadas";
                WebService.HttpLPMAddressDefault = "https://gw.province-d.example/lpm";

                WebService.HttpStorageEndpoint = "https://storage.province-d.example";
                WebService.AccessKey = "<ACCESS_KEY>";
                WebService.SecretKey = "<SECRET_KEY>";
            }
        }
        #region Events

        /// <summary>
        /// Controls stay disabled until the list is fetched, all PDFs are exported and the rows are
        /// added.
        /// </summary>
        private async void FormSignListSoDiaChinh_Load(object sender, EventArgs e)
        {
            DisableAllControls(this);
            string appName = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
            // The value 11000 under this key selects IE11 rendering for the WebBrowser control in
            // the process named appName; it is written each time the form loads.
            using (var key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.ReadWriteSubTree))
            {
                if (key != null)
                {
                    key.SetValue(appName, 11000, RegistryValueKind.DWord);
                }
            }

            // The list is fetched before the PDF folder is cleared, so a null result still leaves
            // the folder emptied and no rows added.
            _listSoDiaChinh = WebService.GetDanhSachSoDiaChinhAsync(_bearerToken, _idChuSdThuaDats, false).Result;
            string folderName = "pdf";
            string currentDirectory = @"C:\AppKySoDiaChinh";
            string path = Path.Combine(currentDirectory, folderName);

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // Every file in the folder is deleted on each load, so PDFs from an earlier run are
            // never reused; only ExportPDFFull and later per-record exports refill it.
            string[] files = Directory.GetFiles(path);
            foreach (string file in files)
            {
                System.IO.File.Delete(file);
            }
            if (_listSoDiaChinh != null)
            {

                // Ids keep list order and are exported in one call into the cleared folder.
                var idChusdthuadats = _listSoDiaChinh.Select(x => x.Idchusdthuadat).ToList();

                this.Invoke(new MethodInvoker(() =>
                {
                    lblStatus.Text = "Tạo Pdf hồ sơ địa chính...";
                }));
                await WebService.ExportPDFFull(_bearerToken, idChusdthuadats, _currentUserInfo, _objAuth, path);
                this.Invoke(new MethodInvoker(() =>
                {
                    lblStatus.Text = "Tạo Pdf hồ sơ địa thành công!";
                }));



            }

            // When the list is null, the ?. comparison is false and the loop is skipped. Seven
            // values go into each row although five columns exist; sub-item 4 holds the id that
            // listViewHoSo_Click reads back. For example, the third record gets "3" as its first
            // cell.
            for (int i = 0; i < _listSoDiaChinh?.Count; i++)
            {
                ListViewItem item = new ListViewItem(new string[]{

                        (i+1).ToString(),
                                _listSoDiaChinh[i].Soto,
                                _listSoDiaChinh[i].Sothututhua,
                                _listSoDiaChinh[i].Tenchu,
                                _listSoDiaChinh[i].Idchusdthuadat,
                                _listSoDiaChinh[i].Iddvhc,
                                _listSoDiaChinh[i].Diachichu

                });
                listViewHoSo.Items.Add(item);
            }

            EnableAllControls(this);
        }

        /// <summary>
        /// Shows the PDF for one record, read from C:\AppKySoDiaChinh\pdf\{id}.pdf and exported
        /// first when that file is missing. Any exception ends in a message box instead of reaching
        /// the caller.
        /// </summary>
        private async Task LoadThongTinSodiachinh(string idChuSdThuaDat, string currentUserInfo, string objAuth, int index)
        {
            try
            {
                // Turns any "%20" in the stored bearer value into a space; the change persists for
                // later calls.
                _bearerToken = _bearerToken.Replace("%20", " ");
                string folderName = "pdf";
                string currentDirectory = @"C:\AppKySoDiaChinh";
                string path = Path.Combine(currentDirectory, folderName);
                string localUrl = Path.Combine(path, idChuSdThuaDat + ".pdf");
                if (!File.Exists(localUrl))
                {
                    this.Invoke(new MethodInvoker(() =>
                    {
                        lblStatus.Text = "Tạo Pdf hồ sơ địa chính...";
                    }));
                    await WebService.ExportPDF(_bearerToken, idChuSdThuaDat, currentUserInfo, objAuth, localUrl);
                }

                OpenDocumentPdf(localUrl);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Có lỗi khi thực hiện ký số: " + ex.Message);
            }
        }
        #endregion
        /// <summary>
        /// Exits the whole application, not only this form.
        /// </summary>
        private void btnThoat_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        /// <summary>
        /// Signs every record in one batch. Controls are disabled for the run and enabled again on
        /// every exit path, including the catch. A failure on one record only sets coLoi, and the
        /// loop goes on; only a missing storage folder stops the batch early.
        /// </summary>
        private async Task btnKySo_Click(object sender, EventArgs e)
        {
            try
            {
                DisableAllControls(this);
                this.Invoke(new MethodInvoker(() =>
                {
                    lblStatus.Text = "Kiểm tra lại các sổ địa chính.";
                }));
                // Fetched again so that records signed since the form loaded are skipped by the
                // check below.
                _listSoDiaChinh = WebService.GetDanhSachSoDiaChinhAsync(_bearerToken, _idChuSdThuaDats, false).Result;
                this.Invoke(new MethodInvoker(() =>
                {
                    lblStatus.Text = "Bắt đầu ký số.";
                }));
                bool coLoi = false;
                // The certificate is chosen once for the whole batch. On cancel it is null, and
                // the batch stops before anything is signed.
                X509Certificate2 cert = SelectCert();
                if (cert == null)
                {
                    EnableAllControls(this);
                    return;
                }
                // An empty list signs nothing and still ends with the success message and
                // application exit.
                if (_listSoDiaChinh.Count > 0)
                {

                    for (int i = 0; i < _listSoDiaChinh.Count; i++)
                    {
                        SoDiaChinh sdc = _listSoDiaChinh[i];
                        List<FileSigned> listFileDinhKem = new List<FileSigned>();

                        string folderName = "pdf";
                        string currentDirectory = @"C:\AppKySoDiaChinh";
                        string folderPath = Path.Combine(currentDirectory, folderName);
                        // The same local path scheme as LoadThongTinSodiachinh, so a PDF already
                        // exported on load or on click is reused.
                        string localUrl = Path.Combine(folderPath, sdc.Idchusdthuadat + ".pdf");
                        if (!File.Exists(localUrl))
                        {
                            this.Invoke(new MethodInvoker(() =>
                            {
                                lblStatus.Text = "Tạo Pdf sổ địa chính...";
                            }));
                            await WebService.ExportPDF(_bearerToken, sdc.Idchusdthuadat, _currentUserInfo, _objAuth, localUrl);
                        }

                        // The storage folder depends on the record's Iddvhc. A null path stops the
                        // whole batch, but records already signed in earlier passes stay recorded.
                        var path = await WebService.GetDvhcFilePath(sdc.Iddvhc, _bearerToken);
                        if (path != null)
                        {

                            // Records that already have a URL or an id are skipped, so running the
                            // batch again does not sign them twice.
                            if (string.IsNullOrEmpty(sdc.Urlsodiachinhdientu) && string.IsNullOrEmpty(sdc.Idsodiachinh))
                            {
                                this.Invoke(new MethodInvoker(() =>
                                {
                                    lblStatus.Text = "Ký số: " + localUrl;
                                }));



                                // Passing null for the position signs in the default bottom-right
                                // box of the last page.
                                FileSigned fileSigned = await SignWithThisCertV2(path, localUrl, cert, null);
                                if (fileSigned != null)
                                {
                                    sdc.Urlsodiachinhdientu = fileSigned.Url;
                                    // A false result from AddSoDiaChinh sets coLoi, and coLoi is
                                    // never reset, so one failure makes the whole batch report
                                    // failure.
                                    coLoi |= !await WebService.AddSoDiaChinh(sdc, _bearerToken);
                                }
                                else
                                {
                                    coLoi = true;
                                }
                            }
                        }
                        else
                        {
                            EnableAllControls(this);
                            MessageBox.Show("Không lấy được địa chỉ lưu sổ địa chính!");
                            return;
                        }
                    }
                }
                // The application closes only when every record succeeded; after a failure the
                // form stays open so the batch can be run again.
                EnableAllControls(this);
                if (coLoi)
                {
                    MessageBox.Show("Ký số danh sách sổ địa chính không thành công!");
                    return;
                }
                MessageBox.Show("Ký số danh sách sổ địa chính thành công!");
                Application.Exit();
            }

            catch (Exception ex)
            {
                EnableAllControls(this);
                MessageBox.Show("Có lỗi khi thực hiện ký số: " + ex.Message);
            }
        }

        #region Controls
        /// <summary>
        /// Recurses into every child, so nested controls such as the list inside the group box are
        /// disabled too.
        /// </summary>
        private void DisableAllControls(Control control)
        {
            foreach (Control c in control.Controls)
            {
                c.Enabled = false;
                if (c.HasChildren)
                {
                    DisableAllControls(c);
                }
            }
        }

        /// <summary>
        /// Mirror of DisableAllControls; it enables every control, including any that were disabled
        /// for another reason.
        /// </summary>
        private void EnableAllControls(Control control)
        {
            foreach (Control c in control.Controls)
            {
                c.Enabled = true;
                if (c.HasChildren)
                {
                    EnableAllControls(c);
                }
            }
        }
        #endregion
        /// <summary>
        /// Signs the local PDF with cert, uploads it to the storage folder sourcePdfLink and
        /// returns its stored relative path. It shows its own message boxes and returns null on any
        /// failure, so callers only need to test for null.
        /// </summary>
        public async Task<FileSigned> SignWithThisCertV2(string sourcePdfLink, string SourcePdfFileName, X509Certificate2 cert, iTextSharp.text.Rectangle viTri = null)
        {
            try
            {
                // An empty file name or a null certificate returns null without any message.
                if (SourcePdfFileName != "" && cert != null)
                {
                    string signName = cert.Subject.ToString();

                    // Only when the subject contains a dot is it cut from "CN=" onward and all
                    // dots removed; for example, "OU=P.1, CN=Tran B, C=VN" becomes "CN=Tran B,
                    // C=VN". This string is also used later as the signature field name.
                    if (signName.IndexOf('.') >= 0)
                    {
                        int indexOfCN = signName.IndexOf("CN=");
                        signName = signName.Substring(indexOfCN);
                        signName = signName.Replace(".", string.Empty);
                    }


                    string CN = "";
                    List<string> OU = new List<string>();
                    string O = "";
                    string L = "";
                    string C = "";

                    string[] arr = signName.Split(',');
                    // Only the first '=' splits key from value, and spaces are stripped from the
                    // key alone.
                    for (int i = 0; i < arr.Length; i++)
                    {

                        // For example, " OU=Phong A" gives key "OU" and value "Phong A"; repeated
                        // OU parts are all kept in order.
                        int pos = arr[i].IndexOf('=');
                        string value = arr[i].Substring(pos + 1, arr[i].Length - pos - 1);
                        string key = arr[i].Substring(0, pos);
                        key = key.Replace(" ", "");
                        if (key == "CN")
                        {
                            CN = value;
                        }
                        else if (key == "OU")
                        {
                            OU.Add(value);
                        }
                        else if (key == "O")
                        {
                            O = value;
                        }
                        else if (key == "L")
                        {
                            L = value;
                        }
                        else if (key == "C")
                        {
                            C = value;
                        }
                        else
                        {
                            continue;
                        }
                    }


                    // The signed copy sits beside the source; for example, ...\pdf\abc.pdf becomes
                    // ...\pdf\abc-signed.pdf.
                    string DestPdfFileName = Path.Combine(Path.GetDirectoryName(SourcePdfFileName), Path.GetFileNameWithoutExtension(SourcePdfFileName) + "-signed.pdf");

                    X509CertificateParser cp = new X509CertificateParser();
                    // The chain holds only the signer's certificate, converted to BouncyCastle
                    // form for iTextSharp.
                    Org.BouncyCastle.X509.X509Certificate[] chain = new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(cert.RawData) };
                    System.IO.FileStream signedPdf = null;
                    try
                    {

                        iTextSharp.text.pdf.security.IExternalSignature externalSignature = new iTextSharp.text.pdf.security.X509Certificate2Signature(cert, "SHA-256");

                        iTextSharp.text.pdf.PdfReader pdfReader = new iTextSharp.text.pdf.PdfReader(SourcePdfFileName);

                        // The visible signature goes on the last page.
                        int lastPage = pdfReader.NumberOfPages;


                        iTextSharp.text.Rectangle pageSize = pdfReader.GetPageSize(lastPage);
                        float pageWidth = pageSize.Width;
                        float pageHeight = pageSize.Height;
                        float margin = 10; // Khoảng cách từ cạnh biên tới vị trí ký
                        float signatureWidth = 250; // Chiều rộng của vùng ký
                        float signatureHeight = 50; // Chiều cao của vùng ký

                        // X và Y tọa độ của vị trí ký
                        float signatureX = pageWidth - signatureWidth - margin;
                        // For a 595 by 842 page, signatureX is 595 - 250 - 10 = 335, so the box
                        // runs from (335, 10) to (585, 60), at the bottom-right corner.
                        float signatureY = margin;
                        iTextSharp.text.Rectangle bottomRightRec = new iTextSharp.text.Rectangle(signatureX, signatureY, signatureX + signatureWidth, signatureY + signatureHeight);

                        // An earlier signed copy is removed, so signing again replaces it.
                        if (File.Exists(DestPdfFileName))
                        {
                            File.Delete(DestPdfFileName);
                        }
                        signedPdf = new FileStream(DestPdfFileName, FileMode.Create);

                        // '\0' keeps the source PDF version, the null temp file keeps work in
                        // memory, and true appends the signature as a new revision, so earlier
                        // content and signatures are kept.
                        iTextSharp.text.pdf.PdfStamper pdfStamper = iTextSharp.text.pdf.PdfStamper.CreateSignature(pdfReader, signedPdf, '\0', null, true);


                        iTextSharp.text.pdf.PdfSignatureAppearance signatureAppearance = pdfStamper.SignatureAppearance;
                        signatureAppearance.Acro6Layers = true;

                        if (cert.Extensions["2.5.29.17"] != null)
                        {
                            byte[] subjAltName = cert.Extensions["2.5.29.17"].RawData;
                            signatureAppearance.Reason = CN + " <" + Encoding.UTF8.GetString(subjAltName, 4, subjAltName.Length - 4) + "> đã ký lên văn bản này!";
                        }
                        else
                        {
                            signatureAppearance.Reason = CN + "đã ký lên văn bản này!";
                        }



                        signatureAppearance.Location = "Việt Nam";
                        string nguoiky = "Người ký: " + CN + "\n";
                        string timeSign = "Thời gian ký: ";
                        string donviky = "";
                        // One OU gives "Cơ quan: OU, tỉnh L", and several give the first and last
                        // OU. With no OU the line is left out.
                        if (OU.Count == 1)
                        {
                            donviky = "Cơ quan: " + OU[0] + ", tỉnh " + L + "\n";
                        }
                        else if (OU.Count > 1)
                        {
                            donviky = "Cơ quan: " + OU[0] + ", " + OU[OU.Count - 1] + ", tỉnh " + L + "\n";
                        }



                        // The visible text is the signer line, the optional agency line, then the
                        // local signing time as hours:minutes:seconds followed by day-month-year.
                        StringBuilder buf = new StringBuilder();
                        buf.Append(nguoiky);
                        buf.Append(donviky);
                        buf.Append(timeSign).Append(DateTime.Now.ToString("HH:mm:ss dd-MM-yyyy"));
                        string text = buf.ToString();


                        signatureAppearance.Layer2Text = text;

                        iTextSharp.text.Rectangle rect = bottomRightRec;
                        // A rectangle from the caller replaces the default box; the page is still
                        // the last one.
                        if (viTri != null)
                        {
                            rect = viTri;
                        }


                        // The font and the emblem image are read from the Resources folder beside
                        // the executable. If either is missing, the inner catch shows the
                        // certificate message and returns null.
                        iTextSharp.text.Font fnt = new iTextSharp.text.Font(iTextSharp.text.pdf.BaseFont.CreateFont(Path.Combine(Application.StartupPath, "Resources", "times.ttf"), iTextSharp.text.pdf.BaseFont.IDENTITY_H, iTextSharp.text.pdf.BaseFont.EMBEDDED), 8f, iTextSharp.text.Font.BOLD);
                        fnt.SetColor(255, 0, 0);
                        signatureAppearance.Layer2Font = fnt;

                        signatureAppearance.SetVisibleSignature(rect, lastPage, signName);

                        iTextSharp.text.Image signatureFieldImage = iTextSharp.text.Image.GetInstance(Path.Combine(Application.StartupPath, "Resources", "quoc_huy_small.png"));
                        signatureAppearance.SignatureGraphic = signatureFieldImage;
                        signatureAppearance.Render = iTextSharp.text.pdf.PdfSignatureAppearance.SignatureRender.GraphicAndDescription;

                        // Writes a detached CMS signature using SHA-256 through the certificate's
                        // key. The 0 size lets iTextSharp reserve its default space, and the null
                        // arguments add no CRL, OCSP or timestamp.
                        iTextSharp.text.pdf.security.MakeSignature.SignDetached(signatureAppearance, externalSignature, chain, null, null, null, 0, iTextSharp.text.pdf.security.CryptoStandard.Cms);
                    }
                    catch (Exception ex)
                    {
                        // The output stream is closed so the partial file is not held open; the
                        // caller treats the null result as a failed record.
                        signedPdf?.Dispose();
                        MessageBox.Show("Certificate Không hợp lệ; kiểm tra lại! " + ex.Message);
                        return null;
                    }

                    // For example, the folder "dvhc/01" and the file abc-signed.pdf give
                    // "dvhc/01/abc-signed.pdf" as the upload target.
                    var strDesFolder = sourcePdfLink + "/" + Path.GetFileName(DestPdfFileName);
                    lblStatus.Text = "Đang thực hiện upload file lên hệ thông lưu trữ hồ sơ";

                    DataOuputObject<DataFileOutputObject> fileSigned = await WebService.UploadFileAsync(_bearerToken, DestPdfFileName, strDesFolder);

                    if (fileSigned != null && fileSigned.Status)
                    {

                        // A presigned read link is requested only to confirm that the upload is
                        // reachable; the returned Url is the stored relative path, not this link.
                        var presignedGetObject = await WebService.PresignedGetObjectAsync(fileSigned.Data.StoredRelativePath, _bearerToken);
                        if (presignedGetObject != null && presignedGetObject.Status)
                        {
                            return new FileSigned() { Url = fileSigned.Data.StoredRelativePath, NameFile = Path.GetFileName(DestPdfFileName), PathLocal = DestPdfFileName };
                        }
                        else
                        {
                            return null;
                        }

                    }
                    else
                    {

                        return null;
                    }





                }
                else
                {

                    return null;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Có lỗi khi thực hiện ký số!");
                return null;
            }
        }
        /// <summary>
        /// Opens the current user's default certificate store and shows a single-choice picker.
        /// Cancelling or an empty store gives an empty collection, shows a message and returns
        /// null.
        /// </summary>
        private X509Certificate2 SelectCert()
        {
            X509Store store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection collection = X509Certificate2UI.SelectFromCollection(store.Certificates, null, null, X509SelectionFlag.SingleSelection);
            if (collection.Count > 0)
                return collection[0];
            else
            {
                MessageBox.Show("Không có Certificate!");
                return null;
            }
        }
        private void OpenDocumentPdf(String fileName)
        {
            try
            {
                // The previous document is disposed before the new one replaces it.
                pdfViewer1.Document?.Dispose();
                pdfViewer1.ShowBookmarks = false;
                pdfViewer1.ZoomMode = PdfiumViewer.PdfViewerZoomMode.FitWidth;
                // The file is read fully into memory first, so the viewer does not keep it open
                // and the file can later be overwritten.
                pdfViewer1.Document = PdfiumViewer.PdfDocument.Load(new MemoryStream(File.ReadAllBytes(fileName)));
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sub-item 4 holds the id placed there by the load loop. Controls stay disabled until the
        /// PDF is shown.
        /// </summary>
        private async void listViewHoSo_Click(object sender, EventArgs e)
        {
            DisableAllControls(this);
            this.Invoke(new MethodInvoker(() =>
            {
                lblStatus.Text = "Tải pdf sổ địa chính...";
            }));
            var selectedItem = listViewHoSo.SelectedItems[0];
            currentSoDiaChinh = new SoDiaChinh
            {
                Soto = selectedItem.SubItems[1].Text,
                Sothututhua = selectedItem.SubItems[2].Text,
                Tenchu = selectedItem.SubItems[3].Text,
                Idchusdthuadat = selectedItem.SubItems[4].Text,

            };

            // LoadThongTinSodiachinh catches its own errors, so the status text and the enabling
            // of controls below still run after a failure.
            await LoadThongTinSodiachinh(currentSoDiaChinh.Idchusdthuadat, _currentUserInfo, _objAuth, listViewHoSo.SelectedIndices[0]);
            this.Invoke(new MethodInvoker(() =>
            {
                lblStatus.Text = "Tải xong.";
            }));

            EnableAllControls(this);
        }
    }
}
