/*
 * Runs three exchanges with the tax service for one dossier: it queries the dossier's tax notice,
 * queries its financial obligations, then sends a transfer slip in two ways. Each request model is
 * serialized to XML and passed through a PrepareBefore call, which fills HEADER and THAMSO from a
 * shared append object, before it is sent. Each reply is printed with its error code and
 * description.
 */
using System;
using Norvovan.brisaLor.Controls.Tax.ApiModels;
using Norvovan.brisaLor.Controls.Tax.Services;
using Norvovan.brisaLor.Controls.Tax.ViewModel;

// Queries a tax notice and the financial obligations of a dossier, then sends a transfer slip,
// through Norvovan.brisaLor.Controls.Tax with the addresses of its TaxApiSettings.xml.
class Program
{
    static void Main(string[] args)
    {
        // The dossier code comes from the first argument, else HS-0001.
        string maHs = args.Length > 0 ? args[0] : "HS-0001";
        // One append object serves every send; its MsgType is reset before each one.
        var append = new DataAppendBeforeSendViewModel { RequestId = Guid.NewGuid(), RequestDate = DateTime.Now, OriginalDate = DateTime.Now, TenNguoiChuyen = "Nguyễn Văn A", MsgType = (int)MsgType_TruyVanThongBaoThueEnum.TruyVanTrangThaiTBT };

        var query = new TruyVanTBTDataRequest
        {
            Header = new TruyVanTBTHeaderRequest { Version = "3.0.0", SenderCode = "TNMT01" },
            Body = new TruyVanTBTBodyRequest { Row = new TruyVanTBTRowRequest { ThamSo = new ThamSoTruyVanTBTRequest { MaHS = maHs } } }
        };
        // Serialized with no namespaces and full end tags, then given its header values.
        string queryXml = TnmtTctService.PrepareBeforeTruyVanThongBaoThue(OauthService.SerializeToXml(query), append);
        var notice = TnmtTctService.truyVanThongBaoThue(queryXml);
        Console.WriteLine("Thông báo thuế: " + notice.Header.ErrorCode + " " + notice.Header.ErrorDesc);
        // Body and result may be absent, e.g. in an error reply, so details are printed only for a
        // full reply.
        if (notice.Body?.Row?.KetQua != null)
        {
            Console.WriteLine("  hồ sơ " + notice.Body.Row.KetQua.MaHoSo + ": phải nộp " + notice.Body.Row.KetQua.TongPhaiNop + ", còn phải nộp " + notice.Body.Row.KetQua.TongConPhaiNop);
            foreach (var nnt in notice.Body.Row.NguoiNopThue) Console.WriteLine("  người nộp thuế " + nnt.HoTen + " (" + nnt.MaSoThue + "): " + nnt.TongConPhaiNop);
        }

        append.MsgType = (int)MsgType_TruyVanNVTCEnum.TruyVanTrangThaiNVTC;
        // The notice query text is reused, prepared again under the obligations message type.
        var obligations = TnmtTctService.truyVanNghiaVuTaiChinh(TnmtTctService.PrepareBeforeTruyVanNVTC(queryXml, append));
        Console.WriteLine("Nghĩa vụ tài chính: " + obligations.Header.ErrorCode + " " + obligations.Body?.Row?.KetQua?.DienGiai);

        var slip = new GuiPhieuChuyenDataViewModel
        {
            Header = new GuiPhieuChuyenHeaderViewModel { Version = "3.0.0", SenderCode = "TNMT01" },
            Body = new GuiPhieuChuyenBodyViewModel { Row = new GuiPhieuChuyenRowViewModel { SystemInfo = new SystemInfoViewModel(), TT_CHUNG = new GuiPhieuChuyenTTChung { MaHS = maHs, SoPhieu = "PC-" + maHs } } }
        };
        // The slip gets its message type, sequence and one share-file path before signing. The
        // path lands in HSPL_VEDAT after the share-file base address.
        string slipXml = TnmtTctService.PrepareBeforeKyPhieuChuyen(OauthService.SerializeToXml(slip), new DataAppendBeforeSignViewModel { MsgType = (int)MsgType_GuiPhieuChuyenEnum.TaoMoiPhieuChuyen, SeqId = "1", LinkShareFiles = new System.Collections.Generic.List<string> { "hs/" + maHs + "/don.pdf" } });
        append.MsgType = (int)MsgType_GuiPhieuChuyenEnum.TaoMoiPhieuChuyen;
        var sent = TnmtTctService.GuiPhieuChuyen(TnmtTctService.PrepareBeforeGuiPhieuChuyen(slipXml, append));
        Console.WriteLine("Gửi phiếu chuyển: " + sent.Header.ErrorCode + " " + sent.Header.ErrorDesc + ", số phiếu " + sent.Body?.Row?.TT_CHUNG?.SoPhieu);
        // The same slip is sent again straight from the model, with no prepare step.
        var sentModel = TnmtTctService.GuiPhieuChuyen(slip);
        Console.WriteLine("Gửi phiếu chuyển (mô hình): " + sentModel.Header.ErrorCode + " " + sentModel.Header.ErrorDesc);
    }
}
