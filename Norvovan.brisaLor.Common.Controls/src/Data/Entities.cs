/*
 * Maps six tables to EntityBase subclasses. Each names its table and key column and exposes
 * columns as properties that read and write EntityBase's per-column dictionary. The static Fields
 * classes hold table and column names as constants. A typical path sets the key, often through a
 * constructor, calls SelectOne to load the row, assigns the changed properties and calls Update,
 * which writes only the assigned columns.
 */
using System;

namespace Norvovan.brisaLor.Data.Entities
{
    /// <summary>
    /// TableName matches the entity's own TableName; the other constants are column names usable as
    /// SQLWhereClause.FieldName.
    /// </summary>
    public static class PhongBanFields
    {
        public const string TableName = "PhongBan";
        public const string Ma = "Ma";
        public const string Ten = "Ten";
        public const string KhoaCha = "KhoaCha";
    }

    /// <summary>A row of dbo.PhongBan, keyed by Ma.</summary>
    public class PhongBanEntity : EntityBase
    {
        /// <summary>
        /// Both names go straight into SQL text, so they must match the database exactly; KeyColumn
        /// drives SelectOne, Update and Delete.
        /// </summary>
        protected override string TableName => "PhongBan";
        protected override string KeyColumn => "Ma";

        public PhongBanEntity()
        {
        }

        /// <summary>
        /// Setting a property both stores the value and marks the column as assigned, so Insert and
        /// Update include it. Values that SelectOne loads are stored but not marked.
        /// </summary>
        public string Ma { get { return Get<string>("Ma"); } set { Set("Ma", value); } }

        public string Ten { get { return Get<string>("Ten"); } set { Set("Ten", value); } }

        public string MoTa { get { return Get<string>("MoTa"); } set { Set("MoTa", value); } }

        public string KhoaCha { get { return Get<string>("KhoaCha"); } set { Set("KhoaCha", value); } }

        /// <summary>
        /// Get converts the stored value to byte with Convert.ChangeType. An unloaded or NULL
        /// column reads as 0, and a value outside 0 to 255 throws OverflowException.
        /// </summary>
        public byte ThuTuSapXep { get { return Get<byte>("ThuTuSapXep"); } set { Set("ThuTuSapXep", value); } }

        public bool TrangThai { get { return Get<bool>("TrangThai"); } set { Set("TrangThai", value); } }

        /// <summary>
        /// An unloaded or NULL value reads as DateTime.MinValue, not null, because the property
        /// type is not nullable.
        /// </summary>
        public DateTime NgayChinhSua { get { return Get<DateTime>("NgayChinhSua"); } set { Set("NgayChinhSua", value); } }

        public string NguoiChinhSua { get { return Get<string>("NguoiChinhSua"); } set { Set("NguoiChinhSua", value); } }
    }

    public static class NguoiDungFields
    {
        public const string TableName = "NguoiDung";
        public const string TenDangNhap = "TenDangNhap";
        public const string TenDayDu = "TenDayDu";
        public const string MaPhongBan = "MaPhongBan";
        public const string MaChucVu = "MaChucVu";
    }

    /// <summary>A row of dbo.NguoiDung, keyed by TenDangNhap.</summary>
    public class NguoiDungEntity : EntityBase
    {
        protected override string TableName => "NguoiDung";
        protected override string KeyColumn => "TenDangNhap";

        public NguoiDungEntity()
        {
        }

        /// <summary>
        /// Setting the key here marks it as assigned. Update still leaves it out because it is the
        /// key, while Insert writes it because NguoiDung has no identity column.
        /// </summary>
        public NguoiDungEntity(string tenDangNhap)
        {
            Set("TenDangNhap", tenDangNhap);
        }

        public string TenDangNhap { get { return Get<string>("TenDangNhap"); } set { Set("TenDangNhap", value); } }

        public string TenDayDu { get { return Get<string>("TenDayDu"); } set { Set("TenDayDu", value); } }

        public string Email { get { return Get<string>("Email"); } set { Set("Email", value); } }

        public string MaPhongBan { get { return Get<string>("MaPhongBan"); } set { Set("MaPhongBan", value); } }

        public string MaChucVu { get { return Get<string>("MaChucVu"); } set { Set("MaChucVu", value); } }

        public string MatKhau { get { return Get<string>("MatKhau"); } set { Set("MatKhau", value); } }
    }

    public static class AppConfigFields
    {
        public const string TableName = "AppConfig";
        public const string ConfigName = "ConfigName";
        /// <summary>
        /// A column of AppConfig, not the NguoiDung table.
        /// </summary>
        public const string NguoiDung = "NguoiDung";
        public const string ConfigType = "ConfigType";
    }

    /// <summary>A row of dbo.AppConfig, keyed by Id.</summary>
    public class AppConfigEntity : EntityBase
    {
        protected override string TableName => "AppConfig";
        protected override string KeyColumn => "Id";
        /// <summary>
        /// Declaring Id as the identity makes Insert leave it out of the column list even when
        /// assigned, then store SCOPE_IDENTITY() back into Id.
        /// </summary>
        protected override string IdentityColumn => "Id";

        public AppConfigEntity()
        {
        }

        /// <summary>
        /// For loading, updating or deleting an existing row; Insert ignores the id set here.
        /// </summary>
        public AppConfigEntity(long id)
        {
            Set("Id", id);
        }

        /// <summary>
        /// After Insert, SCOPE_IDENTITY() arrives as a decimal, and Get converts it to long through
        /// Convert.ChangeType; for example, 42m reads back as 42L.
        /// </summary>
        public long Id { get { return Get<long>("Id"); } set { Set("Id", value); } }

        public string ConfigName { get { return Get<string>("ConfigName"); } set { Set("ConfigName", value); } }

        public string ConfigValue { get { return Get<string>("ConfigValue"); } set { Set("ConfigValue", value); } }

        public string NguoiDung { get { return Get<string>("NguoiDung"); } set { Set("NguoiDung", value); } }

        public byte ConfigType { get { return Get<byte>("ConfigType"); } set { Set("ConfigType", value); } }

        public string NguoiChinhSua { get { return Get<string>("NguoiChinhSua"); } set { Set("NguoiChinhSua", value); } }

        public DateTime NgayChinhSua { get { return Get<DateTime>("NgayChinhSua"); } set { Set("NgayChinhSua", value); } }
    }

    public static class HeThongFields
    {
        public const string TableName = "HeThong";
        public const string StorageType = "StorageType";
        public const string UseWorkflow = "UseWorkflow";
        public const string UseWorkflow_UseESB = "UseWorkflow_UseESB";
        public const string SDE_ConnectionType = "SDE_ConnectionType";
    }

    /// <summary>A row of dbo.HeThong, keyed by COL_ID.</summary>
    public class HeThongEntity : EntityBase
    {
        protected override string TableName => "HeThong";
        /// <summary>
        /// COL_ID is not declared as an identity, so Insert writes whatever COL_ID was assigned.
        /// </summary>
        protected override string KeyColumn => "COL_ID";

        public HeThongEntity()
        {
        }

        public HeThongEntity(int id)
        {
            Set("COL_ID", id);
        }

        /// <summary>
        /// Example: new HeThongEntity(1) followed by SelectOne loads every column of the row where
        /// COL_ID = 1, and TOP(1) caps the read at one row.
        /// </summary>
        public int COL_ID { get { return Get<int>("COL_ID"); } set { Set("COL_ID", value); } }

        public int DV_MaTinh { get { return Get<int>("DV_MaTinh"); } set { Set("DV_MaTinh", value); } }

        public int DV_MaHuyen { get { return Get<int>("DV_MaHuyen"); } set { Set("DV_MaHuyen", value); } }

        public int DV_MaXa { get { return Get<int>("DV_MaXa"); } set { Set("DV_MaXa", value); } }

        /// <summary>
        /// A bool column reads false when unloaded or NULL.
        /// </summary>
        public bool UseWorkflow { get { return Get<bool>("UseWorkflow"); } set { Set("UseWorkflow", value); } }

        public bool UseWorkflow_UseESB { get { return Get<bool>("UseWorkflow_UseESB"); } set { Set("UseWorkflow_UseESB", value); } }

        public byte StorageType { get { return Get<byte>("StorageType"); } set { Set("StorageType", value); } }

        public string StorageServer { get { return Get<string>("StorageServer"); } set { Set("StorageServer", value); } }

        public string StorageUser { get { return Get<string>("StorageUser"); } set { Set("StorageUser", value); } }

        public int StoragePort { get { return Get<int>("StoragePort"); } set { Set("StoragePort", value); } }

        public string StoragePass { get { return Get<string>("StoragePass"); } set { Set("StoragePass", value); } }

        public bool SDE_ConnectionType { get { return Get<bool>("SDE_ConnectionType"); } set { Set("SDE_ConnectionType", value); } }

        public string SDE_IP { get { return Get<string>("SDE_IP"); } set { Set("SDE_IP", value); } }

        public string SDE_DB { get { return Get<string>("SDE_DB"); } set { Set("SDE_DB", value); } }

        public string SDE_Account { get { return Get<string>("SDE_Account"); } set { Set("SDE_Account", value); } }

        public string SDE_Password { get { return Get<string>("SDE_Password"); } set { Set("SDE_Password", value); } }

        public string SDE_MDBFile { get { return Get<string>("SDE_MDBFile"); } set { Set("SDE_MDBFile", value); } }

        public string DecimalSeparator { get { return Get<string>("DecimalSeparator"); } set { Set("DecimalSeparator", value); } }

        public string DateSeparator { get { return Get<string>("DateSeparator"); } set { Set("DateSeparator", value); } }

        public byte DoChinhXac { get { return Get<byte>("DoChinhXac"); } set { Set("DoChinhXac", value); } }
    }

    public static class DVHCFields
    {
        public const string TableName = "DVHC";
        public const string MaTinh = "MaTinh";
        public const string MaHuyen = "MaHuyen";
        public const string MaXa = "MaXa";
    }

    /// <summary>A row of dbo.DVHC, keyed by MaDVHC.</summary>
    public class DVHCEntity : EntityBase
    {
        /// <summary>
        /// With no column properties, the key cannot be set from outside. SelectByFilter and
        /// DeleteByFilter need no key, and DVHCFields supplies column names for their clauses.
        /// </summary>
        protected override string TableName => "DVHC";
        protected override string KeyColumn => "MaDVHC";

        public DVHCEntity()
        {
        }
    }

    public static class ChuoiGiaTriFields
    {
        /// <summary>
        /// Only the table name is defined; ChuoiGiaTri's column names appear solely as property
        /// names.
        /// </summary>
        public const string TableName = "ChuoiGiaTri";
    }

    /// <summary>A row of dbo.ChuoiGiaTri, keyed by Ma.</summary>
    public class ChuoiGiaTriEntity : EntityBase
    {
        protected override string TableName => "ChuoiGiaTri";
        protected override string KeyColumn => "Ma";

        public ChuoiGiaTriEntity()
        {
        }

        public string Ma { get { return Get<string>("Ma"); } set { Set("Ma", value); } }

        public string Ten { get { return Get<string>("Ten"); } set { Set("Ten", value); } }

        public string MoTa { get { return Get<string>("MoTa"); } set { Set("MoTa", value); } }

        /// <summary>
        /// The four int columns read 0 when unloaded or NULL, which a caller cannot tell apart from
        /// a stored 0.
        /// </summary>
        public int TuSo { get { return Get<int>("TuSo"); } set { Set("TuSo", value); } }

        public int DenSo { get { return Get<int>("DenSo"); } set { Set("DenSo", value); } }

        public int SoHienTai { get { return Get<int>("SoHienTai"); } set { Set("SoHienTai", value); } }

        public int DoDaiChuoiSo { get { return Get<int>("DoDaiChuoiSo"); } set { Set("DoDaiChuoiSo", value); } }

        public string TienTo { get { return Get<string>("TienTo"); } set { Set("TienTo", value); } }

        public string HauTo { get { return Get<string>("HauTo"); } set { Set("HauTo", value); } }
    }
}
