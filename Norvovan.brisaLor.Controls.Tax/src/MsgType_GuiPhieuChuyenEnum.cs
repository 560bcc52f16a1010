/*
 * Defines message type codes 10 and 11; the numbering starts at 10, not zero.
 */
namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    public enum MsgType_GuiPhieuChuyenEnum
    {
        TaoMoiPhieuChuyen = 10,
        CapNhatPhieuChuyen = 11,
    }
}
