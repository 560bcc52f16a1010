/*
 * Holds a single message type value, 16, for NVTC requests.
 */
namespace Norvovan.brisaLor.Controls.Tax.ApiModels
{
    public enum MsgType_TruyVanNVTCEnum
    {
        TruyVanTrangThaiNVTC = 16,
    }
}
