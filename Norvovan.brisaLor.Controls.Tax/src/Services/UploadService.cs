/*
 * Declares UploadService, a class with no members or behavior.
 */
namespace Norvovan.brisaLor.Controls.Tax.Services
{
    public class UploadService
    {
    }
}
