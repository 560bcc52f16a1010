/*
 * Defines three small code-and-name records and a class that builds one comma-separated display
 * name from three name fields. TenDonViHanhChinh caches its text. Each name setter clears a flag,
 * and the next read rebuilds the text, choosing how many parts to join by which code is positive.
 */
using System;
using StringUtils = Norvovan.Framework.Utils.String;

namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class TinhViewModel
    {
        public int MaTinh { get; set; }
        public string TenTinh { get; set; }
    }

    public class HuyenViewModel
    {
        public int MaHuyen { get; set; }
        public int MaTinh { get; set; }
        public string TenHuyen { get; set; }
    }

    public class XaViewModel
    {
        public int MaXa { get; set; }
        public int MaHuyen { get; set; }
        public string TenXa { get; set; }
    }

    public class DonViHanhChinhViewModel
    {
        /// <summary>
        /// This flag is cleared by each name setter and set after a rebuild. The codes are plain
        /// auto-properties, so changing only MaXa, MaHuyen or MaTinh after a read leaves the cached
        /// text stale.
        /// </summary>
        private bool _isTenDonViHanhChinhUpdated = false;
        private string _tenXa;
        private string _tenHuyen;
        private string _tenTinh;
        private string _tenDonViHanhChinh;

        public int MaXa { get; set; }
        public string TenXa
        {
            get
            {
                return _tenXa;
            }
            set
            {
                _isTenDonViHanhChinhUpdated = false;
                _tenXa = value;
            }
        }

        public int MaHuyen { get; set; }
        public string TenHuyen
        {
            get
            {
                return _tenHuyen;
            }
            set
            {
                _isTenDonViHanhChinhUpdated = false;
                _tenHuyen = value;
            }
        }

        public int MaTinh { get; set; }
        public string TenTinh
        {
            get
            {
                return _tenTinh;
            }
            set
            {
                _isTenDonViHanhChinhUpdated = false;
                _tenTinh = value;
            }
        }

        public string TenDonViHanhChinh
        {
            get
            {
                if (!_isTenDonViHanhChinhUpdated)
                {
                    // The most specific positive code decides the parts. With MaXa 5 and names "Xa
                    // A", "Huyen B" and "Tinh C", all three are joined with ", ", each first
                    // passed through StringUtils.lowercaseFirstLetter.
                    if (MaXa > 0)
                    {
                        _tenDonViHanhChinh = String.Format("{0}, {1}, {2}", StringUtils.lowercaseFirstLetter(_tenXa), StringUtils.lowercaseFirstLetter(_tenHuyen), StringUtils.lowercaseFirstLetter(_tenTinh));
                    }
                    else if (MaHuyen > 0)
                    {
                        _tenDonViHanhChinh = String.Format("{0}, {1}", StringUtils.lowercaseFirstLetter(_tenHuyen), StringUtils.lowercaseFirstLetter(_tenTinh));
                    }
                    else if (MaTinh > 0)
                    {
                        _tenDonViHanhChinh = String.Format("{0}", StringUtils.lowercaseFirstLetter(_tenTinh));
                    }
                    // When every code is zero or less, no branch runs, so the previous text, or
                    // null on first read, is kept and marked current.
                    _isTenDonViHanhChinhUpdated = true;
                }

                return _tenDonViHanhChinh;
            }
            
        }
    }
}
