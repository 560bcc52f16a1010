namespace Norvovan.brisaLor.SignThueXMLApp
{
    /// <summary>
    /// General information of a transfer slip as Cadas gives it, with the slip XML to sign.
    /// </summary>
    public class OutputThongTinChungPhieuChuyen
    {
        public string MaHoSo { get; set; }
        public string SoPhieu { get; set; }
        public string TenChuSuDung { get; set; }
        public string DiaChi { get; set; }
        public string NoiDungPhieuChuyen { get; set; }
    }
}
