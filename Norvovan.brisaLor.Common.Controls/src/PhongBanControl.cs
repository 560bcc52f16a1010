/*
 * Reads and writes PhongBan rows, mapping the columns Ma, Ten, KhoaCha, ThuTuSapXep and Mota onto
 * PhongBanViewModel. Lookups go through PhongBanEntity.SelectByFilter or raw SELECTs on
 * Context.Database. Tree depth (Level) is found by following KhoaCha upward, one query per
 * ancestor. The class keeps no state between calls, and the insert, update and delete methods
 * catch exceptions and return the message in a result view model instead of throwing.
 */
using System;
using System.Collections.Generic;
using Norvovan.brisaLor.Interop.Common.ViewModel.Account;
using Norvovan.brisaLor.Interop.Common.ViewModel;
using Norvovan.Framework.Data;
using Norvovan.brisaLor.Data.Entities;
using System.Data;

namespace Norvovan.brisaLor.Common.Controls
{
    public class PhongBanControl
    {
        #region Funcs
        public PhongBanControl()
        {
        }

        public PhongBanViewModel GetById(int id)
        {
            return null;
        }

        /// <summary>
        /// Looks up one row by code; when none matches, it returns a new, empty PhongBanViewModel
        /// rather than null. Level counts ancestors: a row with an empty KhoaCha is 0, a row whose
        /// parent is a root is 1, and so on.
        /// </summary>
        public PhongBanViewModel GetPhongById(string ma)
        {
            PhongBanViewModel res = new PhongBanViewModel();

            PhongBanEntity phongEnt = new PhongBanEntity();
            SQLFilter filter = new SQLFilter(new SQLWhereClause(PhongBanFields.Ma, ma));

            DataTable data = phongEnt.SelectByFilter(filter);

            if (data != null && data.Rows.Count > 0)
            {
                DataRow dr = data.Rows[0];

                // Convert.ToInt32 on the text of ThuTuSapXep throws FormatException when the
                // column is NULL, because DBNull converts to an empty string.
                res = new PhongBanViewModel()
                {
                    MaPhong = dr["Ma"].ToString(),
                    TenPhongBan = dr["Ten"].ToString(),
                    MaPhongCha = dr["KhoaCha"].ToString(),
                    ThuTuSapXep = Convert.ToInt32(dr["ThuTuSapXep"].ToString()),
                    MoTa = dr["Mota"].ToString()
                };

                if (string.IsNullOrEmpty(res.MaPhongCha))
                    res.Level = 0;
                else
                {
                    bool hasParent = true;
                    int levelId = 0;
                    string maCha = res.MaPhongCha;
                    // Each pass loads the parent row and climbs one step. It stops at a KhoaCha
                    // that names no row; a cycle in KhoaCha keeps the loop running.
                    while (hasParent)
                    {
                        // Incremented before the lookup, so a KhoaCha that names no row still
                        // counts as one level: a parent code X with no row for X gives Level 1.
                        levelId++;

                        phongEnt = new PhongBanEntity();
                        filter = new SQLFilter(new SQLWhereClause(PhongBanFields.Ma, maCha));
                        DataTable dt = phongEnt.SelectByFilter(filter);

                        if (dt.Rows.Count == 0)
                            break;
                        DataRow drTemp = dt.Rows[0];

                        if (string.IsNullOrEmpty(drTemp["KhoaCha"].ToString()))
                        {
                            hasParent = false;
                        }
                        else
                        {
                            maCha = drTemp["KhoaCha"].ToString();
                        }
                    }

                    res.Level = levelId;
                }

            }

            return res;
        }

        /// <summary>
        /// Returns every row in whatever order the query yields, with Level left at its default;
        /// use GetPhongs when depth is needed. An empty or null result gives an empty list.
        /// </summary>
        public List<PhongBanViewModel> GetAllPhongBans()
        {
            List<PhongBanViewModel> phongBans = new List<PhongBanViewModel>();

            string strSql = "SELECT * FROM PhongBan";

            DataTable data = Context.Database.GetDataTable(strSql);
            if (data != null && data.Rows.Count > 0)
            {
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    DataRow dr = data.Rows[i];

                    PhongBanViewModel viewModel = new PhongBanViewModel()
                    {
                        MaPhong = dr["Ma"].ToString(),
                        TenPhongBan = dr["Ten"].ToString(),
                        MaPhongCha = dr["KhoaCha"].ToString(),
                        ThuTuSapXep = Convert.ToInt32(dr["ThuTuSapXep"].ToString()),
                        MoTa = dr["Mota"].ToString()
                    };
                    phongBans.Add(viewModel);
                }
            }

            return phongBans;
        }

        /// <summary>
        /// Uses the same mapping as GetAllPhongBans plus the Level walk of GetPhongById for each
        /// row. A table of n rows therefore costs one query plus one more per ancestor of each row.
        /// </summary>
        public List<PhongBanViewModel> GetPhongs()
        {
            List<PhongBanViewModel> phongBans = new List<PhongBanViewModel>();

            string strSql = "SELECT * FROM PhongBan";

            DataTable data = Context.Database.GetDataTable(strSql);
            if (data != null && data.Rows.Count > 0)
            {
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    DataRow dr = data.Rows[i];

                    PhongBanViewModel viewModel = new PhongBanViewModel()
                    {
                        MaPhong = dr["Ma"].ToString(),
                        TenPhongBan = dr["Ten"].ToString(),
                        MaPhongCha = dr["KhoaCha"].ToString(),
                        ThuTuSapXep = Convert.ToInt32(dr["ThuTuSapXep"].ToString()),
                        MoTa = dr["Mota"].ToString()
                    };
                    
                    // Roots, which have an empty KhoaCha, get Level 0 without any further query.
                    if (string.IsNullOrEmpty(viewModel.MaPhongCha))
                        viewModel.Level = 0;
                    else
                    {
                        bool hasParent = true;
                        int levelId = 0;
                        string maCha = viewModel.MaPhongCha;
                        while (hasParent)
                        {
                            levelId++;

                            PhongBanEntity phongEnt = new PhongBanEntity();
                            SQLFilter filter = new SQLFilter(new SQLWhereClause(PhongBanFields.Ma, maCha));
                            DataTable dt = phongEnt.SelectByFilter(filter);

                            if (dt.Rows.Count == 0)
                                break;
                            DataRow drTemp = dt.Rows[0];

                            if (string.IsNullOrEmpty(drTemp["KhoaCha"].ToString()))
                            {
                                hasParent = false;
                            }
                            else
                            {
                                maCha = drTemp["KhoaCha"].ToString();
                            }
                        }

                        viewModel.Level = levelId;
                    }
                    phongBans.Add(viewModel);
                }
            }

            return phongBans;
        }

        /// <summary>
        /// Returns the codes of rows whose KhoaCha equals maCha, which are direct children only;
        /// grandchildren need a further call for each child. An empty list means none were found.
        /// </summary>
        public List<string> getALlMaPhongBanCon(string maCha)
        {
            List<string> maPBCons = new List<string>();
            PhongBanEntity phQ =new PhongBanEntity();
            SQLFilter filter = new SQLFilter(new SQLWhereClause(PhongBanFields.KhoaCha, maCha));
            DataTable dtPB = phQ.SelectByFilter(filter, "Ma");
            if (dtPB != null && dtPB.Rows.Count > 0)
            {
                for (int i = 0; i < dtPB.Rows.Count; i++)
                {
                    DataRow dr = dtPB.Rows[i];
                    maPBCons.Add(dr["Ma"].ToString());
                }
            }
            return maPBCons;
        }

        /// <summary>
        /// Updates when a row with the same code already exists and inserts otherwise, so the code
        /// identifies the row. Convert.ToByte throws OverflowException for a ThuTuSapXep below 0 or
        /// above 255. That exception, like any database error, is caught: Status is left unset and
        /// the message goes into Message.
        /// </summary>
        public AddResultViewModel InsUpdatePhongBan(PhongBanViewModel phongBan)
        {
            AddResultViewModel addResult = new AddResultViewModel();

            try
            {
                // All fields are copied before the existence check, so the same object serves both
                // the update and the insert branch.
                PhongBanEntity phongEnt = new PhongBanEntity()
                {
                    Ma = phongBan.MaPhong,
                    Ten = phongBan.TenPhongBan,
                    MoTa = phongBan.MoTa,
                    KhoaCha = phongBan.MaPhongCha,
                    ThuTuSapXep = Convert.ToByte(phongBan.ThuTuSapXep),
                    TrangThai = phongBan.TrangThai,
                    NgayChinhSua = phongBan.NgayCapNhat,
                    NguoiChinhSua = phongBan.NguoiChinhSua
                };

                PhongBanEntity ent = new PhongBanEntity();
                SQLFilter filter = new SQLFilter(new SQLWhereClause(PhongBanFields.Ma, phongBan.MaPhong));
                DataTable data = ent.SelectByFilter(filter);
                // A null table counts as no match, so the row is inserted.
                if (data != null && data.Rows.Count > 0)
                {
                    phongEnt.Update();
                    addResult.Status = true;
                    addResult.NewId = phongEnt.Ma;
                }
                else
                {
                    addResult.Status = phongEnt.Insert();
                    addResult.NewId = phongEnt.Ma;
                }
            }
            catch (Exception ex)
            {
                addResult.Message = ex.Message;
            }

            return addResult;
        }

        private UpdateDeleteResultViewModel deletePhongBan(int phongId)
        {
            UpdateDeleteResultViewModel updateDelete = new UpdateDeleteResultViewModel();

            return updateDelete;
        }

        /// <summary>
        /// Builds an entity that holds only the code and deletes by it. The count returned by
        /// Delete decides success, so zero rows affected is reported as a failure with a fixed
        /// message; an exception is reported through Message.
        /// </summary>
        public UpdateDeleteResultViewModel DeletePhongBanByMa(string ma)
        {
            UpdateDeleteResultViewModel updateDelete = new UpdateDeleteResultViewModel();

            try
            {
                PhongBanEntity phongEnt = new PhongBanEntity()
                {
                    Ma = ma
                };

                int result = phongEnt.Delete();

                if (result > 0)
                {
                    updateDelete.Status = true;
                    updateDelete.ModelState = null;
                }
                else
                {
                    updateDelete.Message = "Xóa phòng ban không thành công, xem log để biết thêm chi tiết!";
                    updateDelete.Status = false;
                    updateDelete.ModelState = null;
                }
            }
            catch (Exception ex)
            {
                updateDelete.Status = false;
                updateDelete.Message = ex.Message;
            }

            return updateDelete;
        }

        public UpdateDeleteResultViewModel DeletePhongBan(int phongId)
        {
            return deletePhongBan(phongId);
        }

        public UpdateDeleteResultViewModel DeletePhongBan(int phongId, bool xoaNguoiDung)
        {
            return deletePhongBan(phongId);
        }

        public CheckValidFieldsResultViewModel IsValid(PhongBanViewModel input)
        {
            CheckValidFieldsResultViewModel checkValidResult = new CheckValidFieldsResultViewModel()
            {
                IsValid = true
            };

            List<CheckValidFieldResultViewModel> checkValidFields = new List<CheckValidFieldResultViewModel>();

            if (!checkValidResult.IsValid)
                checkValidResult.InValidFields = checkValidFields;
            return checkValidResult;
        }

        /// <summary>
        /// Maps department name to code for each department joined to the given login name. Single
        /// quotes are doubled so the name fits inside the quoted literal; for example, O'Ha becomes
        /// O''Ha. Two rows with the same Ten make Dictionary.Add throw ArgumentException, which the
        /// catch rethrows unchanged.
        /// </summary>
        public Dictionary<string, string> GetPhongBanInfo(string tenDangNhap)
        {
            Dictionary<string, string> results = new Dictionary<string, string>();
            string safeTenDangNhap = tenDangNhap == null ? null : tenDangNhap.Replace("'", "''");
            string sqlStr = string.Format("SELECT PhongBan.Ma, PhongBan.Ten FROM PhongBan INNER JOIN NguoiDung ON PhongBan.Ma = NguoiDung.MaPhongBan WHERE NguoiDung.TenDangNhap = '{0}'", safeTenDangNhap);
            try
            {
                var dt = Context.Database.GetDataTable(sqlStr);
                if (dt != null && dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];
                        results.Add(dr["Ten"].ToString(), dr["Ma"].ToString());
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return results;
        }

        public CheckValidFieldResultViewModel CheckExistsPhongBan(PhongBanViewModel input)
        {

            CheckValidFieldResultViewModel result = new CheckValidFieldResultViewModel();
            var count = Context.Database.GetCountInDataTable("*",
                PhongBanFields.TableName,
                new SQLFilter(new SQLWhereClause(PhongBanFields.Ma, input.MaPhong)));
            if ((int)count > 0)
            {
                count = Context.Database.GetCountInDataTable("*",
                    PhongBanFields.TableName,
                    new SQLFilter(new SQLWhereClause(PhongBanFields.Ten, input.TenPhongBan)));
                if ((int)count > 0)
                {
                    if (!string.IsNullOrEmpty(input.MaPhongCha))
                    {
                        count = Context.Database.GetCountInDataTable("*",
                        PhongBanFields.TableName,
                        new SQLFilter(new SQLWhereClause(PhongBanFields.Ma, input.MaPhongCha)));

                        if ((int)count > 0)
                        {
                            result.IsValid = true;
                        }
                        else
                        {
                            result.IsValid = true;
                            result.ViewModel = "Mã khóa cha bị sai, bỏ qua";
                        }
                    }
                    else
                    {
                        result.IsValid = true;
                    }
                }
                else
                {
                    result.FieldName = "Tên phòng ban";
                    result.IsValid = true;
                    result.ViewModel = "Tên phòng ban khác, bỏ qua";
                }
            }
            else
            {
                result.FieldName = "Mã phòng ban";
                result.IsValid = false;
                result.ViewModel = "Đã tồn tại mã phòng ban";
            }
            

            return result;
        }

        /// <summary>
        /// Always calls Insert, sets TrangThai to true and leaves ThuTuSapXep at the entity's
        /// default. An empty parent code is stored as null, which the Level walks treat as a root
        /// because they test with IsNullOrEmpty.
        /// </summary>
        public AddResultViewModel InsertPhongBan(PhongBanViewModel input)
        {
            AddResultViewModel addResult = new AddResultViewModel();

            try
            {
                PhongBanEntity phongEnt = new PhongBanEntity();
                phongEnt.Ma = input.MaPhong;
                phongEnt.Ten = input.TenPhongBan;
                phongEnt.MoTa = input.MoTa;
                phongEnt.TrangThai = true;

                if (string.IsNullOrEmpty(input.MaPhongCha))
                {
                    phongEnt.KhoaCha = null;
                }
                else
                {
                    phongEnt.KhoaCha = input.MaPhongCha;
                }

                addResult.Status = phongEnt.Insert();
                // NewId echoes the code that was supplied, not a generated key.
                addResult.NewId = phongEnt.Ma;
            }
            catch (Exception ex)
            {
                addResult.Message = ex.Message;
            }

            return addResult;
        }
        #endregion

    }
}
