/*
 * Declares the Tinh enum of explicit numeric codes and the entry point. The entry point sets up
 * Windows Forms rendering, then runs the message loop on an AppContext instead of a form.
 */
namespace Norvovan.brisaLor.SignThueXMLApp
{
    /// <summary>
    /// Every number is explicit and they are not contiguous, so member order has no effect, while
    /// changing a number changes what a cast from an int maps to. A cast from an unmatched int such
    /// as (Tinh)2 still succeeds, but Enum.IsDefined returns false and ToString gives "2".
    /// </summary>
    public enum Tinh
    {
        HaNoi = 1,
        TuyenQuang = 8,
        QuangNinh = 22,
        LaiChau = 12,
        LangSon = 20,
        ThanhHoa = 38,
        QuangNam = 49,
        DaNang = 48,
        LamDong = 68,
        TayNinh = 72,
        KonTum = 62,
        BinhDuong = 74,
        NinhThuan = 58,
        PhuTho = 25,
        CaMau = 96,
        HauGiang = 93,
        BinhDinh = 52,
        DakNong = 67,
        NamDinh = 36,
        KhanhHoa = 56,
        NgheAn = 40,
        LaoCai = 10,
        SonLa = 14,
        BenTre = 83,
        KienGiang = 91,
        BacLieu = 95,
        DakLak = 66,
        CanTho = 92,
        HaiDuong = 30,
        GiaLai = 64,
        HaNoi2 = 201,
        CaoBang2 = 204,
        TuyenQuang2 = 208,
        DienBien2 = 211,
        LaiChau2 = 212,
        SonLa2 = 214,
        LaoCai2 = 215,
        ThaiNguyen2 = 219,
        LangSon2 = 220,
        QuangNinh2 = 222,
        BacNinh2 = 224,
        PhuTho2 = 225,
        HaiPhong2 = 231,
        HungYen2 = 233,
        NinhBinh2 = 237,
        ThanhHoa2 = 238,
        NgheAn2 = 240,
        HaTinh2 = 242,
        QuangTri2 = 244,
        Hue2 = 246,
        DaNang2 = 248,
        QuangNgai2 = 251,
        GiaLai2 = 252,
        KhanhHoa2 = 256,
        DakLak2 = 266,
        LamDong2 = 268,
        DongNai2 = 275,
        HoChiMinh2 = 279,
        TayNinh2 = 280,
        DongThap2 = 282,
        VinhLong2 = 283,
        AnGiang2 = 291,
        CanTho2 = 292,
        CaMau2 = 296
    }

    static class Program
    {
        /// <summary>
        /// Runs without a main window: the AppContext listens for the web page's messages and
        /// opens the signing forms.
        /// </summary>
        [System.STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            // Must run before the first window in the process is created, or it throws
            // InvalidOperationException. Passing false selects GDI-based TextRenderer drawing for
            // controls that support it.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Blocks on the message loop with no form passed in, so no single window's closing
            // ends the process. Run returns only when the context ends its thread.
            System.Windows.Forms.Application.Run(new AppContext());
        }
    }
}
