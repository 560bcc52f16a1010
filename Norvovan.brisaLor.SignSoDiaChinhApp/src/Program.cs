using System;
using System.Configuration;
using System.Windows.Forms;

namespace Norvovan.brisaLor.SignSoDiaChinhApp
{
    static class Program
    {
        /// <summary>
        /// Arguments: objAuth status idChuSdThuaDats isdev [isCadas [hangLoat [currentUserInfo]]].
        /// The back-end addresses start from App.config; isdev 0 to 5 replaces them.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            WebService.HttpCadasAddressDefault = ConfigurationManager.AppSettings["HttpCadasAddressDefault"];
            WebService.HttpLPMAddressDefault = ConfigurationManager.AppSettings["HttpLPMAddressDefault"];
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormSignListSoDiaChinh(args[0], args[1] == "1" || args[1].ToLower() == "true", args[2], int.Parse(args[3]),
                args.Length > 4 ? args[4] : "1", args.Length > 5 ? args[5] : "1", args.Length > 6 ? args[6] : ""));
        }
    }
}
