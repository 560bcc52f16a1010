namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    /// <summary>
    /// A numbered value string: numbers run from TuSo to DenSo, SoHienTai is the last one given,
    /// written DoDaiChuoiSo digits long between TienTo and HauTo.
    /// </summary>
    public class ChuoiGiaTriViewModel
    {
        public string Ma { get; set; }
        public string Ten { get; set; }
        public string MoTa { get; set; }
        public int TuSo { get; set; }
        public int DenSo { get; set; }
        public int SoHienTai { get; set; }
        public int DoDaiChuoiSo { get; set; }
        public string TienTo { get; set; }
        public string HauTo { get; set; }
    }
}
