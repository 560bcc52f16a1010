/*
 * Carries a keyword with a page number and page size, which are not range-checked here.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class GetItemsViewModel
    {
        public string Keyword { get; set; }
        public int PageNum { get; set; }
        public int PageSize { get; set; }
    }
}
