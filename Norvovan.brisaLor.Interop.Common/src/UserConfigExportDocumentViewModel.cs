/*
 * Adds a temporary folder path to the inherited regional format settings.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class UserConfigExportDocumentViewModel : RegionalFormatDataViewModel
    {
        public string TemporaryFolderRoot { get; set; }
    }
}
