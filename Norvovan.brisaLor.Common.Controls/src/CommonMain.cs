/*
 * Holds one static set of shared settings and builds report context from it. InitGlobalVariables
 * must run first, because every other method reads CommonGlobalVariables and would hit a null
 * reference otherwise. GetTemplateFile finds a template by probing data folders in a fixed
 * fallback order. The two context methods copy the current user's login name into a
 * ContextReportViewModel, and the report method also copies date parts and administrative names.
 */
using System;
using System.IO;
using Norvovan.Framework.Utils;
using Norvovan.brisaLor.Interop.Common.ViewModel;
using File = Norvovan.Framework.Utils.File;
using String = Norvovan.Framework.Utils.String;

namespace Norvovan.brisaLor.Common.Controls
{
    public class CommonMain
    {
        #region "Funcs"
        /// <summary>
        /// Shared by every caller in the process; InitGlobalVariables replaces the whole object, so
        /// anything assigned to it earlier is lost.
        /// </summary>
        public static CommonGlobalVariablesType CommonGlobalVariables;
        /// <summary>
        /// Sets only RecentFolder and AdminConn. CurrentUser and CurrentAdministrative must be
        /// assigned elsewhere before the context methods run, since those methods dereference them.
        /// </summary>
        public static void InitGlobalVariables()
        {
            CommonGlobalVariables = new CommonGlobalVariablesType();
            CommonGlobalVariables.RecentFolder = new RecentFolderViewModel();
            CommonGlobalVariables.AdminConn = new SqlConnectionViewModel();
        }

        /// <summary>
        /// Tries DataFolderHuyen, then DataFolderTinh, then DataFolderRoot joined with 00-MacDinh,
        /// and returns the first path that passes File.FileExists, or an empty string if none does.
        /// A null folder skips its step. For example, with DataFolderHuyen D:\Data\H, path Mau and
        /// name a.xlsx, the first candidate is D:\Data\H\Mau\a.xlsx.
        /// </summary>
        public static string GetTemplateFile(string templateFilePath, string templateFileName)
        {
            bool ok = false;
            string result = string.Empty;

            if (CommonGlobalVariables.RecentFolder.DataFolderHuyen != null)
            {
                result = Path.Combine(CommonGlobalVariables.RecentFolder.DataFolderHuyen, templateFilePath, templateFileName);
                if (File.FileExists(result))
                {
                    ok = true;
                }
            }


            if (ok)
                return result;
            else if (CommonGlobalVariables.RecentFolder.DataFolderTinh != null)
            {
                result = Path.Combine(CommonGlobalVariables.RecentFolder.DataFolderTinh, templateFilePath, templateFileName);
                if (File.FileExists(result))
                    return result;
                else
                {
                    // The default folder is tried in this branch as well as the last one, so a
                    // file missing under DataFolderTinh still falls back; Path.Combine throws
                    // ArgumentNullException if DataFolderRoot is null.
                    result = Path.Combine(CommonGlobalVariables.RecentFolder.DataFolderRoot, "00-MacDinh", templateFilePath, templateFileName);
                    if (File.FileExists(result))
                        return result;
                    else
                        return "";
                }
            }
            else
            {
                result = Path.Combine(CommonGlobalVariables.RecentFolder.DataFolderRoot, "00-MacDinh", templateFilePath, templateFileName);
                if (File.FileExists(result))
                    return result;
                else
                    return "";
            }
        }

        /// <summary>
        /// With append4SqlFilter set, the login name becomes a quoted Unicode SQL literal with
        /// single quotes doubled, so O'Ha yields N'O''Ha' and a null name yields N''. Without it,
        /// the raw name is copied.
        /// </summary>
        public static ContextReportViewModel GetCurrentContextViewModel(bool append4SqlFilter)
        {
            if (append4SqlFilter)
                return new ContextReportViewModel()
                {
                    NguoiDangNhap_TenDangNhap = string.Format("N'{0}'", CommonGlobalVariables.CurrentUser.TenDangNhap == null ? null : CommonGlobalVariables.CurrentUser.TenDangNhap.Replace("'", "''"))
                };
            else
                return new ContextReportViewModel()
                {
                    NguoiDangNhap_TenDangNhap = CommonGlobalVariables.CurrentUser.TenDangNhap
                };
        }

        /// <summary>
        /// Overwrites fields on the caller's existing object. Throws NullReferenceException if
        /// TenTinh, TenHuyen or TenXa is null, because each one is passed to ToUpper.
        /// </summary>
        public static void SetContextReportFromEntPrivateConfig(ref ContextReportViewModel result)
        {
            // Read once so that every date field comes from the same instant, even across
            // midnight. The day is zero-padded, so the 5th becomes 05.
            DateTime now = DateTime.Now;
            result.NgayHienTai = now.ToString("dd/MM/yyyy");
            result.NgayHienTai_Nam = now.Year.ToString();
            result.NgayHienTai_Ngay = now.Day.ToString("D2");
            result.NgayHienTai_Thang = now.Month > 2 ? now.Month.ToString() : now.Month.ToString("D2");
            result.NgayHienTai_Ngay_Thang_Nam = string.Format("ngày {0} tháng {1} năm {2}", result.NgayHienTai_Ngay, result.NgayHienTai_Thang, result.NgayHienTai_Nam);

            result.NguoiDangNhap_TenDangNhap = CommonGlobalVariables.CurrentUser.TenDangNhap;
            result.NguoiDangNhap_TenDayDu = CommonGlobalVariables.CurrentUser.HoTenNguoiDung;

            result.TENTINH = CommonGlobalVariables.CurrentAdministrative.TenTinh.ToUpper();
            result.TenTinh = CommonGlobalVariables.CurrentAdministrative.TenTinh;
            result.tenTinh = String.lowercaseFirstLetter(CommonGlobalVariables.CurrentAdministrative.TenTinh);
            result.TenTinh_TrimStart = String.trimStartTinh(CommonGlobalVariables.CurrentAdministrative.TenTinh);

            result.TenHuyen = String.uppercaseFirstLetter(CommonGlobalVariables.CurrentAdministrative.TenHuyen);
            result.TENHUYEN = CommonGlobalVariables.CurrentAdministrative.TenHuyen.ToUpper();
            result.tenHuyen = String.lowercaseFirstLetter(CommonGlobalVariables.CurrentAdministrative.TenHuyen);
            result.TenHuyen_TrimStart = String.trimStartHuyen(CommonGlobalVariables.CurrentAdministrative.TenHuyen);
            result.TENHUYEN_TRIMSTART = result.TenHuyen_TrimStart.ToUpper();

            result.TenXa = CommonGlobalVariables.CurrentAdministrative.TenXa;
            result.TENXA = CommonGlobalVariables.CurrentAdministrative.TenXa.ToUpper();
        }
        #endregion
    }
}
