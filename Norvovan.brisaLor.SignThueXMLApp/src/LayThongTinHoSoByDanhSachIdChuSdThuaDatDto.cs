/*
 * Holds two plain data shapes. LayThongTinHoSoByDanhSachIdChuSdThuaDatQuery carries
 * DsIdChuSuDungThuaDat and DsIdBienDong each as one string, and each returned record fills a Dto.
 */
using System;

namespace Norvovan.brisaLor.SignThueXMLApp
{
    public class LayThongTinHoSoByDanhSachIdChuSdThuaDatDto
    {
        public String MaHoSo { get; set; }

        public String SoBienNhan { get; set; }

        public String SoPhieu { get; set; }

        public String IdBienDong { get; set; }


        public String IdChuSuDungThuaDat { get; set; }

        /// <summary>
        /// Non-nullable int, so it reads 0 whenever it is never assigned.
        /// </summary>
        public int NguonDangKy { get; set; }
    }
    public class LayThongTinHoSoByDanhSachIdChuSdThuaDatQuery
    {
        public String DsIdChuSuDungThuaDat { get; set; }

        public String DsIdBienDong { get; set; }
    }
}
