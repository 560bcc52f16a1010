/*
 * Reads and writes application settings kept in three tables: name-keyed AppConfig rows, the
 * HeThong system row, and per-user CauHinhRieng rows. Reads fetch at most one row, through
 * SelectByFilter with a limit of 1 or through raw SQL with top(1), and copy its columns into view
 * models. Stored passwords are decrypted with Security.Decrypt on read and encrypted with
 * Security.Encrypt on write, so the two sides must stay paired. HeThong writes first select the
 * first COL_ID and then load and update that entity. The multi-map connection settings are stored
 * as JSON in a System-typed AppConfig row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Norvovan.Framework.Data;
using Norvovan.Framework.Utils;
using Norvovan.brisaLor.Interop.Common.ViewModel;
using Norvovan.brisaLor.Interop.Common.ViewModel.Account;
using Norvovan.brisaLor.Interop.Common.ViewModel.Categories;
using Norvovan.brisaLor.Data.Entities;
using Newtonsoft.Json;
using Database = Norvovan.brisaLor.Data.Entities.Context.Database;
using Convert = System.Convert;

namespace Norvovan.brisaLor.Common.Controls
{
    /// <summary>
    /// Holds no per-instance state, only a constant key, and each method builds its own entities
    /// and filters, so calls do not depend on each other or on call order.
    /// </summary>
    public class CauHinhControl
    {
        #region Cấu hình setting hệ thống ( Newtonsoft.Json)

        /// <summary>
        /// ConfigName of the AppConfig row that holds the multi-map connection JSON; the reader and
        /// the writer both use it, so they address the same row.
        /// </summary>
        private const string _keyConfigMultiMapConnection = "SYS.CXN.MultiMap";

        /// <summary>
        /// Passes an empty user, which skips the NguoiDung clause: the first row with this name is
        /// returned, whichever user it belongs to.
        /// </summary>
        public AppConfigViewModel GetByName(string configName)
        {
            return GetByName(configName, string.Empty);
        }

        /// <summary>
        /// Returns null when no row matches. With a limit of 1 and no sort order, several matching
        /// rows (for example one name saved for several users) yield whichever row the database
        /// returns first.
        /// </summary>
        public AppConfigViewModel GetByName(string configName, string nguoiDung)
        {
            var appEntity = new AppConfigEntity();
            SQLFilter sqlFilter = new SQLFilter();
            sqlFilter.Add(new SQLWhereClause(AppConfigFields.ConfigName, configName));
            if (!string.IsNullOrEmpty(nguoiDung))
                sqlFilter.Add(new SQLWhereClause(AppConfigFields.NguoiDung, nguoiDung));

            // Every column read below must be in this list. The direct casts to byte and DateTime
            // need ConfigType and NgayChinhSua to be non-null in the stored row.
            DataTable sqlData = appEntity.SelectByFilter(sqlFilter, "ConfigName,ConfigValue,NguoiDung,ConfigType,NguoiChinhSua,NgayChinhSua", string.Empty, 1);
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                var config = new AppConfigViewModel
                {
                    ConfigName = row["ConfigName"].ToString(),
                    ConfigType = (byte)row["ConfigType"],
                    ConfigValue = row["ConfigValue"].ToString(),
                    NguoiDung = row["NguoiDung"].ToString(),
                    NgayChinhSua = (DateTime)row["NgayChinhSua"],
                    NguoiChinhSua = row["NguoiChinhSua"].ToString()
                };
                return config;
            }

            return null;
        }


        /// <summary>
        /// Saves a setting by deleting rows with the same name (and the same user when one is
        /// given) and then inserting a fresh row, so NewId is always a newly generated Id and never
        /// the old one. Exceptions are caught and their text goes into Message, leaving Status at
        /// its default.
        /// </summary>
        public AddResultViewModel InsUpdateCauHinhControl(AppConfigViewModel input)
        {
            var result = new AddResultViewModel();
            try
            {
                var appEntity = new AppConfigEntity()
                {
                    ConfigName = input.ConfigName,
                    ConfigValue = input.ConfigValue,
                    NguoiDung = input.NguoiDung,
                    ConfigType = input.ConfigType,
                    NguoiChinhSua = input.NguoiChinhSua,
                    NgayChinhSua = input.NgayChinhSua
                };
                // The delete result is not checked, so a first save, where nothing exists to
                // delete and the delete reports failure, still goes on to Insert. The delete runs
                // and closes its own singleton transaction before Insert is called.
                DeleteAppConfigByConfigName(input.ConfigName, input.NguoiDung);
                result.Status = appEntity.Insert();
                result.NewId = appEntity.Id.ToString();
            }
            catch (Exception e)
            {
                result.Message = e.Message;
            }
            return result;
        }




        /// <summary>
        /// Runs the delete inside a named singleton transaction and commits only when
        /// DeleteByFilter reports success. Convert.ToBoolean maps its return value to that flag;
        /// for a numeric count, 0 gives false and any nonzero value, such as 3, gives true. With no
        /// match, the result has Status false and the transaction is rolled back.
        /// </summary>
        public UpdateDeleteResultViewModel DeleteAppConfigByConfigName(string configName, string nguoiDung = null)
        {
            var result = new UpdateDeleteResultViewModel();
            Database.StartSingletonTransaction("Xóa Config Setting");
            try
            {
                AppConfigEntity appEntity = new AppConfigEntity();
                SQLFilter sqlFilter = new SQLFilter(
                    new SQLWhereClause(AppConfigFields.ConfigName, configName)
                    );
                // Without nguoiDung, the filter matches on name only, so rows with that name are
                // deleted for every user.
                if (!string.IsNullOrEmpty(nguoiDung))
                    sqlFilter.Add(new SQLWhereClause(AppConfigFields.NguoiDung, nguoiDung));
                bool success = Convert.ToBoolean(appEntity.DeleteByFilter(sqlFilter));

                if (success)
                {
                    result.Status = true;
                }

                // If DeleteByFilter throws, control jumps to the catch, and neither commit nor
                // rollback is called here.
                if (result.Status)
                {
                    Database.CommitSingletonTransaction();
                }
                else
                {
                    Database.RollbackSingletonTransaction();
                }
            }
            catch (Exception e)
            {
                result.Message = e.Message;
            }
            finally
            {
                // Runs on every path, whether after commit, after rollback or after an exception,
                // so the singleton transaction is always released before returning.
                Database.DisposeSingletonTransaction();
            }

            return result;
        }

        /// <summary>
        /// Returns the Id of the first row with this name and type, or null. For System-type
        /// settings the user is ignored; for any other type NguoiDung must also equal userName.
        /// </summary>
        private long? GetAppConfigIdByName( string name, byte configType, string userName)
        {
            var filter = new SQLFilter(new SQLWhereClause(AppConfigFields.ConfigName, name, SQLOperator.Equal));
            filter.Add(new SQLWhereClause(AppConfigFields.ConfigType, configType, SQLOperator.Equal));
            if (configType == (byte)AppConfigType.System)
            {

            }
            else
            {
                filter.Add(new SQLWhereClause(AppConfigFields.NguoiDung, userName, SQLOperator.Equal));
            }
            var config = new AppConfigEntity();
            DataTable sqlData = config.SelectByFilter(filter, "Id", string.Empty, 1);
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                // The cast to long requires Id to be read back as a 64-bit integer.
                return (long)row["Id"];
            }

            return null;
        }

        /// <summary>
        /// Inserts or updates a setting keyed by name, type and (for non-System types) user. When
        /// no Id is found, it inserts a new row. Otherwise it loads that row and overwrites only
        /// ConfigValue and NguoiChinhSua. Status is Insert's result, or true when Update reports at
        /// least one affected row.
        /// </summary>
        private UpdateDeleteResultViewModel InsUpdateAppConfigByName(string name, byte configType, string userName, string value, string userNameNguoiCapNhat)
        {
            var result = new UpdateDeleteResultViewModel();
            try
            {
                var appConfigId = GetAppConfigIdByName(name, configType, userName);
                if (appConfigId == null)
                {
                    var entity = new AppConfigEntity();
                    entity.ConfigName = name;
                    entity.ConfigType = configType;
                    // System rows are inserted without NguoiDung, which matches
                    // GetAppConfigIdByName ignoring the user for that type, so a later save finds
                    // this row again.
                    if (configType == (byte)AppConfigType.System)
                    {

                    }
                    else
                    {
                        entity.NguoiDung = userName;
                    }
                    entity.ConfigValue = value;
                    entity.NguoiChinhSua = userNameNguoiCapNhat;
                    result.Status = entity.Insert();
                }
                else
                {
                    // Loading by Id keeps the stored name, type and user; only the two properties
                    // set below change.
                    var entity = new AppConfigEntity((long)appConfigId);
                    entity.ConfigValue = value;
                    entity.NguoiChinhSua = userNameNguoiCapNhat;
                    result.Status = entity.Update() > 0;
                }
            }
            catch (Exception e)
            {
                result.Message = e.Message;
            }

            return result;
        }
        #endregion

        #region Cấu hình setting hệ thống ( Cấu hình Fix cứng Table )


        #region GET

        
        /// <summary>
        /// Reads the deployment unit from the first HeThong row. DVHC is joined three times to get
        /// names: the province row has MaHuyen and MaXa of 0, the district row has MaXa of 0, and
        /// the commune row is matched by MaXa. A code of 0 or less fails its join condition, so
        /// that name comes back as DBNull and becomes an empty string; for example, MaTinh 5 with
        /// MaHuyen 0 gives an empty TenHuyen.
        /// </summary>
        public DonViHanhChinhViewModel GetCauHinhHeThongDonViTrienKhai()
        {
            DataTable sqlData = Database.GetDataTable(
            string.Format(@"select top(1) ht.DV_MaTinh,ht.DV_MaHuyen,ht.DV_MaXa,ht.DV_CapTrienKhai, dvhcTinh.Ten as DV_TenTinh,dvhcHuyen.Ten as DV_TenHuyen,dvhcXa.Ten as DV_TenXa from dbo.HeThong as ht 
                            left join dbo.DVHC as dvhcTinh on ht.DV_MaTinh > 0 and ht.DV_MaTinh = dvhcTinh.MaTinh and dvhcTinh.MaHuyen=0 and dvhcTinh.MaXa=0 
                            left join dbo.DVHC as dvhcHuyen on ht.DV_MaHuyen > 0 and ht.DV_MaHuyen = dvhcHuyen.MaHuyen and dvhcHuyen.MaXa=0 
                            left join dbo.DVHC as dvhcXa on ht.DV_MaXa > 0 and ht.DV_MaXa = dvhcXa.MaXa")
            );
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                // The int casts need non-null codes in HeThong. Only the joined names can be null,
                // and ToString turns those into empty strings.
                var administrative = new DonViHanhChinhViewModel
                {
                    MaTinh = (int)row["DV_MaTinh"],
                    MaHuyen = (int)row["DV_MaHuyen"],
                    MaXa = (int)row["DV_MaXa"],
                    TenTinh = row["DV_TenTinh"].ToString(),
                    TenHuyen = row["DV_TenHuyen"].ToString(),
                    TenXa = row["DV_TenXa"].ToString()
                };
                return administrative;
            }

            return null;
        }

        /// <summary>
        /// Reads storage settings from the first HeThong row whose StorageType is set, or returns
        /// null when no row has one.
        /// </summary>
        public StorageConnectionViewModel GetCauHinhHeThongFileLuuTru()
        {
            var heThongEntity = new HeThongEntity();
            SQLFilter sqlFilter = new SQLFilter(new SQLWhereClause(HeThongFields.StorageType, null, SQLOperator.IsNotNull));

            DataTable sqlData = heThongEntity.SelectByFilter(sqlFilter, "StoragePass,StorageServer,StorageType,StorageUser,StoragePort", string.Empty, 1);
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                var viewModel = new StorageConnectionViewModel
                {
                    Password = row["StoragePass"].ToString(),
                    Server = row["StorageServer"].ToString(),
                    Username = row["StorageUser"].ToString(),
                    StorageType = (byte)row["StorageType"],
                };
                // The stored value is ciphertext written by UpdateCauHinhHeThongFileLuuTru through
                // Security.Encrypt.
                viewModel.Password = Security.Decrypt(viewModel.Password);
                // A missing port becomes 0, because a direct cast of DBNull to int would throw.
                if (row["StoragePort"] != DBNull.Value)
                    viewModel.Port = (int)row["StoragePort"];
                else
                    viewModel.Port = 0;

                return viewModel;
            }
            return null;
        }

        /// <summary>
        /// Returns UseWorkflow from the first row where it is set, and true when no row has a
        /// value. Convert.ToBoolean on a string accepts only "True" or "False" (case-insensitive),
        /// which is what a boolean column prints; any other text throws FormatException.
        /// </summary>
        public bool GetCauHinhHeThongIsUsingOneGate()
        {
            var heThongEntity = new HeThongEntity();
            SQLFilter sqlFilter = new SQLFilter(new SQLWhereClause(HeThongFields.UseWorkflow, null, SQLOperator.IsNotNull));

            DataTable sqlData = heThongEntity.SelectByFilter(sqlFilter, "UseWorkflow", string.Empty, 1);
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                bool check = Convert.ToBoolean(row["UseWorkflow"].ToString());
                return check;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as the UseWorkflow read, for UseWorkflow_UseESB, also defaulting to true
        /// when no row is found.
        /// </summary>
        public bool GetCauHinhHeThongIsUsingESB()
        {
            var heThongEntity = new HeThongEntity();
            SQLFilter sqlFilter = new SQLFilter(new SQLWhereClause(HeThongFields.UseWorkflow_UseESB, null, SQLOperator.IsNotNull));

            DataTable sqlData = heThongEntity.SelectByFilter(sqlFilter, "UseWorkflow_UseESB", string.Empty, 1);
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                bool check = Convert.ToBoolean(row["UseWorkflow_UseESB"].ToString());
                return check;
            }
            return true;
        }

        /// <summary>
        /// Reads the map connection from the first HeThong row whose SDE_ConnectionType is set.
        /// true maps to ESRIDatabase and false to GeodatabaseFile. For the file type, Database is
        /// replaced by the untrimmed SDE_MDBFile value, so SDE_DB is ignored.
        /// </summary>
        public MapDatabaseConnectionViewModel GetCauHinhHeThongKetNoiCSDLBanDo()
        {
            var heThongEntity = new HeThongEntity();
            SQLFilter sqlFilter = new SQLFilter(new SQLWhereClause(HeThongFields.SDE_ConnectionType, null, SQLOperator.IsNotNull));

            DataTable sqlData = heThongEntity.SelectByFilter(sqlFilter, "SDE_IP,SDE_Port,SDE_DB,SDE_Account,SDE_Password,SDE_Folder,SDE_ConnectionType,SDE_MDBFile,SDE_LoadMXD,SDE_MXDFile", string.Empty, 1);
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                var viewModel = new MapDatabaseConnectionViewModel
                {
                    Server = row["SDE_IP"].ToString().Trim(),
                    Database = row["SDE_DB"].ToString().Trim(),
                    Username = row["SDE_Account"].ToString().Trim(),
                    Password = row["SDE_Password"].ToString().Trim()
                };
                viewModel.Password = Security.Decrypt(viewModel.Password);
                // The filter already requires SDE_ConnectionType to be non-null, so this guard is
                // always passed for rows returned here.
                if (row["SDE_ConnectionType"] != DBNull.Value)
                {
                    viewModel.MapDatabaseType = (bool)row["SDE_ConnectionType"] ? (byte)MapDatabaseType.ESRIDatabase : (byte)MapDatabaseType.GeodatabaseFile;
                }
                if (viewModel.MapDatabaseType == (byte)MapDatabaseType.GeodatabaseFile)
                {
                    viewModel.Database = row["SDE_MDBFile"].ToString();
                }
                return viewModel;
            }

            return null;
        }

        /// <summary>
        /// Reads the multi-map connections by deserializing the JSON in the System AppConfig row
        /// named by the shared key, or returns null when that row is absent.
        /// </summary>
        public MultiMapDatabaseConnectionViewModel GetCauHinhHeThongKetNoiCSDLBanDos()
        {
            var appConfigEntity = new AppConfigEntity();
            var sqlFilter = new SQLFilter(new SQLWhereClause(AppConfigFields.ConfigName, _keyConfigMultiMapConnection, SQLOperator.Equal));
            sqlFilter.Add(new SQLWhereClause(AppConfigFields.ConfigType, (byte)AppConfigType.System, SQLOperator.Equal));

            var sqlData = appConfigEntity.SelectByFilter(sqlFilter, "Id,ConfigName,ConfigValue,ConfigType,NguoiDung", string.Empty, 1);
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];

                return JsonConvert.DeserializeObject<MultiMapDatabaseConnectionViewModel>(row["ConfigValue"].ToString());
            }

            return null;
        }

        /// <summary>
        /// Uses defaults of '/' for dates, '.' for decimals and 2 digits when DoChinhXac is null,
        /// and keeps only the first character of each stored separator. For example,
        /// DecimalSeparator ",", DateSeparator "-" and a null DoChinhXac give ',', '-' and 2.
        /// </summary>
        public RegionalFormatDataViewModel GetCauHinhHeThongRegionalFormatData()
        {
            DataTable sqlData = Database.GetDataTable("select top(1) DecimalSeparator,DateSeparator,DoChinhXac from dbo.HeThong where DecimalSeparator is not null");
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                var regionalFormatDataViewModel = new RegionalFormatDataViewModel
                {
                    DateSeparator = '/',
                    DecimalSymbol = '.',
                    NumberOfDigitAfterDecimal = row["DoChinhXac"] != DBNull.Value ? (byte)row["DoChinhXac"] : (byte)2
                };
                // The query already excludes a null DecimalSeparator, so only an empty string
                // falls back to '.'.
                string decimalSeparator = row["DecimalSeparator"].ToString();
                if (!string.IsNullOrEmpty(decimalSeparator))
                {
                    regionalFormatDataViewModel.DecimalSymbol = decimalSeparator.ToCharArray()[0];
                }
                string dateSeparator = row["DateSeparator"].ToString();
                if (!string.IsNullOrEmpty(dateSeparator))
                {
                    regionalFormatDataViewModel.DateSeparator = dateSeparator.ToCharArray()[0];
                }
                return regionalFormatDataViewModel;
            }
            return null;
        }

        #endregion

        #region UPDATE

        /// <summary>
        /// A null filter selects the first HeThong row without any condition. Only that row is
        /// updated. If the table is empty, nothing is inserted and Status stays false.
        /// </summary>
        public UpdateDeleteResultViewModel UpdateCauHinhHeThongDonViTrienKhai(DonViHanhChinhViewModel currentAdministrative)
        {
            var result = new UpdateDeleteResultViewModel();
            var heThongEntity = new HeThongEntity();

            DataTable sqlData = heThongEntity.SelectByFilter((SQLFilter)null, "COL_ID", string.Empty, 1);
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                int id = (int)row["COL_ID"];
                heThongEntity = new HeThongEntity(id);
                heThongEntity.DV_MaHuyen = currentAdministrative.MaHuyen;
                heThongEntity.DV_MaTinh = currentAdministrative.MaTinh;
                heThongEntity.DV_MaXa = currentAdministrative.MaXa;

                result.Status = heThongEntity.Update() > 0;
            }

            return result;
        }

        /// <summary>
        /// Writes both flags in one update. Any exception is caught, its text stored in Message,
        /// and Status forced to false.
        /// </summary>
        public UpdateDeleteResultViewModel UpdateCauHinhHeThongIsUsingService(bool checkDVC, bool checkESB)
        {
            var result = new UpdateDeleteResultViewModel();
            try
            {
                var heThongEntity = new HeThongEntity();

                DataTable sqlData = heThongEntity.SelectByFilter((SQLFilter)null, "COL_ID", string.Empty, 1);
                if (sqlData != null && sqlData.Rows.Count > 0)
                {
                    DataRow row = sqlData.Rows[0];
                    int id = (int)row["COL_ID"];
                    heThongEntity = new HeThongEntity(id);
                    heThongEntity.UseWorkflow = checkDVC;
                    heThongEntity.UseWorkflow_UseESB = checkESB;

                    result.Status = heThongEntity.Update() > 0;
                }
            }
            catch (Exception e)
            {
                result.Message = e.Message;
                result.Status = false;
            }

            return result;
        }

        /// <summary>
        /// Encrypts the password before storing it so GetCauHinhHeThongFileLuuTru can decrypt it.
        /// Exceptions are not caught here. A port of 0 is stored as 0, not as null.
        /// </summary>
        public UpdateDeleteResultViewModel UpdateCauHinhHeThongFileLuuTru(StorageConnectionViewModel input)
        {
            var result = new UpdateDeleteResultViewModel();
            var heThongEntity = new HeThongEntity();

            DataTable sqlData = heThongEntity.SelectByFilter((SQLFilter)null, "COL_ID", string.Empty, 1);
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                int id = (int)row["COL_ID"];
                heThongEntity = new HeThongEntity(id);
                heThongEntity.StorageType = input.StorageType;
                heThongEntity.StorageServer = input.Server;
                heThongEntity.StorageUser = input.Username;
                heThongEntity.StoragePort = input.Port;
                heThongEntity.StoragePass = Security.Encrypt(input.Password);

                result.Status = heThongEntity.Update() > 0;
            }

            return result;
        }
        /// <summary>
        /// Writes only the fields for the chosen type; the other type's fields keep their earlier
        /// values. SDE_ConnectionType is set to false for a file and true otherwise, matching how
        /// the reader maps it.
        /// </summary>
        public UpdateDeleteResultViewModel UpdateCauHinhHeThongKetNoiCSDLBanDo(MapDatabaseConnectionViewModel input)
        {
            var result = new UpdateDeleteResultViewModel();
            var heThongEntity = new HeThongEntity();
            DataTable sqlData = heThongEntity.SelectByFilter((SQLFilter)null, "COL_ID", string.Empty, 1);
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                int id = (int)row["COL_ID"];
                heThongEntity = new HeThongEntity(id);
                if (input.MapDatabaseType == (byte)MapDatabaseType.GeodatabaseFile)
                {
                    heThongEntity.SDE_ConnectionType = false;
                    heThongEntity.SDE_MDBFile = input.Database;
                }
                else
                {
                    heThongEntity.SDE_ConnectionType = true;
                    heThongEntity.SDE_IP = input.Server;
                    heThongEntity.SDE_DB = input.Database;
                    heThongEntity.SDE_Account = input.Username;
                    heThongEntity.SDE_Password = Security.Encrypt(input.Password);
                }
                result.Status = heThongEntity.Update() > 0;
            }

            return result;
        }

        /// <summary>
        /// Each separator char is stored as a one-character string, and
        /// GetCauHinhHeThongRegionalFormatData reads back its first character.
        /// </summary>
        public UpdateDeleteResultViewModel UpdateCauHinhHeThongRegionalFormatData(RegionalFormatDataViewModel input)
        {
            var result = new UpdateDeleteResultViewModel();
            var heThongEntity = new HeThongEntity();

            DataTable sqlData = heThongEntity.SelectByFilter((SQLFilter)null, "COL_ID", string.Empty, 1);
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                int id = (int)row["COL_ID"];
                heThongEntity = new HeThongEntity(id);
                heThongEntity.DecimalSeparator = input.DecimalSymbol.ToString();
                heThongEntity.DateSeparator = input.DateSeparator.ToString();
                heThongEntity.DoChinhXac = input.NumberOfDigitAfterDecimal;

                result.Status = heThongEntity.Update() > 0;
            }
            return result;
        }

        /// <summary>
        /// Serializes the whole view model to JSON and saves it as a System AppConfig row with an
        /// empty user. currentUser must be non-null because TenDangNhap is read directly.
        /// </summary>
        public UpdateDeleteResultViewModel UpdateCauHinhHeThongKetNoiCSDLBanDos(MultiMapDatabaseConnectionViewModel input, ProfileNguoiDungViewModel currentUser)
        {
            return InsUpdateAppConfigByName(_keyConfigMultiMapConnection, (byte)AppConfigType.System, string.Empty, JsonConvert.SerializeObject(input), currentUser.TenDangNhap);
        }

        #endregion

        #endregion

        #region Cấu hình setting hệ thống ( Cấu hình Riêng Theo user - CauHinhRieng )

        #region GET

        /// <summary>
        /// Per-user version of the deployment-unit read, taken from CauHinhRieng where UserId
        /// equals the user's login. Returns null for a null user or when no row matches; the name
        /// joins behave as in the HeThong version.
        /// </summary>
        public DonViHanhChinhViewModel GetCauHinhRiengDonViTrienKhai(ProfileNguoiDungViewModel currentUser)
        {
            if (currentUser == null)
                return null;
            // Single quotes are doubled so the login stays inside the SQL string literal (a'b
            // becomes a''b), and a null TenDangNhap becomes an empty string.
            DataTable sqlData = Database.GetDataTable(
            string.Format(@"select top(1) ht.DV_MaTinh,ht.DV_MaHuyen,ht.DV_MaXa, dvhcTinh.Ten as DV_TenTinh,dvhcHuyen.Ten as DV_TenHuyen,dvhcXa.Ten as DV_TenXa from dbo.CauHinhRieng as ht 
                            left join dbo.DVHC as dvhcTinh on ht.DV_MaTinh > 0 and ht.DV_MaTinh = dvhcTinh.MaTinh and dvhcTinh.MaHuyen=0 and dvhcTinh.MaXa=0 
                            left join dbo.DVHC as dvhcHuyen on ht.DV_MaHuyen > 0 and ht.DV_MaHuyen = dvhcHuyen.MaHuyen and dvhcHuyen.MaXa=0 
                            left join dbo.DVHC as dvhcXa on ht.DV_MaXa > 0 and ht.DV_MaXa = dvhcXa.MaXa where ht.UserId= '{0}'", (currentUser.TenDangNhap ?? string.Empty).Replace("'", "''"))
            );
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                var administrative = new DonViHanhChinhViewModel
                {
                    MaTinh = (int)row["DV_MaTinh"],
                    MaHuyen = (int)row["DV_MaHuyen"],
                    MaXa = (int)row["DV_MaXa"],
                    TenTinh = row["DV_TenTinh"].ToString(),
                    TenHuyen = row["DV_TenHuyen"].ToString(),
                    TenXa = row["DV_TenXa"].ToString()
                };
                return administrative;
            }

            return null;
        }

        /// <summary>
        /// Per-user map connection read from CauHinhRieng, with the same type mapping, decryption
        /// and file-path substitution as the HeThong version.
        /// </summary>
        public MapDatabaseConnectionViewModel GetCauHinhRiengKetNoiCSDLBanDo(ProfileNguoiDungViewModel currentUser)
        {
            if (currentUser == null)
                return null;

            DataTable sqlData = Database.GetDataTable(
                string.Format(@"select top(1) SDE_IP,SDE_Port,SDE_DB,SDE_Account,SDE_Password,SDE_Folder,SDE_ConnectionType,SDE_MDBFile,SDE_LoadMXD,SDE_MXDFile from dbo.CauHinhRieng where UserId= '{0}'", (currentUser.TenDangNhap ?? string.Empty).Replace("'", "''"))
            );
            if (sqlData != null && sqlData.Rows.Count > 0)
            {
                DataRow row = sqlData.Rows[0];
                var viewModel = new MapDatabaseConnectionViewModel
                {
                    Server = row["SDE_IP"].ToString().Trim(),
                    Database = row["SDE_DB"].ToString().Trim(),
                    Username = row["SDE_Account"].ToString().Trim(),
                    Password = row["SDE_Password"].ToString().Trim()
                };
                viewModel.Password = Security.Decrypt(viewModel.Password);
                if (row["SDE_ConnectionType"] != DBNull.Value)
                {
                    viewModel.MapDatabaseType = (bool)row["SDE_ConnectionType"] ? (byte)MapDatabaseType.ESRIDatabase : (byte)MapDatabaseType.GeodatabaseFile;
                }
                if (viewModel.MapDatabaseType == (byte)MapDatabaseType.GeodatabaseFile)
                {
                    viewModel.Database = row["SDE_MDBFile"].ToString();
                }
                return viewModel;
            }

            return null;
        }

        #endregion

        #region UPDATE
        /// <summary>
        /// Updates the CauHinhRieng row for this user and never creates one, so a user without a
        /// row gets Status false. A null user returns the default result without touching the
        /// database.
        /// </summary>
        public UpdateDeleteResultViewModel UpdateCauHinhRiengKetNoiCSDLBanDo(MapDatabaseConnectionViewModel input, ProfileNguoiDungViewModel currentUser)
        {
            var result = new UpdateDeleteResultViewModel();

            if (currentUser == null)
                return result;

            Dictionary<string, object> listOfFields = new Dictionary<string, object>();
            SQLFilter sqlFilter = new SQLFilter();
            sqlFilter.Add(new SQLWhereClause("UserId", currentUser.TenDangNhap));
            if (input.MapDatabaseType == (byte)MapDatabaseType.GeodatabaseFile)
            {
                listOfFields.Add("SDE_ConnectionType", false);
                listOfFields.Add("SDE_MDBFile", input.Database);
            }
            else
            {
                listOfFields.Add("SDE_ConnectionType", true);
                listOfFields.Add("SDE_IP", input.Server);
                listOfFields.Add("SDE_DB", input.Database);
                listOfFields.Add("SDE_Account", input.Username);
                listOfFields.Add("SDE_Password", Security.Encrypt(input.Password));
            }

            // Database.Update returns the affected row count. Every row with this UserId is
            // updated, and Status is true when the count is above 0.
            result.Status = Database.Update("CauHinhRieng", listOfFields, sqlFilter) > 0;

            return result;
        }

                /// <summary>
                /// Stores only the three unit codes; the names are not saved, because the reader
                /// looks them up from DVHC each time. Same null-user and missing-row behavior as
                /// UpdateCauHinhRiengKetNoiCSDLBanDo.
                /// </summary>
                public UpdateDeleteResultViewModel UpdateCauHinhRiengDonViTrienKhai(DonViHanhChinhViewModel input,ProfileNguoiDungViewModel currentUser)
        {
            var result = new UpdateDeleteResultViewModel();

            if (currentUser == null)
                return result;

            Dictionary<string, object> listOfFields = new Dictionary<string, object>();
            SQLFilter sqlFilter = new SQLFilter();
            sqlFilter.Add(new SQLWhereClause("UserId", currentUser.TenDangNhap));
            listOfFields.Add("DV_MaHuyen", input.MaHuyen);
            listOfFields.Add("DV_MaTinh", input.MaTinh);
            listOfFields.Add("DV_MaXa", input.MaXa);

            result.Status = Database.Update("CauHinhRieng", listOfFields, sqlFilter) > 0;

            return result;
        }

        #endregion

        #endregion
    }
}
