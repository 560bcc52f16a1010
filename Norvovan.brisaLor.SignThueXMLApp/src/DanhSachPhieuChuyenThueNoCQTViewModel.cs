/*
 * Plain data shapes with no behavior of their own: an LPM API result envelope that carries an
 * error flag, message, code, error text and an OutputLpmData payload, plus one holder for a signer
 * name with signature bytes and one for a signed file's name, URL and local path.
 */
using System;
using Norvovan.brisaLor.Controls.Tax;
using Norvovan.brisaLor.SignThueXMLApp.Controls;
using System.Net.Http;

namespace Norvovan.brisaLor.SignThueXMLApp
{
    public class OutputLpmApi
    {
        public bool IsError { get; set; }
        public string Message { get; set; }
        public OutputLpmData Data { get; set; }
        public int Code { get; set; }
        public string Errors { get; set; }
    }

    public class OutputLpmData
    {
        public string noiDungPhieuChuyen { get; set; }
        public string noiDungPhieuChuyenThuCongCanKySo { get; set; }
        public string tenTinh { get; set; }
        public string tenHuyen { get; set; }
        public string tenXa { get; set; }
        public string DuongDanFile { get; set; }
        public string PhieuChuyenThueTemplate { get; set; }
        public string MaTinh { get; set; }
    }

    public class OutputSignModel
    {
        public string NguoiKy { get; set; }
        public Byte[] ChuKySo { get; set; }
    }

    public class FileSigned
    {
        public string NameFile { get; set; }
        public string Url { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null, so the path is never null until something
        /// assigns null.
        /// </summary>
        public string PathLocal { get; set; } = "";
    }
}
