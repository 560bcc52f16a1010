using System;

namespace Norvovan.brisaLor.Interop.Common.ViewModel
{
    /// <summary>
    /// Whose a stored setting is: System entries are shared by every user, User entries belong to
    /// NguoiDung.
    /// </summary>
    public enum AppConfigType : byte
    {
        System = 1,
        User = 2
    }

    /// <summary>A named setting; ConfigType holds an AppConfigType value.</summary>
    public class AppConfigViewModel
    {
        public string ConfigName { get; set; }
        public byte ConfigType { get; set; }
        public string ConfigValue { get; set; }
        public string NguoiDung { get; set; }
        public DateTime NgayChinhSua { get; set; }
        public string NguoiChinhSua { get; set; }
    }
}
