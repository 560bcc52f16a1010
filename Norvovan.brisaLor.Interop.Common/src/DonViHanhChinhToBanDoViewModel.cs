/*
 * Adds an int DonViHanhChinhId and a long ToBanDoId to the inherited codes and names.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class DonViHanhChinhToBanDoViewModel : DonViHanhChinhViewModel
    {
        public int DonViHanhChinhId { get; set; }
        public long ToBanDoId { get; set; }
    }
}
