/*
 * Returns a message with an item count that stays 0 until set.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class GetItemsResult
    {
        public string Message { get; set; }
        public int ItemCount { get; set; } = 0;
    }
}
