/*
 * Plain data shapes with no logic, nested so that ThemYKienXuLyCommand holds VanBanBuocXuLy
 * entries and each of those holds FileDinhKemVm entries. FileBuocXuLyVm reuses FileDinhKemVm
 * alongside IdHoSo and IdBuocXuLy. The last two commands both address a record by IdBienDong plus
 * IdChuSuDungThuaDat: one carries a PDF link and file name, the other SoPhieu.
 */
using System;
using System.Collections.Generic;

namespace Norvovan.brisaLor.SignThueXMLApp
{
    public class ThemYKienXuLyCommand
    {
        public String IdHoSo { get; set; }

        public String IdBuoc { get; set; }

        public String YKienXuLy { get; set; }

        /// <summary>
        /// Lists here stay null rather than empty when never assigned, so readers must check before
        /// iterating.
        /// </summary>
        public List<VanBanBuocXuLy> VanBanFiles { get; set; }

        public List<String> DsIdVanBanCanXoa { get; set; }

    }

    public class VanBanBuocXuLy
    {
        public String IdVanBan { get; set; }

        public String TenVanBan { get; set; }

        public List<FileDinhKemVm> FileDinhKemVms { get; set; }
    }

    public class FileDinhKemVm
    {
        public String Id { get; set; }

        /// <summary>
        /// Non-nullable int, so it reads 0 when never assigned.
        /// </summary>
        public int IdLoaiGiayTo { get; set; }

        public String TenFile { get; set; }

        public String Link { get; set; }

        public String TenFileQuyUoc { get; set; }
    }

    public class FileBuocXuLyVm
    {
        public String IdVanBan { get; set; }

        public String TenVanBan { get; set; }

        public String IdHoSo { get; set; }

        public String IdBuocXuLy { get; set; }

        public List<FileDinhKemVm> FileDinhKemVms { get; set; }
    }

    public class CapNhatPhieuChuyenPdfCommand
    {
        public String IdBienDong { get; set; }

        public String IdChuSuDungThuaDat { get; set; }

        public String LinkFilePhieuChuyen { get; set; }

        public String TenFilePhieuChuyen { get; set; }

    }

    public class CapNhatPhatHanhPhieuChuyenCommand
    {
        public String IdBienDong { get; set; }

        public String IdChuSuDungThuaDat { get; set; }

        public string SoPhieu { get; set; }

    }

}
