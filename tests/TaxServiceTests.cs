using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using Norvovan.brisaLor.Controls.Tax.ApiModels;
using Norvovan.brisaLor.Controls.Tax.Services;
using Norvovan.brisaLor.Controls.Tax.ViewModel;
using TaxAuthority;
using Xunit;

namespace Tests
{
    public sealed class TaxAuthorityFixture : IDisposable
    {
        /// <summary>
        /// Exposes ReceivedSlips, the parsed XML of each slip sent, read by the slip test.
        /// </summary>
        public readonly TaxAuthorityServer Server;

        public TaxAuthorityFixture()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/";
            Server = new TaxAuthorityServer(url, Path.Combine(Path.GetDirectoryName(typeof(TaxAuthorityServer).Assembly.Location), "seed.xml"));
            OauthService.config.oauthUrl = url + "oauth/token";
            OauthService.config.baseUrl_TCT = url + "ws/tnmt";
        }

        /// <summary>
        /// Binding port 0 lets the OS choose an unused loopback port; the listener is stopped at
        /// once, so the port is free but not reserved when returned.
        /// </summary>
        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose() => Server.Dispose();
    }

    public class TaxServiceTests : IClassFixture<TaxAuthorityFixture>
    {
        readonly TaxAuthorityFixture authority;
        public TaxServiceTests(TaxAuthorityFixture authority) => this.authority = authority;

        /// <summary>
        /// The fixed request date lets the header test check its exact formatting; MsgType varies
        /// by request: 14 for notices, 16 for obligations, 10 for slips.
        /// </summary>
        static DataAppendBeforeSendViewModel Append(int msgType) => new DataAppendBeforeSendViewModel
        {
            RequestId = Guid.NewGuid(), RequestDate = new DateTime(2021, 3, 5, 14, 7, 9), OriginalDate = new DateTime(2021, 3, 4), TenNguoiChuyen = "Nguyễn Văn A", MsgType = msgType
        };

        /// <summary>
        /// The header carries stale values ("old", "9") so tests can see the Prepare steps clear
        /// them.
        /// </summary>
        static string Query(string maHs) => OauthService.SerializeToXml(new TruyVanTBTDataRequest
        {
            Header = new TruyVanTBTHeaderRequest { Version = "3.0.0", TranCode = "old", ErrorCode = "9" },
            Body = new TruyVanTBTBodyRequest { Row = new TruyVanTBTRowRequest { ThamSo = new ThamSoTruyVanTBTRequest { MaHS = maHs } } }
        });

        [Fact]
        public void Tax_notice_query_returns_the_notices_or_a_business_reject()
        {
            var notice = TnmtTctService.truyVanThongBaoThue(TnmtTctService.PrepareBeforeTruyVanThongBaoThue(Query("HS-0001"), Append(14)));
            Assert.Equal("0", notice.Header.ErrorCode);
            Assert.Equal(1000000, notice.Body.Row.KetQua.TongConPhaiNop);
            Assert.Equal("Nguyễn Văn A", notice.Body.Row.NguoiNopThue.Single().HoTen);
            // The query's message type is echoed back in the response's parameters.
            Assert.Equal(14, notice.Body.Row.ThamSo.MsgType);

            // The authority answers an unknown dossier with plain text, which becomes a BusinessReject header.
            var reject = TnmtTctService.truyVanThongBaoThue(TnmtTctService.PrepareBeforeTruyVanThongBaoThue(Query("HS-9999"), Append(14)));
            // The code is the enum's byte value written as a decimal string.
            Assert.Equal(((byte)ApiResultCodeEnum.BusinessReject).ToString(), reject.Header.ErrorCode);
            Assert.Equal("Không tìm thấy hồ sơ HS-9999", reject.Header.ErrorDesc);
            // A reject carries only the header.
            Assert.Null(reject.Body);
        }

        [Fact]
        public void Obligation_query_returns_the_result_or_a_business_reject()
        {
            var obligations = TnmtTctService.truyVanNghiaVuTaiChinh(TnmtTctService.PrepareBeforeTruyVanNVTC(Query("HS-0002"), Append(16)));
            Assert.Equal(0, obligations.Body.Row.KetQua.MaKetQua);
            Assert.Equal("Đã hoàn thành nghĩa vụ tài chính", obligations.Body.Row.KetQua.DienGiai);
            var reject = TnmtTctService.truyVanNghiaVuTaiChinh(TnmtTctService.PrepareBeforeTruyVanNVTC(Query("HS-9999"), Append(16)));
            // An unknown dossier comes back with error code "1".
            Assert.Equal("1", reject.Header.ErrorCode);
        }

        [Fact]
        public void Transfer_slip_is_sent_prepared_as_text_and_as_a_model()
        {
            var slip = new GuiPhieuChuyenDataViewModel
            {
                Header = new GuiPhieuChuyenHeaderViewModel { Version = "3.0.0" },
                Body = new GuiPhieuChuyenBodyViewModel { PhieuChuyenThueDienTuId = "pc-1", Row = new GuiPhieuChuyenRowViewModel { SystemInfo = new SystemInfoViewModel(), TT_CHUNG = new GuiPhieuChuyenTTChung { MaHS = "HS-0001", SoPhieu = "PC-7", HSPLVeDat = "Đơn" } } }
            };
            // The sign step writes SeqId and appends each shared file, prefixed with
            // baseUrl_TNMT_ShareFile, to the existing HSPL_VEDAT text.
            string prepared = TnmtTctService.PrepareBeforeKyPhieuChuyen(OauthService.SerializeToXml(slip), new DataAppendBeforeSignViewModel { MsgType = 10, SeqId = "42", LinkShareFiles = new System.Collections.Generic.List<string> { "a.pdf", "b.pdf" } });
            var sent = TnmtTctService.GuiPhieuChuyen(TnmtTctService.PrepareBeforeGuiPhieuChuyen(prepared, Append(10)));
            Assert.Equal("0", sent.Header.ErrorCode);
            Assert.Equal("PC-7", sent.Body.Row.TT_CHUNG.SoPhieu);
            Assert.Equal(10, sent.Body.Row.SystemInfo.MsgType);
            var received = authority.Server.ReceivedSlips.Last();
            Assert.Equal("42", received.SelectSingleNode("/DATA/BODY/ROW/SYSTEM_INFO/SEQ_ID").InnerText);
            // BODY must hold no loose text nodes in the prepared path.
            Assert.Empty(received.SelectNodes("/DATA/BODY/text()"));
            string vedat = received.SelectSingleNode("/DATA/BODY/ROW/TT_CHUNG/HSPL_VEDAT").InnerText;
            Assert.StartsWith("Đơn " + OauthService.config.baseUrl_TNMT_ShareFile + "a.pdf", vedat);
            Assert.Contains(OauthService.config.baseUrl_TNMT_ShareFile + "b.pdf", vedat);

            // The model overload is checked next; the assertions show it fills slip.Security with
            // the configured username.
            slip.Body.Row.TT_CHUNG.SoPhieu = "PC-8";
            Assert.Equal("PC-8", TnmtTctService.GuiPhieuChuyen(slip).Body.Row.TT_CHUNG.SoPhieu);
            Assert.Equal(OauthService.config.username, slip.Security.Username);
            // In the model path, the body's id becomes the first child of BODY as text.
            Assert.Equal("pc-1", authority.Server.ReceivedSlips.Last().SelectSingleNode("/DATA/BODY").FirstChild.Value);
        }

        [Fact]
        public void Request_header_is_filled_by_request_type()
        {
            var send = new XmlDocument();
            send.LoadXml(TnmtTctService.PrepareBeforeGuiPhieuChuyen(Query("HS-1"), Append(10)));
            // REQUEST_DATE uses day, abbreviated month, year and 24-hour time, all separated as
            // shown.
            Assert.Equal("05-Mar-2021 14:07:09", send.SelectSingleNode("/DATA/HEADER/REQUEST_DATE").InnerText);
            Assert.Equal("Nguyễn Văn A", send.SelectSingleNode("/DATA/HEADER/NGUOICHUYEN").InnerText);
            // The stale TRAN_CODE and ERROR_CODE from Query end up empty.
            Assert.Equal("", send.SelectSingleNode("/DATA/HEADER/TRAN_CODE").InnerText);
            Assert.Equal("", send.SelectSingleNode("/DATA/HEADER/ERROR_CODE").InnerText);
            // After the send preparation MSG_TYPE reads 0, not Append's 10; the obligation
            // preparation below writes 16.
            Assert.Equal("0", send.SelectSingleNode("/DATA/BODY/ROW/THAMSO/MSG_TYPE").InnerText);
            Assert.Equal(OauthService.config.username, send.SelectSingleNode("/DATA/SECURITY/USERNAME").InnerText);

            var query = new XmlDocument();
            query.LoadXml(TnmtTctService.PrepareBeforeTruyVanNVTC(Query("HS-1"), Append(16)));
            // Only the send preparation adds NGUOICHUYEN.
            Assert.Null(query.SelectSingleNode("/DATA/HEADER/NGUOICHUYEN"));
            Assert.Equal("16", query.SelectSingleNode("/DATA/BODY/ROW/THAMSO/MSG_TYPE").InnerText);
        }

        [Fact]
        public void Refused_request_is_logged_and_gives_null()
        {
            // Truncated XML is refused by the server, and the call returns null instead of
            // throwing.
            Assert.Null(TnmtTctService.truyVanThongBaoThue("<DATA><BODY>"));
            // The log file sits under logFolder beside the service assembly, named by today's date
            // as yyyyMMdd.log.
            string log = Path.Combine(Path.GetDirectoryName(typeof(OauthService).Assembly.Location), OauthService.config.logFolder, DateTime.Now.ToString("yyyyMMdd") + ".log");
            Assert.Contains("soap:Fault", File.ReadAllText(log));
        }
    }
}
