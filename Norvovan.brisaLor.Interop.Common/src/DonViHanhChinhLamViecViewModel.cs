/*
 * Adds a byte CapTrienKhai to the inherited codes and names.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class DonViHanhChinhLamViecViewModel : DonViHanhChinhViewModel
    {
        public byte CapTrienKhai { get; set; }
    }
}
