/*
 * Reads and writes user-account data: positions (ChucVu), users (NguoiDung), user groups, rights
 * (Quyen), per-user data scopes and department membership. Each method either builds a SQL string
 * or an SQLFilter and sends it through Context.Database, or goes through NguoiDungEntity, then
 * copies DataTable rows into view models. The class holds no fields, so calls share no state and
 * can come in any order. Password methods compare and store CryptorEngine.Encrypt(…, true) output,
 * so sign-in only matches rows whose MatKhau was written in that form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Norvovan.Framework.Data;
using Norvovan.Framework.DataAccess;
using Norvovan.Framework.Utils;
using Norvovan.brisaLor.Interop.Common.ViewModel;
using Norvovan.brisaLor.Interop.Common.ViewModel.Account;
using Norvovan.brisaLor.Data.Entities;
using String = System.String;

namespace Norvovan.brisaLor.Common.Controls
{
    public class NguoiDungControl
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null input stays null, and string.Format renders it as nothing, so
        /// N'{0}' becomes N''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts by position, so the ChucVu table's column order must be Ma, Ten, MoTa.
        /// </summary>
        public AddResultViewModel InsertNewChucVu(ChucVuViewModel input)
        {
            var result = new AddResultViewModel();
            try
            {
                string query = string.Format("INSERT INTO ChucVu VALUES (N'{0}',N'{1}',N'{2}') ",
                    EscapeSql(input.Ma), EscapeSql(input.Ten), EscapeSql(input.MoTa));
                // Status is set only when a row was written; any exception is turned into Message
                // instead of reaching the caller.
                var effectRows = Context.Database.ExecuteNonQuery(query);
                if (effectRows > 0)
                {
                    result.Status = true;
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// IsValid is true when a position with this Ma already exists. CheckUserExists uses the
        /// opposite sense, where true means the name is free.
        /// </summary>
        public CheckValidFieldResultViewModel CheckExistsChucVu(ChucVuViewModel input)
        {
            //Kiểm tra trùng
            var result = new CheckValidFieldResultViewModel();
            var exists = Context.Database.GetCountInDataTable("*", "ChucVu", new SQLFilter(new SQLWhereClause("Ma", input.Ma)));
            if ((int)exists > 0)
            {
                result.IsValid = true;
            }
            else
            {
                result.IsValid = false;
            }
            return result;
        }

        /// <summary>
        /// DBNull cells become empty strings through ToString, and a null or empty table yields an
        /// empty list, never null.
        /// </summary>
        public IEnumerable<ChucVuViewModel> GetAllChucVu()
        {
            var results = new List<ChucVuViewModel>();
            var query = "SELECT * FROM ChucVu";
            var dt = Context.Database.GetDataTable(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var row = dt.Rows[i];
                    var chucVu = new ChucVuViewModel
                    {
                        Ma = row["Ma"].ToString(),
                        Ten = row["Ten"].ToString(),
                        MoTa = row["MoTa"].ToString()
                    };
                    results.Add(chucVu);
                }
            }
            return results;
        }

        /// <summary>
        /// Maps only login name and full name, with the row's TenDayDu column going to
        /// HoTenNguoiDung.
        /// </summary>
        public List<ProfileNguoiDungViewModel> GetNguoiDungByPhongBanId(string maPhong)
        {
            var results = new List<ProfileNguoiDungViewModel>();
            var entity = new NguoiDungEntity();
            var filter = new SQLFilter(new SQLWhereClause(NguoiDungFields.MaPhongBan, maPhong));
            var dt = entity.SelectByFilter(filter);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var row = dt.Rows[i];
                    var nguoiDung = new ProfileNguoiDungViewModel
                    {
                        TenDangNhap = row["TenDangNhap"].ToString(),
                        HoTenNguoiDung = row["TenDayDu"].ToString()
                    };
                    results.Add(nguoiDung);
                }
            }
            return results;
        }

        /// <summary>
        /// Same query and mapping as GetAllNguoiDung, but exceptions pass straight to the caller
        /// without being logged.
        /// </summary>
        public List<ProfileNguoiDungViewModel> GetsAllNguoiDung()
        {
            var results = new List<ProfileNguoiDungViewModel>();
            var dt = Context.Database.GetDataTable("SELECT TenDangNhap, TenDayDu FROM NguoiDung");
            if (dt != null && dt.Rows.Count > 0)
            {
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var row = dt.Rows[i];
                    var nguoiDung = new ProfileNguoiDungViewModel
                    {
                        TenDangNhap = row["TenDangNhap"].ToString(),
                        HoTenNguoiDung = row["TenDayDu"].ToString()
                    };
                    results.Add(nguoiDung);
                }
            }
            return results;
        }

        /// <summary>
        /// Lấy danh sách toàn bộ thông tin người dùng
        /// </summary>
        public List<ProfileNguoiDungViewModel> GetAllNguoiDung()
        {
            // Any failure is written to the console and then thrown again, so the caller still
            // sees it.
            try
            {
                var results = new List<ProfileNguoiDungViewModel>();
                var query = "SELECT TenDangNhap,TenDayDu FROM NguoiDung";
                var dt = Context.Database.GetDataTable(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (var i = 0; i < dt.Rows.Count; i++)
                    {
                        var row = dt.Rows[i];
                        var nguoiDung = new ProfileNguoiDungViewModel
                        {
                            TenDangNhap = row["TenDangNhap"].ToString(),
                            HoTenNguoiDung = row["TenDayDu"].ToString()
                        };
                        results.Add(nguoiDung);
                    }
                }
                return results;
            }
            catch (Exception ex)
            {

                Console.WriteLine(ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Lấy thông tin người dùng theo tên đăng nhập
        /// </summary>
        public ProfileNguoiDungViewModel GetProfileNguoiDungByTenDangNhap(string tenDangNhap)
        {
            var entity = new NguoiDungEntity();
            var filter = new SQLFilter(new SQLWhereClause(NguoiDungFields.TenDangNhap, tenDangNhap));
            // Reads these four columns, and only the first returned row is used below.
            var dt = entity.SelectByFilter(filter, "TenDangNhap,TenDayDu,MaPhongBan,MaChucVu", string.Empty, 1);
            if (dt != null && dt.Rows.Count > 0)
            {
                var row = dt.Rows[0];
                var model = new ProfileNguoiDungViewModel()
                {
                    TenDangNhap = row["TenDangNhap"].ToString(),
                    HoTenNguoiDung = row["TenDayDu"].ToString()
                };
                // One batch with three SELECTs, read back by position: table 0 is the user's
                // editable data scopes (ChoPhepSua = 1), table 1 is the user's rights joined to
                // Quyen, and table 2 is the user's department. {0} is used twice, once in each of
                // the first two queries.
                var q = string.Format("select MaTinh,MaHuyen,MaXa from dbo.QuyenDuLieu where tenDangNhap = '{0}' and ChoPhepSua = 1 select q.Ma,q.Ten  from dbo.NguoiDung_Quyen as lk left join  dbo.Quyen as q on lk.MaQuyen =q.Ma where tenDangNhap = '{0}' select top(1) Ma,Ten,KhoaCha from dbo.PhongBan where Ma = '{1}'",
                    EscapeSql(tenDangNhap), EscapeSql(row["MaPhongBan"].ToString()));
                var ds = Context.Database.GetDataSet(q);
                if (ds != null && ds.Tables != null)
                {
                    var tableCount = ds.Tables.Count;
                    // Each part is filled only if its result set came back, so a short DataSet
                    // leaves the later parts untouched.
                    if (tableCount > 2)
                    {
                        var dtb = ds.Tables[2];
                        // PhongBan is created only when the department row exists. A user whose
                        // MaPhongBan matches no department keeps the model's initial PhongBan.
                        if (dtb.Rows.Count > 0)
                        {
                            model.PhongBan = new PhongBanViewModel();
                            model.PhongBan.MaPhong = dtb.Rows[0]["Ma"].ToString();
                            model.PhongBan.TenPhongBan = dtb.Rows[0]["Ten"].ToString();
                            model.PhongBan.MaPhongCha = dtb.Rows[0]["KhoaCha"].ToString();
                        }
                    }
                    // Quyens is set even when the result set has no rows, giving an empty list
                    // rather than leaving it unset.
                    if (tableCount > 1)
                    {
                        var quyens = new List<string>();
                        model.Quyens = quyens;
                        var dt1 = ds.Tables[1];
                        foreach (DataRow row1 in dt1.Rows)
                        {
                            quyens.Add(row1["Ma"].ToString());
                        }
                    }
                    // The same applies to QuyenDuLieus. Each row gives one administrative unit
                    // with commune, district and province codes.
                    if (tableCount > 0)
                    {
                        var quyenDuLieus = new List<DonViHanhChinhViewModel>();
                        model.QuyenDuLieus = quyenDuLieus;
                        var dt0 = ds.Tables[0];
                        foreach (DataRow row0 in dt0.Rows)
                        {
                            quyenDuLieus.Add(new DonViHanhChinhViewModel
                            {
                                MaXa = Norvovan.Framework.Utils.Convert.ToInt(row0["MaXa"].ToString()),
                                MaHuyen = Norvovan.Framework.Utils.Convert.ToInt(row0["MaHuyen"].ToString()),
                                MaTinh = Norvovan.Framework.Utils.Convert.ToInt(row0["MaTinh"].ToString())
                            });
                        }
                    }
                }
                return model;
            }
            // Returned when no user has this login name.
            return null;
        }

        /// <summary>
        /// Lists every user with the names of their position and department.
        /// </summary>
        public IEnumerable<ProfileNguoiDungViewModel> GetsNguoiDungInfomation()
        {
            var results = new List<ProfileNguoiDungViewModel>();
            var relation = new SQLRelations();
            // Left joins keep users with no position or department. Their TenChucVu or TenDonVi
            // comes back as DBNull and maps to an empty string.
            relation.Add(new SQLRelation(NguoiDungFields.TableName, SQLJoinType.Left, "ChucVu",
           NguoiDungFields.MaChucVu, "Ma"));
            relation.Add(new SQLRelation(NguoiDungFields.TableName, SQLJoinType.Left, PhongBanFields.TableName,
           NguoiDungFields.MaPhongBan, PhongBanFields.Ma));
            var entity = new NguoiDungEntity();
            entity.CommandSelect.Relations = relation;
            // The aliases HoVaTen, TenChucVu and TenDonVi must match the row[...] keys used below.
            entity.CommandSelect.ColumnNames =
           @"NguoiDung.TenDangNhap,NguoiDung.TenDayDu as 'HoVaTen',
            ChucVu.Ten as 'TenChucVu',PhongBan.Ten as 'TenDonVi' ";
            var dt = entity.SelectByCommand();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var row = dt.Rows[i];
                    var nguoiDung = new ProfileNguoiDungViewModel
                    {
                        TenDangNhap = row["TenDangNhap"].ToString(),
                        HoTenNguoiDung = row["HoVaTen"].ToString(),
                        ChucVu = row["TenChucVu"].ToString(),
                        ThongTinPhongBanDonVi = row["TenDonVi"].ToString(),
                    };
                    results.Add(nguoiDung);
                }
            }
            return results;
        }

        /// <summary>
        /// IsValid is true only when no user has this login, i.e. the name is free to register.
        /// </summary>
        public CheckValidFieldResultViewModel CheckUserExists(string tenDangNhap)
        {
            var result = new CheckValidFieldResultViewModel();
            var filter = new SQLFilter(new SQLWhereClause(NguoiDungFields.TenDangNhap, tenDangNhap));
            var exists = Context.Database.GetCountInDataTable("*", NguoiDungFields.TableName, filter);
            if ((int)exists != 0)
            {
                result.IsValid = false;
            }
            else
            {
                result.IsValid = true;
            }
            return result;
        }

        /// <summary>
        /// Writes a new user and reports success through Status. Any exception is caught and put in
        /// Message.
        /// </summary>
        public AddResultViewModel InsertNguoiDung(ProfileNguoiDungViewModel input, string pass)
        {
            var result = new AddResultViewModel();
            try
            {
                var entity = new NguoiDungEntity();
                entity.TenDangNhap = input.TenDangNhap;
                entity.TenDayDu = input.HoTenNguoiDung;
                entity.Email = input.Email;
                // input.PhongBan must be set. A null PhongBan throws here, and the catch turns
                // that into Message.
                entity.MaPhongBan = input.PhongBan.MaPhong;
                entity.MaChucVu = input.ChucVu;
                // Stored exactly as given. For PasswordSignIn to match later, this value must
                // already be the CryptorEngine.Encrypt(…, true) form.
                entity.MatKhau = pass;
                result.Status = entity.Insert();
                // NewId is the login name and is set whenever Insert returns, whatever its result.
                result.NewId = entity.TenDangNhap;
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Order matters: load the user by login, check the encrypted old password against the
        /// stored one, and only then write the new hash. Each failed check returns early with a
        /// message.
        /// </summary>
        public UpdateDeleteResultViewModel ChangePassword(string tenDangNhap, string oldPassword, string newPassword)
        {
            var result = new UpdateDeleteResultViewModel();
            var entity = new NguoiDungEntity(tenDangNhap);
            // Loads the row keyed by the login name and fills MatKhau used in the comparison
            // below. Failures here and in the check are not caught.
            var exists = entity.SelectOne();
            if (!exists)
            {
                result.Message = "Tên đăng nhập không chính xác";
                return result;
            }
            var oldHash = CryptorEngine.Encrypt(oldPassword, true);
            if (oldHash != entity.MatKhau)
            {
                result.Message = "Mật khẩu cũ không chính xác";
                return result;
            }
            try
            {
                var newHash = CryptorEngine.Encrypt(newPassword, true);
                entity.MatKhau = newHash;
                var effectRows = entity.Update();
                // Status is true only when Update reports at least one affected row.
                result.Status = effectRows > 0;
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Sets a new password without checking the old one. The user is looked up by
        /// input.NguoiDungId.
        /// </summary>
        public UpdateDeleteResultViewModel AddPassword(AddPasswordBindingModel input)
        {
            var result = new UpdateDeleteResultViewModel();
            var entity = new NguoiDungEntity(input.NguoiDungId);
            var exists = entity.SelectOne();
            if (!exists)
            {
                result.Message = "Tên đăng nhập không chính xác";
                return result;
            }
            try
            {
                var newHash = CryptorEngine.Encrypt(input.NewPassword, true);
                entity.MatKhau = newHash;
                int effectRows = entity.Update();
                result.Status = effectRows > 0;
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Encrypts the supplied password and asks the database for a row matching both the login
        /// and the stored hash. Success means at least one row came back.
        /// </summary>
        public UpdateDeleteResultViewModel PasswordSignIn(string tenDangNhap, string matKhau)
        {
            var result = new UpdateDeleteResultViewModel();
            var mkEncrypt = CryptorEngine.Encrypt(matKhau, true);
            // Both values are escaped. The login is compared as a Unicode literal (N'…'), the hash
            // as a plain literal.
            var query = "Select top(1) TenDangNhap from NguoiDung where TenDangNhap =N'" + EscapeSql(tenDangNhap) + "' And MatKhau = '" + EscapeSql(mkEncrypt) + "'";
            var dt = Context.Database.GetDataTable(query);
            if (dt.Rows.Count > 0)
            {
                result.Status = true;
            }
            else
            {
                result.Message = "Tên đăng nhập hoặc mật khẩu không chính xác!";
            }
            return result;
        }

        /// <summary>
        /// Detaches every user from the department by setting MaPhongBan to null; no user rows are
        /// deleted.
        /// </summary>
        public UpdateDeleteResultViewModel DeleteToanBoNguoiDungKhoiPhongBan(string maPhong)
        {
            var result = new UpdateDeleteResultViewModel();
            var ds = new Dictionary<string, object>();
            ds.Add("MaPhongBan", null);
            try
            {
                var filter = new SQLFilter(new SQLWhereClause("MaPhongBan", maPhong));
                Context.Database.Update("NguoiDung", ds, filter);
                // Status is true whenever Update does not throw, even if no user belonged to that
                // department.
                result.Status = true;
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Updates the user's MaPhongBan to the given department, using an entity holding only the
        /// key and that field. Status is set to true without looking at Update's result, and
        /// exceptions are not caught.
        /// </summary>
        public UpdateDeleteResultViewModel InsertOrDeleteNguoiDungKhoiPhongBan(string tenDangNhap, string maPhong)
        {
            var result = new UpdateDeleteResultViewModel();
            var nguoidung = new NguoiDungEntity
            {
                TenDangNhap = tenDangNhap,
                MaPhongBan = maPhong
            };
            nguoidung.Update();
            result.Status = true;

            return result;
        }

        /// <summary>
        /// Returns the full name, or an empty string when no user matches.
        /// </summary>
        public string GetUserName(string tenDangNhap)
        {
            var ten = "";
            var entity = new NguoiDungEntity();
            var filter = new SQLFilter(new SQLWhereClause(NguoiDungFields.TenDangNhap, tenDangNhap));
            var dt = entity.SelectByFilter(filter, NguoiDungFields.TenDayDu);
            if (dt != null && dt.Rows.Count > 0)
            {
                var row = dt.Rows[0];
                ten = row["TenDayDu"].ToString();
            }
            return ten;
        }

        /// <summary>
        /// Lists all user groups from NhomNguoiDung.
        /// </summary>
        public IEnumerable<LoaiNguoiDungViewModel> getLoaiNguoiDungs()
        {
            var results = new List<LoaiNguoiDungViewModel>();
            var sql = @"SELECT Ma,Ten,MoTa FROM NhomNguoiDung";
            DataTable dt = Context.Database.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var row = dt.Rows[i];
                    var vm = new LoaiNguoiDungViewModel
                    {
                        MaLoaiNguoiDung = row["Ma"].ToString(),
                        TenLoaiNguoiDung = row["Ten"].ToString(),
                        MoTa = row["MoTa"].ToString()
                    };
                    results.Add(vm);
                }
            }
            return results;
        }

        /// <summary>
        /// Lists the groups the user belongs to through NguoiDung_Nhom. Because of the left join, a
        /// membership row pointing to a missing group maps to empty strings.
        /// </summary>
        public IEnumerable<LoaiNguoiDungViewModel> getLoaiNguoiDungsByNguoiDungId(string nguoiDungId)
        {
            var results = new List<LoaiNguoiDungViewModel>();
            var sql = String.Format("select NhomNguoiDung.Ma,NhomNguoiDung.Ten,NhomNguoiDung.MoTa,NguoiDung_Nhom.LaTruongNhom from NguoiDung_Nhom left join NhomNguoiDung on NguoiDung_Nhom.MaNhom = NhomNguoiDung.Ma WHERE NguoiDung_Nhom.TenDangNhap = N'{0}' ", EscapeSql(nguoiDungId));
            DataTable dt = Context.Database.GetDataTable(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var row = dt.Rows[i];
                    var vm = new LoaiNguoiDungViewModel
                    {
                        TenLoaiNguoiDung = row["Ten"].ToString(),
                        MaLoaiNguoiDung = row["Ma"].ToString(),
                        MoTa = row["MoTa"].ToString()
                    };
                    results.Add(vm);
                }
            }
            return results;
        }

        /// <summary>
        /// Grants one right by inserting the pair by position, so NguoiDung_Quyen's columns must be
        /// ordered TenDangNhap, MaQuyen.
        /// </summary>
        public AddResultViewModel InsertNguoiDungQuyen(QuyenNguoiDungViewModel input)
        {
            var result = new AddResultViewModel();
            var sql = String.Format(@"INSERT INTO NguoiDung_Quyen VALUES (N'{0}', N'{1}')", EscapeSql(input.TenDangNhap), EscapeSql(input.MaQuyen));
            try
            {
                var effectRows = Context.Database.ExecuteNonQuery(sql);
                if (effectRows > 0)
                {
                    result.Status = true;
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Only rights whose code starts with WF are listed, sorted by name. The same prefix is
        /// used by GetAllNguoiDungQuyen and XoaByTenDangNhap.
        /// </summary>
        public IEnumerable<QuyenViewModel> GetAllQuyenNguoiDung()
        {
            var results = new List<QuyenViewModel>();
            var query = String.Format("SELECT * FROM Quyen WHERE Ma LIKE 'WF%' ORDER BY Ten");
            DataTable dt = Context.Database.GetDataTable(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var row = dt.Rows[i];
                    var quyen = new QuyenViewModel
                    {
                        Ma = row["Ma"].ToString(),
                        Ten = row["Ten"].ToString(),
                        MoTa = row["MoTa"].ToString()
                    };
                    results.Add(quyen);
                }
            }
            return results;
        }

        /// <summary>
        /// Returns only the user's WF-prefixed rights. Other rights in NguoiDung_Quyen are left
        /// out.
        /// </summary>
        public IEnumerable<QuyenNguoiDungViewModel> GetAllNguoiDungQuyen(string tenDangNhap)
        {
            var results = new List<QuyenNguoiDungViewModel>();
            // Lấy toàn bộ quyền workflow
            var query = String.Format("SELECT * FROM NguoiDung_Quyen WHERE TenDangNhap = N'{0}' and MaQuyen LIKE 'WF%' ", EscapeSql(tenDangNhap));
            DataTable dt = Context.Database.GetDataTable(query);
            if (dt != null && dt.Rows.Count > 0)
            {
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    var row = dt.Rows[i];
                    var quyen = new QuyenNguoiDungViewModel
                    {
                        TenDangNhap = row["TenDangNhap"].ToString(),
                        MaQuyen = row["MaQuyen"].ToString()
                    };
                    results.Add(quyen);
                }
            }
            return results;
        }

        /// <summary>
        /// Removes the user's rights using two clauses: the login and a LIKE 'WF%' on MaQuyen, the
        /// same prefix the listing methods use.
        /// </summary>
        public UpdateDeleteResultViewModel XoaByTenDangNhap(string tenDangNhap)
        {
            var result = new UpdateDeleteResultViewModel();
            var filter = new SQLFilter();
            filter.Add(new SQLWhereClause("TenDangNhap", tenDangNhap));
            filter.Add(new SQLWhereClause("MaQuyen", "WF%", SQLOperator.Like));
            try
            {
                var effectRows = Context.Database.Delete("NguoiDung_Quyen", filter);
                // Status is set only when rows were deleted, so a user with no matching rights
                // gets no success flag.
                if (effectRows > 0)
                {
                    result.Status = true;
                }
            }
            catch (Exception ex)
            {
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Checks whether the user holds any right at all in NguoiDung_Quyen, not only WF ones.
        /// </summary>
        public CheckValidFieldResultViewModel CheckExists(string tenDangNhap)
        {
            var result = new CheckValidFieldResultViewModel();
            var filter = new SQLFilter(new SQLWhereClause("TenDangNhap", tenDangNhap));
            try
            {
                var exists = Context.Database.GetCountInDataTable("*", "NguoiDung_Quyen", filter);
                // IsValid is set to true only on a positive count. A zero count leaves it as the
                // new view model had it.
                if ((int)exists > 0)
                {
                    result.IsValid = true;
                }
            }
            catch (Exception ex)
            {
                // On failure, the exception message goes into ViewModel and IsValid is set to
                // false.
                result.IsValid = false;
                result.ViewModel = ex.Message;
            }

            return result;
        }
    }
}
