/*
 * Tests the cadastral-book signing form end to end against an in-process back-end server. The
 * fixture starts that server on a free port, copies the font and emblem the form loads next to the
 * test runner, and points WebService's static cadas and lpm addresses at the server. Each test
 * opens the form, reads its private controls by reflection and waits on its status label. It then
 * clicks buttons on the UI thread through Ui, with answers queued for the certificate picker and
 * message boxes. Assertions read what the server recorded and stored: book records, signed PDFs
 * and their signature fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BackEnd;
using iTextSharp.text.pdf;
using Norvovan.brisaLor.SignSoDiaChinhApp;
using Xunit;
using File = System.IO.File;

namespace Tests
{
    /// <summary>
    /// The back-end stand-in on a free port, and 003's form built as its Main builds it. The form
    /// loads its font and emblem from Resources beside the program, here the test runner.
    /// </summary>
    public sealed class SignSoDiaChinhAppFixture : IDisposable
    {
        /// <summary>
        /// Seeded from seed.json beside the BackEndServer assembly; tests inspect its RecordedBooks
        /// and Storage, which persist across every test in the class.
        /// </summary>
        public readonly BackEndServer Server;
        /// <summary>
        /// Fixed absolute folder where the tests expect each loaded book's PDF export, named by
        /// owner id, for example sdc-2.pdf.
        /// </summary>
        public readonly string Folder = Path.Combine("C:\\AppKySoDiaChinh", "pdf");

        public SignSoDiaChinhAppFixture()
        {
            // The port comes from FreePort, so no fixed port is needed and the server can run
            // beside the other fixtures.
            string url = "http://127.0.0.1:" + TaxAuthorityFixture.FreePort() + "/";
            Server = new BackEndServer(url, Path.Combine(Path.GetDirectoryName(typeof(BackEndServer).Assembly.Location), "seed.json"));
            // Application.StartupPath is the test runner's folder, so the Resources folder is
            // created there; CreateDirectory does nothing when it already exists.
            string resources = Path.Combine(Application.StartupPath, "Resources");
            Directory.CreateDirectory(resources);
            // Copying with overwrite set to true lets reruns replace files left by an earlier run
            // instead of throwing.
            foreach (var file in new[] { "times.ttf", "quoc_huy_small.png" })
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(FormSignListSoDiaChinh).Assembly.Location), "Resources", file), Path.Combine(resources, file), true);
            // These addresses are static, so every form created later in this process talks to
            // this server until a test changes them.
            Norvovan.brisaLor.SignThueXMLApp.WebService.HttpCadasAddressDefault = url + "cadas";
            Norvovan.brisaLor.SignThueXMLApp.WebService.HttpLPMAddressDefault = url + "lpm";
        }

        /// <summary>
        /// Only the server is stopped; the copied resources and exported PDFs stay on disk.
        /// </summary>
        public void Dispose() => Server.Dispose();
    }

    public class SignSoDiaChinhAppTests : IClassFixture<SignSoDiaChinhAppFixture>
    {
        readonly SignSoDiaChinhAppFixture fixture;
        public SignSoDiaChinhAppTests(SignSoDiaChinhAppFixture fixture) => this.fixture = fixture;

        /// <summary>
        /// Always looks the name up on FormSignListSoDiaChinh; a misspelled name makes GetField
        /// return null, and the call then throws.
        /// </summary>
        static T Field<T>(Form form, string name) => (T)typeof(FormSignListSoDiaChinh).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        /// <summary>Opens the form for the given owners (isdev 9 keeps the addresses set here) and waits for its list.</summary>
        static FormSignListSoDiaChinh Open(string ids)
        {
            // The form is built and shown on the UI thread, which then owns its handle and load
            // work.
            var form = Ui.Read(() =>
            {
                var f = new FormSignListSoDiaChinh(" test-token", true, ids, 9, "1", "1", "Cán bộ A");
                f.Show();
                return f;
            });
            // Loading is asynchronous, so the test waits for both the success text and an enabled
            // Ký số button before touching the list.
            Ui.WaitFor(() => Field<Label>(form, "lblStatus").Text == "Tạo Pdf hồ sơ địa thành công!" && Field<Button>(form, "btnKySo").Enabled, "the list did not load");
            return form;
        }

        [Fact]
        public void The_list_loads_and_a_clicked_book_is_previewed()
        {
            var form = Open("sdc-1,sdc-2,sdc-3");
            var list = Field<ListView>(form, "listViewHoSo");
            // Column 3 holds the owner name, and the rows follow the order of the ids passed in.
            Assert.Equal(new[] { "Nguyễn Văn A", "Trần Thị B", "Lê Văn C" }, Ui.Read(() => list.Items.Cast<ListViewItem>().Select(i => i.SubItems[3].Text).ToArray()));
            // Opening the list exported each book's PDF into Folder.
            Assert.True(File.Exists(Path.Combine(fixture.Folder, "sdc-2.pdf")));

            // A preview exports the book again when its PDF is missing.
            File.Delete(Path.Combine(fixture.Folder, "sdc-2.pdf"));
            // The form reacts to the list's Click event, which setting Selected does not raise;
            // OnClick is protected, so reflection invokes it.
            Ui.Start(() =>
            {
                list.Items[1].Selected = true;
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
            });
            Ui.WaitFor(() => Field<Label>(form, "lblStatus").Text == "Tải xong.");
            // The re-exported book opens in the viewer as a one-page document.
            Assert.Equal(1, Ui.Read(() => Field<PdfiumViewer.PdfViewer>(form, "pdfViewer1").Document.PageCount));
            Assert.True(File.Exists(Path.Combine(fixture.Folder, "sdc-2.pdf")));

            // Thoát hides the form, so the wait checks Visible rather than disposal.
            Ui.Start(() => Ui.Click(form, "btnThoat"));
            Ui.WaitFor(() => !form.Visible, "Thoát did not exit");
        }

        [Fact]
        public void Ky_so_signs_uploads_and_records_each_unsigned_book_and_skips_recorded_ones()
        {
            var form = Open("sdc-1,sdc-2,sdc-3");
            // Queued answers are used in order: the picker takes the test certificate, then the
            // final message box gets OK.
            Ui.Start(() => Ui.Click(form, "btnKySo"), Ui.PickCertificate(TestEnvironment.Thumbprint), Ui.Answer("OK"));
            Ui.WaitFor(() => !form.Visible, "the program did not exit after signing");
            Assert.Equal("Ký số danh sách sổ địa chính thành công!", Ui.Messages.Last());
            // RecordedBooks is shared across tests, so the filter keeps only ids that sort before
            // sdc-4 and drops the other tests' books.
            var recorded = fixture.Server.RecordedBooks.Where(b => ((string)b["Idchusdthuadat"]).CompareTo("sdc-4") < 0).ToList();
            // sdc-3 gains no record, and the final assertion shows it gets no stored signed file
            // either.
            Assert.Equal(new[] { "sdc-1", "sdc-2" }, recorded.Select(b => (string)b["Idchusdthuadat"]));
            foreach (var book in recorded)
            {
                // Each signed copy is stored under sodiachinh/10105/ as the id plus -signed.pdf.
                Assert.Equal("sodiachinh/10105/" + book["Idchusdthuadat"] + "-signed.pdf", (string)book["Urlsodiachinhdientu"]);
                var pdf = fixture.Server.Storage[(string)book["Urlsodiachinhdientu"]];
                UtilsSigningTests.AssertPdfSignaturesVerify(pdf, 1, "Người ký: Nguyen Van A", "Cơ quan: Phong A, So TNMT, tỉnh Ha Noi", "Thời gian ký:");
                var fields = new PdfReader(pdf).AcroFields;
                // The reason is the signer name followed directly by the fixed phrase, with no
                // separator.
                Assert.Equal("Nguyen Van Ađã ký lên văn bản này!", fields.VerifySignature(fields.GetSignatureNames()[0]).Reason);
            }
            Assert.False(fixture.Server.Storage.ContainsKey("sodiachinh/10105/sdc-3-signed.pdf"));
        }

        [Fact]
        public void A_book_without_a_storage_folder_stops_the_batch()
        {
            // sdc-5 comes first and is signed and recorded; the batch then stops at sdc-4 with the
            // storage-folder message, leaving it unrecorded.
            var form = Open("sdc-5,sdc-4");
            Ui.Start(() => Ui.Click(form, "btnKySo"), Ui.PickCertificate(TestEnvironment.Thumbprint), Ui.Answer("OK"));
            Ui.WaitFor(() => Ui.Messages.Last() == "Không lấy được địa chỉ lưu sổ địa chính!");
            Assert.Contains(fixture.Server.RecordedBooks, b => (string)b["Idchusdthuadat"] == "sdc-5");
            Assert.DoesNotContain(fixture.Server.RecordedBooks, b => (string)b["Idchusdthuadat"] == "sdc-4");
            // After the stop the button is enabled again, so the user can retry.
            Assert.True(Ui.Read(() => Field<Button>(form, "btnKySo").Enabled));

            // So does a back end that cannot be reached.
            string cadas = Norvovan.brisaLor.SignThueXMLApp.WebService.HttpCadasAddressDefault;
            // A freshly probed port has no listener, so every cadas call fails to connect.
            Norvovan.brisaLor.SignThueXMLApp.WebService.HttpCadasAddressDefault = "http://127.0.0.1:" + TaxAuthorityFixture.FreePort() + "/cadas";
            // The finally restores the shared static address even when the click throws, so later
            // tests reach the server.
            try { Ui.Run(() => Ui.Click(form, "btnKySo"), Ui.Answer("OK")); }
            finally { Norvovan.brisaLor.SignThueXMLApp.WebService.HttpCadasAddressDefault = cadas; }
            Assert.StartsWith("Có lỗi khi thực hiện ký số", Ui.Messages.Last());
            Assert.True(Ui.Read(() => Field<Button>(form, "btnKySo").Enabled));
            Ui.Start(() => form.Close());
        }

        [Fact]
        public void A_cancelled_picker_signs_nothing()
        {
            var form = Open("sdc-6");
            // CancelPicker dismisses the certificate picker, and the OK closes the no-certificate
            // message that follows.
            Ui.Run(() => Ui.Click(form, "btnKySo"), Ui.CancelPicker, Ui.Answer("OK"));
            Ui.WaitFor(() => Field<Button>(form, "btnKySo").Enabled, "the form stayed locked");
            Assert.Equal("Không có Certificate!", Ui.Messages.Last());
            // No success is reported and the form stays open.
            Assert.DoesNotContain(Ui.Read(() => Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => f.GetType().Name).ToList()), n => n.Contains("MessageBox"));
            Assert.True(Ui.Read(() => form.Visible));
            Assert.DoesNotContain(fixture.Server.RecordedBooks, b => (string)b["Idchusdthuadat"] == "sdc-6");
            Ui.Start(() => form.Close());
        }

        [Fact]
        public void The_signature_text_takes_one_unit_or_none()
        {
            // This overload with empty ids loads no list; the test calls only SignWithThisCertV2.
            var form = Ui.Read(() => new FormSignListSoDiaChinh(" test-token", true, "", 9));
            // A random name keeps runs apart, and the signed URL is built from it.
            string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            File.WriteAllBytes(source, UtilsSigningTests.MakePdf("Sổ"));
            var oneUnit = TestEnvironment.Certificate("/C=VN/L=Da Nang/OU=So TNMT/CN=Tran Van B.");
            // Result blocks the test thread, not the UI thread, until signing and the upload to
            // the server finish.
            var signed = Ui.Read(() => form.SignWithThisCertV2("sodiachinh/10105", source, oneUnit)).Result;
            // For example, source abc.xyz.pdf yields sodiachinh/10105/abc.xyz-signed.pdf.
            Assert.Equal("sodiachinh/10105/" + Path.GetFileNameWithoutExtension(source) + "-signed.pdf", signed.Url);
            var fields = new PdfReader(fixture.Server.Storage[signed.Url]).AcroFields;
            // A dot in the subject is cut from the field name, which starts at CN=.
            Assert.Equal("CN=Tran Van B, OU=So TNMT, L=Da Nang, C=VN", fields.GetSignatureNames().Single());

            // This subject has no OU, so the verified text lists only the signer and time lines,
            // with no unit line.
            var noUnit = TestEnvironment.Certificate("/C=VN/L=Hue/CN=Le Van C");
            signed = Ui.Start(() => form.SignWithThisCertV2("sodiachinh/10105", source, noUnit)).Result;
            UtilsSigningTests.AssertPdfSignaturesVerify(fixture.Server.Storage[signed.Url], 1, "Người ký: Le Van C", "Thời gian ký:");
        }
    }
}
