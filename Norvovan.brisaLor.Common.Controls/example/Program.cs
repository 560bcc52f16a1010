/*
 * Builds an empty database from the schema script and seeds three administrative units, then
 * drives each control. It creates a three-level department tree and prints it indented by level,
 * adds a position and a user in the lowest department, and signs in with the right password and
 * with a wrong one. It then looks up units and stores one setting and reads it back. Each step
 * relies on rows that an earlier step wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Norvovan.brisaLor.Common.Controls;
using Norvovan.brisaLor.Data.Entities;
using Norvovan.brisaLor.Interop.Common.ViewModel;
using Norvovan.brisaLor.Interop.Common.ViewModel.Account;
using Norvovan.Framework.DataAccess;

// Makes a fresh database from 005's schema through the provider named in App.config, then uses
// the controls as the product does: departments, a user who signs in, administrative units and a
// setting.
class Program
{
    static void Main()
    {
        // Removing the previous file lets each run start empty; a missing file is no error.
        File.Delete("brisaLor-example.db");
        // The whole schema script beside the executable runs as one command.
        Context.Database.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema", "brisaLor.sql")));
        // Seeds a province, district 271 and commune 9619 of that district. Each value becomes
        // parameter @p0 to @p4 by its position.
        foreach (var dvhc in new[] { new object[] { 1, 1, 0, 0, "Thành phố Hà Nội" }, new object[] { 2, 1, 271, 0, "Huyện Ba Vì" }, new object[] { 3, 1, 271, 9619, "Xã Tản Lĩnh" } })
            Context.Database.ExecuteNonQuery("INSERT INTO dbo.DVHC (MaDVHC, MaTinh, MaHuyen, MaXa, Ten) VALUES (@p0, @p1, @p2, @p3, @p4)",
                dvhc.Select((v, i) => new KeyValuePair<string, object>("@p" + i, v)));

        var phongBan = new PhongBanControl();
        // Inserted top-down, so each MaPhongCha names a department inserted just before.
        phongBan.InsertPhongBan(new PhongBanViewModel { MaPhong = "SO", TenPhongBan = "Sở Tài nguyên và Môi trường" });
        phongBan.InsertPhongBan(new PhongBanViewModel { MaPhong = "VPDK", TenPhongBan = "Văn phòng đăng ký đất đai", MaPhongCha = "SO" });
        phongBan.InsertPhongBan(new PhongBanViewModel { MaPhong = "CN-BAVI", TenPhongBan = "Chi nhánh Ba Vì", MaPhongCha = "VPDK" });
        foreach (var phong in phongBan.GetPhongs())
            Console.WriteLine(new string(' ', 2 * phong.Level) + phong.TenPhongBan + " (cấp " + phong.Level + ")");

        var nguoiDung = new NguoiDungControl();
        nguoiDung.InsertNewChucVu(new ChucVuViewModel { Ma = "CV", Ten = "Chuyên viên" });
        // Position CV and department CN-BAVI exist by now. The password is stored as
        // CryptorEngine's Triple DES text, while PasswordSignIn below takes it in plain form.
        var added = nguoiDung.InsertNguoiDung(new ProfileNguoiDungViewModel { TenDangNhap = "nva", HoTenNguoiDung = "Nguyễn Văn A", ChucVu = "CV", PhongBan = new PhongBanViewModel { MaPhong = "CN-BAVI" } }, CryptorEngine.Encrypt("mật-khẩu", true));
        Console.WriteLine("Người dùng " + added.NewId + ": " + nguoiDung.GetUserName("nva") + ", phòng " + nguoiDung.GetProfileNguoiDungByTenDangNhap("nva").PhongBan.TenPhongBan);
        Console.WriteLine("Đăng nhập đúng mật khẩu: " + nguoiDung.PasswordSignIn("nva", "mật-khẩu").Status);
        // A wrong password; its Status and Message are printed.
        var refused = nguoiDung.PasswordSignIn("nva", "sai");
        Console.WriteLine("Đăng nhập sai mật khẩu: " + refused.Status + " - " + refused.Message);

        var dvhcControl = new DonViHanhChinhControl();
        Console.WriteLine("Tỉnh: " + string.Join(", ", dvhcControl.GetTinhs().Select(t => t.TenTinh)));
        Console.WriteLine("Huyện của tỉnh 1: " + string.Join(", ", dvhcControl.GetHuyensByTinhId(1).Select(h => h.TenHuyen)));
        // 9619 is the commune's MaXa, not its MaDVHC of 3.
        var xa = dvhcControl.GetById(9619);
        Console.WriteLine("Xã 9619: " + xa.TenXa + ", " + xa.TenHuyen + ", " + xa.TenTinh + " → " + xa.TenDonViHanhChinh);

        var cauHinh = new CauHinhControl();
        // A System setting, so NguoiDung stays unset.
        cauHinh.InsUpdateCauHinhControl(new AppConfigViewModel { ConfigName = "UI.Theme", ConfigValue = "Xanh", ConfigType = (byte)AppConfigType.System, NguoiChinhSua = "nva", NgayChinhSua = DateTime.Now });
        var setting = cauHinh.GetByName("UI.Theme");
        Console.WriteLine("Cấu hình " + setting.ConfigName + " = " + setting.ConfigValue + " (sửa bởi " + setting.NguoiChinhSua + ")");
    }
}
