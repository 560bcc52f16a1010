using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Norvovan.brisaLor.Common.Controls;
using Norvovan.brisaLor.Data.Entities;
using Norvovan.brisaLor.Interop.Common.ViewModel;
using Norvovan.brisaLor.Interop.Common.ViewModel.Account;
using Norvovan.Framework.DataAccess;
using SqlServerOnSqlite;
using Xunit;
using File = System.IO.File;

namespace Tests
{
    /// <summary>A fresh database made from 005's schema through the SQL Server stand-in, with a few units and the system row.</summary>
    public sealed class CommonControlsFixture
    {
        public CommonControlsFixture()
        {
            Context.Database.Factory = SqlServerOnSqliteFactory.Instance;
            // A random file name in the temp folder gives each fixture an empty database, so
            // results do not depend on earlier runs.
            Context.Database.ConnectionString = "Data Source=" + Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            Context.Database.ExecuteNonQuery(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(CommonMain).Assembly.Location), "Schema", "brisaLor.sql")));
            // Values go into the table's columns by position; the tests below read 1 and 8 back as
            // province codes, 271 and 272 as district codes and 9619 as a commune code, so these
            // rows are the tree that the unit lookups walk.
            Seed("DVHC", new object[] { 1, 1, 0, 0, "Thành phố Hà Nội" }, new object[] { 2, 1, 271, 0, "Huyện Ba Vì" }, new object[] { 3, 1, 271, 9619, "Xã Tản Lĩnh" },
                new object[] { 4, 1, 272, 0, "Huyện Phúc Thọ" }, new object[] { 5, 8, 0, 0, "Tỉnh Tuyên Quang" });
            // The table text may carry a column list, so only COL_ID is set; the system-settings
            // tests need this one HeThong row, and the per-user tests need the CauHinhRieng row
            // for "nva".
            Seed("HeThong (COL_ID)", new object[] { 1 });
            Seed("CauHinhRieng (UserId)", new object[] { "nva" });
        }

        public static void Seed(string table, params object[][] rows)
        {
            foreach (var row in rows)
                Context.Database.ExecuteNonQuery("INSERT INTO dbo." + table + " VALUES (" + string.Join(", ", row.Select((v, i) => "@p" + i)) + ")",
                    row.Select((v, i) => new KeyValuePair<string, object>("@p" + i, v)));
        }
    }

    public class CommonControlsTests : IClassFixture<CommonControlsFixture>
    {
        /// <summary>
        /// These controls are new for each test, but the database behind them is the shared one.
        /// </summary>
        readonly PhongBanControl phongBan = new PhongBanControl();
        readonly NguoiDungControl nguoiDung = new NguoiDungControl();
        readonly CauHinhControl cauHinh = new CauHinhControl();

        /// <summary>
        /// The fixture is not used here; asking for it is what makes xUnit create the database
        /// before the first test of the class.
        /// </summary>
        public CommonControlsTests(CommonControlsFixture fixture)
        {
        }

        [Fact]
        public void Departments_are_kept_as_a_tree_with_levels()
        {
            phongBan.InsertPhongBan(new PhongBanViewModel { MaPhong = "SO", TenPhongBan = "Sở" });
            phongBan.InsertPhongBan(new PhongBanViewModel { MaPhong = "VP", TenPhongBan = "Văn phòng", MaPhongCha = "SO" });
            // SO has no parent, VP hangs under SO and CN under VP, which gives the levels 0, 1 and
            // 2 checked next.
            Assert.True(phongBan.InsertPhongBan(new PhongBanViewModel { MaPhong = "CN", TenPhongBan = "Chi nhánh", MaPhongCha = "VP" }).Status);
            Assert.Equal(new[] { 0, 1, 2 }, phongBan.GetPhongs().Where(p => new[] { "SO", "VP", "CN" }.Contains(p.MaPhong)).Select(p => p.Level));
            Assert.Equal(2, phongBan.GetPhongById("CN").Level);
            // An unknown code gives an object whose MaPhong is null, not a null result.
            Assert.Null(phongBan.GetPhongById("KHONG").MaPhong);
            // Only direct children are returned: CN sits under VP, so it is not listed for SO.
            Assert.Equal(new[] { "VP" }, phongBan.getALlMaPhongBanCon("SO"));

            // Upsert: an existing code is updated, a new one inserted.
            Assert.Equal("VP", phongBan.InsUpdatePhongBan(new PhongBanViewModel { MaPhong = "VP", TenPhongBan = "Văn phòng đăng ký", MaPhongCha = "SO", ThuTuSapXep = 3 }).NewId);
            Assert.Equal(3, phongBan.GetPhongById("VP").ThuTuSapXep);
            Assert.True(phongBan.InsUpdatePhongBan(new PhongBanViewModel { MaPhong = "TD", TenPhongBan = "Thẩm định", MaPhongCha = "SO" }).Status);
            Assert.Equal("Thẩm định", phongBan.GetPhongById("TD").TenPhongBan);

            // A stored code: the same name reaches the parent-code check, another name stops before it.
            var same = phongBan.CheckExistsPhongBan(new PhongBanViewModel { MaPhong = "VP", TenPhongBan = "Văn phòng đăng ký", MaPhongCha = "SO" });
            Assert.True(same.IsValid);
            Assert.Null(same.ViewModel);
            Assert.Equal("Mã khóa cha bị sai, bỏ qua", phongBan.CheckExistsPhongBan(new PhongBanViewModel { MaPhong = "VP", TenPhongBan = "Văn phòng đăng ký", MaPhongCha = "XX" }).ViewModel);
            Assert.Equal("Tên phòng ban khác, bỏ qua", phongBan.CheckExistsPhongBan(new PhongBanViewModel { MaPhong = "VP", TenPhongBan = "Khác", MaPhongCha = "SO" }).ViewModel);
            Assert.False(phongBan.CheckExistsPhongBan(new PhongBanViewModel { MaPhong = "MOI" }).IsValid);
            // The second delete of the same code fails and returns the failure message instead of
            // throwing.
            Assert.True(phongBan.DeletePhongBanByMa("TD").Status);
            Assert.Equal("Xóa phòng ban không thành công, xem log để biết thêm chi tiết!", phongBan.DeletePhongBanByMa("TD").Message);

            // A department whose parent was deleted by code still lists, one level below the missing parent.
            phongBan.InsertPhongBan(new PhongBanViewModel { MaPhong = "MC", TenPhongBan = "Mồ côi", MaPhongCha = "TD" });
            Assert.Equal(1, phongBan.GetPhongs().Single(p => p.MaPhong == "MC").Level);
            Assert.Equal(1, phongBan.GetPhongById("MC").Level);
        }

        [Fact]
        public void Users_sign_in_change_passwords_and_carry_rights_and_department()
        {
            phongBan.InsertPhongBan(new PhongBanViewModel { MaPhong = "KT", TenPhongBan = "Kỹ thuật" });
            Assert.True(nguoiDung.InsertNewChucVu(new ChucVuViewModel { Ma = "TP", Ten = "Trưởng phòng" }).Status);
            Assert.True(nguoiDung.CheckExistsChucVu(new ChucVuViewModel { Ma = "TP" }).IsValid);
            // The apostrophe in the login name checks that quoting holds on every path; the
            // password is stored through CryptorEngine.Encrypt, while sign-in and change take
            // plain text.
            Assert.True(nguoiDung.InsertNguoiDung(new ProfileNguoiDungViewModel { TenDangNhap = "o'hara", HoTenNguoiDung = "O'Hara", ChucVu = "TP", PhongBan = new PhongBanViewModel { MaPhong = "KT" } }, CryptorEngine.Encrypt("cũ", true)).Status);
            // The test expects IsValid false once the name is taken.
            Assert.False(nguoiDung.CheckUserExists("o'hara").IsValid);

            Assert.True(nguoiDung.PasswordSignIn("o'hara", "cũ").Status);
            Assert.Equal("Tên đăng nhập hoặc mật khẩu không chính xác!", nguoiDung.PasswordSignIn("o'hara", "sai").Message);
            Assert.Equal("Mật khẩu cũ không chính xác", nguoiDung.ChangePassword("o'hara", "sai", "mới").Message);
            Assert.True(nguoiDung.ChangePassword("o'hara", "cũ", "mới").Status);
            Assert.True(nguoiDung.PasswordSignIn("o'hara", "mới").Status);
            // AddPassword sets a new password without the old one, so the previous password stops
            // working.
            Assert.True(nguoiDung.AddPassword(new AddPasswordBindingModel { NguoiDungId = "o'hara", NewPassword = "khác" }).Status);
            Assert.False(nguoiDung.PasswordSignIn("o'hara", "mới").Status);
            Assert.Equal("Tên đăng nhập không chính xác", nguoiDung.ChangePassword("khong-co", "a", "b").Message);

            // Data rights and the rights catalogue have no insert method in these controls, so the
            // rows are written directly.
            CommonControlsFixture.Seed("QuyenDuLieu (TenDangNhap, MaTinh, MaHuyen, MaXa, ChoPhepSua)", new object[] { "o'hara", 1, 271, 9619, true });
            CommonControlsFixture.Seed("Quyen (Ma, Ten)", new object[] { "WF_DUYET", "Duyệt" }, new object[] { "QT", "Quản trị" });
            Assert.True(nguoiDung.InsertNguoiDungQuyen(new QuyenNguoiDungViewModel { TenDangNhap = "o'hara", MaQuyen = "WF_DUYET" }).Status);
            nguoiDung.InsertNguoiDungQuyen(new QuyenNguoiDungViewModel { TenDangNhap = "o'hara", MaQuyen = "QT" });
            var profile = nguoiDung.GetProfileNguoiDungByTenDangNhap("o'hara");
            Assert.Equal("Kỹ thuật", profile.PhongBan.TenPhongBan);
            // Sorted before comparing because the order in which rights come back is not checked.
            Assert.Equal(new[] { "QT", "WF_DUYET" }, profile.Quyens.OrderBy(q => q));
            Assert.Equal(9619, profile.QuyenDuLieus.Single().MaXa);
            Assert.Equal("Trưởng phòng", nguoiDung.GetsNguoiDungInfomation().Single(u => u.TenDangNhap == "o'hara").ChucVu);
            Assert.Equal("KT", phongBan.GetPhongBanInfo("o'hara")["Kỹ thuật"]);

            // Workflow rights only: the LIKE 'WF%' filters.
            Assert.Equal(new[] { "WF_DUYET" }, nguoiDung.GetAllNguoiDungQuyen("o'hara").Select(q => q.MaQuyen));
            // After the rights are removed the user must still pass CheckExists, and no workflow
            // right is left.
            Assert.True(nguoiDung.XoaByTenDangNhap("o'hara").Status);
            Assert.True(nguoiDung.CheckExists("o'hara").IsValid);
            Assert.Empty(nguoiDung.GetAllNguoiDungQuyen("o'hara"));

            CommonControlsFixture.Seed("NhomNguoiDung (Ma, Ten, MoTa)", new object[] { "ND1", "Một cửa", "" });
            CommonControlsFixture.Seed("NguoiDung_Nhom (TenDangNhap, MaNhom)", new object[] { "o'hara", "ND1" });
            Assert.Equal("Một cửa", nguoiDung.getLoaiNguoiDungsByNguoiDungId("o'hara").Single().TenLoaiNguoiDung);

            // Clears the department's members, then InsertOrDeleteNguoiDungKhoiPhongBan adds the
            // user back, and the full name with its apostrophe comes back intact.
            Assert.True(nguoiDung.DeleteToanBoNguoiDungKhoiPhongBan("KT").Status);
            Assert.Empty(nguoiDung.GetNguoiDungByPhongBanId("KT"));
            nguoiDung.InsertOrDeleteNguoiDungKhoiPhongBan("o'hara", "KT");
            Assert.Equal("O'Hara", nguoiDung.GetNguoiDungByPhongBanId("KT").Single().HoTenNguoiDung);
        }

        [Fact]
        public void Administrative_units_are_found_by_id_ids_and_parent()
        {
            var dvhc = new DonViHanhChinhControl();
            Assert.Equal("Thành phố Hà Nội", dvhc.GetTinhById(1).TenTinh);
            // Code 99 has no row and is left out; the result is sorted so the order of ids does
            // not matter.
            Assert.Equal(new[] { 1, 8 }, dvhc.GetTinhsByIds(new[] { 1, 8, 99 }).Select(t => t.MaTinh).OrderBy(m => m));
            Assert.Equal(new[] { "Huyện Ba Vì", "Huyện Phúc Thọ" }, dvhc.GetHuyensByTinhId(1).Select(h => h.TenHuyen).OrderBy(t => t));
            Assert.Equal("Xã Tản Lĩnh", dvhc.GetXasByHuyenId(271).Single().TenXa);
            Assert.Equal(271, dvhc.GetXaById(9619).MaHuyen);
            Assert.Null(dvhc.GetTinhById(99));
            var xa = dvhc.GetById(9619);
            // The full name runs commune, district, province, with the first letter of each level
            // in lower case.
            Assert.Equal("xã Tản Lĩnh, huyện Ba Vì, thành phố Hà Nội", xa.TenDonViHanhChinh);
            // With the commune code set to zero the same object's name starts at the district, so
            // the name follows the current field values.
            xa.MaXa = 0;
            xa.TenHuyen = "Huyện Ba Vì";
            Assert.Equal("huyện Ba Vì, thành phố Hà Nội", xa.TenDonViHanhChinh);
        }

        [Fact]
        public void Settings_are_upserted_and_a_delete_that_matches_nothing_rolls_back()
        {
            // A delete that matches no row reports Status false.
            Assert.False(cauHinh.DeleteAppConfigByConfigName("KHONG.CO").Status);
            var first = cauHinh.InsUpdateCauHinhControl(new AppConfigViewModel { ConfigName = "UI.Mau", ConfigValue = "Xanh", ConfigType = (byte)AppConfigType.User, NguoiDung = "khac", NgayChinhSua = DateTime.Now });
            cauHinh.InsUpdateCauHinhControl(new AppConfigViewModel { ConfigName = "UI.Mau", ConfigValue = "Vàng", ConfigType = (byte)AppConfigType.User, NguoiDung = "nva", NgayChinhSua = DateTime.Now });
            var replaced = cauHinh.InsUpdateCauHinhControl(new AppConfigViewModel { ConfigName = "UI.Mau", ConfigValue = "Đỏ", ConfigType = (byte)AppConfigType.User, NguoiDung = "nva", NgayChinhSua = DateTime.Now });
            // The third save for the same user and name gets a larger NewId than the first save
            // for another user, and the value read back is the newest.
            Assert.True(long.Parse(replaced.NewId) > long.Parse(first.NewId));
            Assert.Equal("Đỏ", cauHinh.GetByName("UI.Mau", "nva").ConfigValue);
            // One user's save keeps the other users' rows of that name.
            Assert.Equal("Xanh", cauHinh.GetByName("UI.Mau", "khac").ConfigValue);
            Assert.Null(cauHinh.GetByName("UI.Mau", "khong"));
            Assert.True(cauHinh.DeleteAppConfigByConfigName("UI.Mau").Status);
            // Without a user name, the lookup finds nothing once the name has been deleted.
            Assert.Null(cauHinh.GetByName("UI.Mau"));

            // The multi-map JSON is one System entry: inserted, then updated in place.
            var user = new ProfileNguoiDungViewModel { TenDangNhap = "nva" };
            // The first call inserts the entry and the second must find and update it, so one
            // connection with Server "b" is read back.
            cauHinh.UpdateCauHinhHeThongKetNoiCSDLBanDos(new MultiMapDatabaseConnectionViewModel { Connections = new List<MapDatabaseConnectionViewModel> { new MapDatabaseConnectionViewModel { Server = "a" } } }, user);
            Assert.True(cauHinh.UpdateCauHinhHeThongKetNoiCSDLBanDos(new MultiMapDatabaseConnectionViewModel { Connections = new List<MapDatabaseConnectionViewModel> { new MapDatabaseConnectionViewModel { Server = "b" } } }, user).Status);
            Assert.Equal("b", cauHinh.GetCauHinhHeThongKetNoiCSDLBanDos().Connections.Single().Server);
        }

        [Fact]
        public void System_and_per_user_settings_are_written_and_read_back()
        {
            // The seeded HeThong row gives true here before anything is written.
            Assert.True(cauHinh.GetCauHinhHeThongIsUsingOneGate());
            // The first argument sets the one-gate flag and the second the ESB flag, as the reads
            // that follow show.
            Assert.True(cauHinh.UpdateCauHinhHeThongIsUsingService(false, true).Status);
            Assert.False(cauHinh.GetCauHinhHeThongIsUsingOneGate());
            Assert.True(cauHinh.GetCauHinhHeThongIsUsingESB());

            Assert.True(cauHinh.UpdateCauHinhHeThongDonViTrienKhai(new DonViHanhChinhViewModel { MaTinh = 1, MaHuyen = 271, MaXa = 9619 }).Status);
            Assert.Equal("Huyện Ba Vì", cauHinh.GetCauHinhHeThongDonViTrienKhai().TenHuyen);

            cauHinh.UpdateCauHinhHeThongFileLuuTru(new StorageConnectionViewModel { Server = "minio", Port = 9000, Username = "u", Password = "bí mật", StorageType = 0 });
            // The stored storage password differs from the text given, while the getter returns
            // the original text, so it is encoded on write and decoded on read.
            Assert.NotEqual("bí mật", Context.Database.GetDataTable("SELECT StoragePass FROM dbo.HeThong").Rows[0][0]);
            var storage = cauHinh.GetCauHinhHeThongFileLuuTru();
            Assert.Equal("bí mật", storage.Password);
            Assert.Equal(9000, storage.Port);

            cauHinh.UpdateCauHinhHeThongKetNoiCSDLBanDo(new MapDatabaseConnectionViewModel { MapDatabaseType = (byte)MapDatabaseType.ESRIDatabase, Server = "sde", Database = "gis", Username = "sa", Password = "p" });
            // The file-based update changes Database but keeps the Server written by the ESRI
            // update before it.
            cauHinh.UpdateCauHinhHeThongKetNoiCSDLBanDo(new MapDatabaseConnectionViewModel { MapDatabaseType = (byte)MapDatabaseType.GeodatabaseFile, Database = "ban-do.mdb" });
            var map = cauHinh.GetCauHinhHeThongKetNoiCSDLBanDo();
            Assert.Equal("ban-do.mdb", map.Database);
            Assert.Equal("sde", map.Server);

            // Regional format: defaults until set, then only the first character of each separator.
            Assert.Null(cauHinh.GetCauHinhHeThongRegionalFormatData());
            cauHinh.UpdateCauHinhHeThongRegionalFormatData(new RegionalFormatDataViewModel { DecimalSymbol = ',', DateSeparator = '-', NumberOfDigitAfterDecimal = 3 });
            var regional = cauHinh.GetCauHinhHeThongRegionalFormatData();
            Assert.Equal(',', regional.DecimalSymbol);
            Assert.Equal(3, regional.NumberOfDigitAfterDecimal);
            // Clearing the columns makes the getter fall back to 2 digits after the decimal and
            // '/' as the date separator.
            Context.Database.ExecuteNonQuery("UPDATE dbo.HeThong SET DoChinhXac = NULL, DateSeparator = NULL");
            Assert.Equal(2, cauHinh.GetCauHinhHeThongRegionalFormatData().NumberOfDigitAfterDecimal);
            Assert.Equal('/', cauHinh.GetCauHinhHeThongRegionalFormatData().DateSeparator);

            var user = new ProfileNguoiDungViewModel { TenDangNhap = "nva" };
            Assert.True(cauHinh.UpdateCauHinhRiengDonViTrienKhai(new DonViHanhChinhViewModel { MaTinh = 1, MaHuyen = 272 }, user).Status);
            Assert.Equal("Huyện Phúc Thọ", cauHinh.GetCauHinhRiengDonViTrienKhai(user).TenHuyen);
            Assert.True(cauHinh.UpdateCauHinhRiengKetNoiCSDLBanDo(new MapDatabaseConnectionViewModel { MapDatabaseType = (byte)MapDatabaseType.ESRIDatabase, Server = "sde2", Password = "p2" }, user).Status);
            Assert.Equal("p2", cauHinh.GetCauHinhRiengKetNoiCSDLBanDo(user).Password);
            // The per-user map password is likewise stored in another form than the text given.
            Assert.NotEqual("p2", Context.Database.GetDataTable("SELECT SDE_Password FROM dbo.CauHinhRieng").Rows[0][0]);
            // A null user gives null rather than an exception.
            Assert.Null(cauHinh.GetCauHinhRiengDonViTrienKhai(null));
        }

        [Fact]
        public void Value_strings_are_inserted_updated_and_deleted()
        {
            var chuoi = new ChuoiGiaTriControl();
            // NewId is the code itself; a second insert with the same code reports Status false.
            Assert.Equal("SO-HS", chuoi.InsertChuoiGiaTri(new ChuoiGiaTriViewModel { Ma = "SO-HS", Ten = "Số hồ sơ", TuSo = 1, DenSo = 999, DoDaiChuoiSo = 3, TienTo = "HS" }).NewId);
            Assert.False(chuoi.InsertChuoiGiaTri(new ChuoiGiaTriViewModel { Ma = "SO-HS" }).Status);
            Assert.True(chuoi.UpdateChuoiGiaTri(new ChuoiGiaTriViewModel { Ma = "SO-HS", Ten = "Số hồ sơ", SoHienTai = 7 }).Status);
            // Converted to long because the .NET type of an integer column depends on the
            // provider.
            Assert.Equal(7L, System.Convert.ToInt64(Context.Database.GetDataTable("SELECT SoHienTai FROM dbo.ChuoiGiaTri").Rows[0][0]));
            Assert.True(chuoi.DeleteById("SO-HS").Status);
            Assert.Equal("Xóa Chuỗi giá trị không thành công!", chuoi.DeleteById("SO-HS").Message);
        }

        [Fact]
        public void Templates_are_looked_up_by_district_then_province_then_default_and_the_report_context_filled()
        {
            // Must run first, so that CommonGlobalVariables and its RecentFolder exist before the
            // paths are set.
            CommonMain.InitGlobalVariables();
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var folders = CommonMain.CommonGlobalVariables.RecentFolder;
            folders.DataFolderRoot = root;
            folders.DataFolderTinh = Path.Combine(root, "tinh");
            folders.DataFolderHuyen = Path.Combine(root, "huyen");
            // With no template in any folder the lookup gives an empty string.
            Assert.Equal("", CommonMain.GetTemplateFile("Mau", "a.docx"));
            // Folders are filled from the default "00-MacDinh" to province to district, so each
            // pass adds a more specific file and the lookup must switch to it: after the first
            // pass the default file is found, after the second the province one, after the third
            // the district one.
            foreach (var folder in new[] { Path.Combine(root, "00-MacDinh"), folders.DataFolderTinh, folders.DataFolderHuyen })
            {
                Directory.CreateDirectory(Path.Combine(folder, "Mau"));
                File.WriteAllText(Path.Combine(folder, "Mau", "a.docx"), "");
                Assert.Equal(Path.Combine(folder, "Mau", "a.docx"), CommonMain.GetTemplateFile("Mau", "a.docx"));
            }

            CommonMain.CommonGlobalVariables.CurrentUser = new ProfileNguoiDungViewModel { TenDangNhap = "O'Hara", HoTenNguoiDung = "O Hara" };
            CommonMain.CommonGlobalVariables.CurrentAdministrative = new DonViHanhChinhControl().GetById(9619);
            // With true the login name comes back as an N'…' SQL literal with quotes doubled, so
            // O'Hara becomes N'O''Hara'.
            Assert.Equal("N'O''Hara'", CommonMain.GetCurrentContextViewModel(true).NguoiDangNhap_TenDangNhap);
            var context = CommonMain.GetCurrentContextViewModel(false);
            CommonMain.SetContextReportFromEntPrivateConfig(ref context);
            // The report context gets the unit names in capitals and with their leading type word
            // cut: "Thành phố Hà Nội" gives "Hà Nội", and the upper-case district name keeps its
            // leading space, " BA VÌ".
            Assert.Equal("THÀNH PHỐ HÀ NỘI", context.TENTINH);
            Assert.Equal("Hà Nội", context.TenTinh_TrimStart);
            Assert.Equal(" BA VÌ", context.TENHUYEN_TRIMSTART);
        }
    }
}
