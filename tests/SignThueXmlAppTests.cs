using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BackEnd;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Norvovan.brisaLor.SignThueXMLApp;
using Norvovan.brisaLor.SignThueXMLApp.Controls;
using WebSocketSharp;
using Xunit;
using AppContext = Norvovan.brisaLor.SignThueXMLApp.AppContext;

namespace Tests
{
    /// <summary>The back-end stand-in on a free port, and 002 started as its Main does, on the UI thread.</summary>
    public sealed class SignThueXmlAppFixture : IDisposable
    {
        public readonly BackEndServer Server;
        /// <summary>
        /// Base address with a trailing slash; the cadas, lpm and storage URLs are built by
        /// appending to it.
        /// </summary>
        public readonly string Url;
        /// <summary>
        /// Kept so Dispose can tear the program down on the thread that created it.
        /// </summary>
        readonly AppContext app;

        public SignThueXmlAppFixture()
        {
            // The font is provided before the program's context is built.
            TestEnvironment.ProvideWindowsFont();
            Url = "http://127.0.0.1:" + TaxAuthorityFixture.FreePort() + "/";
            Server = new BackEndServer(Url, Path.Combine(Path.GetDirectoryName(typeof(BackEndServer).Assembly.Location), "seed.json"));
            // The program's socket endpoint used by Send is fixed at port 8081, unlike the back
            // end's free port.
            app = Ui.Read(() => new AppContext());
            // Static defaults that the program reads when a bare URL message names no back end.
            WebService.HttpCadasAddressDefault = Url + "cadas";
            WebService.HttpLPMAddressDefault = Url + "lpm";
        }

        /// <summary>Connects as the web page does and sends one message; returns what the program said.</summary>
        public BlockingCollection<string> Send(string message)
        {
            // Replies arrive on the socket's callback thread; a BlockingCollection lets the caller
            // wait for them with a timeout.
            var replies = new BlockingCollection<string>();
            using (var socket = new WebSocket("ws://127.0.0.1:8081/KySo"))
            {
                // The handler is attached before Connect so the greeting sent on connection is not
                // missed.
                socket.OnMessage += (s, e) => replies.Add(e.Data);
                socket.Connect();
                // A null message sends nothing; the connection alone yields the greeting.
                if (message != null) socket.Send(message);
                // The connection stays open 300 ms for replies; anything arriving after the socket
                // is disposed is lost.
                System.Threading.Thread.Sleep(300);
            }
            return replies;
        }

        public void Dispose()
        {
            // The context was created on the UI thread, so it is disposed there; Ui.Read needs a
            // return value, hence the 0.
            Ui.Read(() => { app.Dispose(); return 0; });
            Server.Dispose();
        }
    }

    public class SignThueXmlAppTests : IClassFixture<SignThueXmlAppFixture>
    {
        readonly SignThueXmlAppFixture fixture;
        public SignThueXmlAppTests(SignThueXmlAppFixture fixture) => this.fixture = fixture;

        Form WaitForForm(string name, string status)
        {
            // Before the form exists, OpenForm gives null and the comparison with true is false,
            // so the wait keeps polling; a form without lblStatus would throw at index 0.
            Ui.WaitFor(() => Ui.OpenForm(name)?.Controls.Find("lblStatus", true)[0].Text.StartsWith(status) == true, name + " did not show " + status);
            return Ui.Read(() => Ui.OpenForm(name));
        }

        void SignAndWaitUntilClosed(Form form, int pickers)
        {
            // One thumbprint answer per picker prompt, then one OK; for example, pickers 2 queues
            // picker, picker, OK.
            var answers = Enumerable.Repeat(Ui.PickCertificate(TestEnvironment.Thumbprint), pickers).Append(Ui.Answer("OK")).ToArray();
            Ui.Start(() => Ui.Click(form, "btnKySo"), answers);
            Ui.WaitFor(() => !form.Visible, "the form did not close after signing");
        }

        [Fact]
        public void A_page_that_connects_is_greeted()
        {
            // Waits up to ten seconds for the greeting.
            Assert.True(fixture.Send(null).TryTake(out string greeting, 10000));
            Assert.Equal("Đã kết nối thành công tới Ký số service!", greeting);
        }

        [Fact]
        public void A_cadas_slip_is_shown_signed_and_recorded()
        {
            // Differs from the lpm test's URL only in the segment after the owner id: 1 here, 0
            // there.
            var message = new MessageData { LstParam = "kysothue://sign/Bearer%20test-token/bd-2/chu-2/1/1", CadasUrl = fixture.Url + "cadas", LpmUrl = fixture.Url + "lpm" };
            fixture.Send(JsonConvert.SerializeObject(message));
            var form = WaitForForm("FormSignXmlThue", "Đã tải phiếu chuyển");
            SignAndWaitUntilClosed(form, 1);
            Assert.Equal("Ký số phiếu chuyển thành công!", Ui.Messages.Last());
            var recorded = fixture.Server.SignedSlips.Last();
            Assert.Equal("bd-2", (string)recorded["HoSoDangKyId"]);
            Assert.Equal("Nguyen Van A", (string)recorded["NguoiKy"]);
            // XmlKySo must hold an XML signature that verifies.
            UtilsSigningTests.VerifiedXml((string)recorded["XmlKySo"]);
            Assert.Contains("<MA_HS>HS-0002</MA_HS>", (string)recorded["xmlChuyenThue"]);
        }

        [Fact]
        public void An_lpm_slip_is_signed_with_its_dossier_files_uploaded()
        {
            // A bare URL string is also accepted; the back-end addresses then come from the
            // fixture's WebService defaults.
            fixture.Send("kysothue://sign/Bearer%20test-token/bd-1/chu-1/0/1");
            var form = WaitForForm("FormSignXmlThue", "Đã tải phiếu chuyển");
            SignAndWaitUntilClosed(form, 2);
            var recorded = fixture.Server.SignedSlips.Last();
            Assert.Equal("bd-1", (string)recorded["HoSoDangKyId"]);
            // Each DafFiles entry pairs a file name with its storage key, joined by a semicolon.
            Assert.Equal("don-dang-ky-signed.pdf;hoso/HS-0001/don-dang-ky-signed.pdf", (string)recorded["DafFiles"].Single());
            UtilsSigningTests.AssertPdfSignaturesVerify(fixture.Server.Storage["hoso/HS-0001/don-dang-ky-signed.pdf"], 1, "-Ký bởi: Nguyen Van A", "-Lý do: Ký số hồ sơ chuyển thuế", "-Địa chỉ: Việt Nam");
        }

        [Fact]
        public void A_list_of_slips_is_loaded_signed_and_recorded()
        {
            // Counted first because earlier tests may already have added slips.
            int before = fixture.Server.SignedSlips.Count;
            fixture.Send(JsonConvert.SerializeObject(new MessageData { LstParam = "kysothue://sign/Bearer%20test-token/bd-2,bd-3/chu-2,chu-3/0/0/Nguyen%20Van%20A", CadasUrl = fixture.Url + "cadas", LpmUrl = fixture.Url + "lpm" }));
            // The status counts the two comma-separated ids in the URL.
            var form = WaitForForm("FormSignListXmlThue", "Có 2 phiếu chuyển");
            // Column 3 of the second row shows that slip's number.
            Assert.Equal("PC-0003", Ui.Read(() => ((ListView)form.Controls.Find("listViewHoSo", true)[0]).Items[1].SubItems[3].Text));
            SignAndWaitUntilClosed(form, 2);
            Assert.Equal("Ký số danh sách phiếu chuyển thành công!", Ui.Messages.Last());
            // The slips are recorded in list order.
            Assert.Equal(new[] { "bd-2", "bd-3" }, fixture.Server.SignedSlips.Skip(before).Select(s => (string)s["HoSoDangKyId"]));
        }

        [Fact]
        public void An_upload_that_storage_refuses_is_reported_as_failed()
        {
            string lpm = WebService.HttpLPMAddressDefault, file = Path.GetTempFileName();
            // Stands in for the presign endpoint and returns a storage URL whose query key the
            // storage refuses, as the final assertion shows.
            using (var presign = new System.Net.HttpListener())
            {
                string url = "http://127.0.0.1:" + TaxAuthorityFixture.FreePort() + "/";
                presign.Prefixes.Add(url);
                presign.Start();
                // BeginGetContext serves exactly one request; a second request would get no
                // answer.
                presign.BeginGetContext(r =>
                {
                    var context = presign.EndGetContext(r);
                    var answer = System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new { IsError = false, Data = fixture.Url + "storage/hoso/x.pdf?X-Key=het-han" }));
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }, null);
                WebService.HttpLPMAddressDefault = url + "lpm";
                // Presigning succeeds but the PUT is refused, so the upload reports false; the
                // finally restores the shared address and removes the temporary file.
                try { Assert.False(WebService.UploadFilePutPresignedLPM(WebService.BucketLpm, "hoso/x.pdf", file, "Bearer test-token").Result); }
                finally { WebService.HttpLPMAddressDefault = lpm; File.Delete(file); }
            }
            Assert.False(fixture.Server.Storage.ContainsKey("hoso/x.pdf"));
        }

        [Fact]
        public void A_malformed_message_is_refused()
        {
            // The empty action just queues an OK for the error box before the message is sent.
            Ui.Start(() => { }, Ui.Answer("OK"));
            fixture.Send("không phải URL");
            // LastOrDefault because no message may have been shown yet.
            Ui.WaitFor(() => Ui.Messages.LastOrDefault() == "URL không đúng định dạng, vui lòng kiểm tra lại");
        }

        [Fact]
        public void Url_parameters_are_the_decoded_path_segments()
        {
            // Surrounding spaces are trimmed, the scheme and host dropped, and each segment
            // URL-decoded.
            Assert.Equal(new[] { "Bearer abc", "bd-1", "chu 1", "0" }, AppContext.GetParamFromUrl(" kysothue://sign/Bearer%20abc/bd-1/chu%201/0 "));
            Assert.Null(AppContext.GetParamFromUrl("bd-1/chu-1/0"));
            Assert.Null(AppContext.GetParamFromUrl(""));
        }

        [Fact]
        public void A_refused_token_or_a_cancelled_picker_signs_nothing()
        {
            int before = fixture.Server.SignedSlips.Count;
            // The back end refuses this token, so the form opens with a failure status and Ký số
            // disabled.
            fixture.Send("kysothue://sign/Bearer%20wrong/bd-2/chu-2/1/1");
            var refused = WaitForForm("FormSignXmlThue", "Không tải được thông tin phiếu chuyển");
            Assert.False(Ui.Read(() => refused.Controls.Find("btnKySo", true)[0].Enabled));

            fixture.Send("kysothue://sign/Bearer%20test-token/bd-2/chu-2/1/1");
            // A new message closes the refused form before opening a fresh one.
            Ui.WaitFor(() => !refused.Visible, "a new message did not replace the open form");
            var form = WaitForForm("FormSignXmlThue", "Đã tải phiếu chuyển");
            // A cancelled picker leaves the form open with Ký số enabled and reports failure.
            Ui.Start(() => Ui.Click(form, "btnKySo"), Ui.CancelPicker, Ui.Answer("OK"));
            Ui.WaitFor(() => Ui.Messages.Last().StartsWith("Ký số phiếu chuyển không thành công"));
            Assert.True(Ui.Read(() => form.Visible && form.Controls.Find("btnKySo", true)[0].Enabled));
            // Nothing reaches the back end.
            Assert.Equal(before, fixture.Server.SignedSlips.Count);
            Ui.Start(() => Ui.Click(form, "btnThoat"));
        }
    }
}
