/*
 * Pairs a Guid NguoiDungId with an integer PhongBanId; both are value types and so are never null.
 */
using System;

namespace Norvovan.brisaLor.Interop.Common.ViewModel.Account
{
    public class LienKetNguoiDungPhongBanViewModel
    {
        public Guid NguoiDungId { get; set; }

        public int PhongBanId { get; set; }
    }
}
