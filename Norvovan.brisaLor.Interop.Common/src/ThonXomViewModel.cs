/*
 * Carries an integer Id, a MaXa code and a TenThonXom string.
 */
namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    public class ThonXomViewModel
    {
        public int Id { get; set; }
        public int MaXa { get; set; }
        public string TenThonXom { get; set; }

    }
}
