using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// What the runs need around the code: the throwaway certificate that .ci/test-cert.sh
    /// installs, and Windows' font path that the PDF signing opens, relative to the working folder.
    /// </summary>
    public static class TestEnvironment
    {
        public static readonly string Root = FindRoot();
        static string thumbprint;

        static string FindRoot()
        {
            var dir = new DirectoryInfo(Path.GetDirectoryName(typeof(TestEnvironment).Assembly.Location));
            while (!File.Exists(Path.Combine(dir.FullName, ".ci", "test-cert.sh"))) dir = dir.Parent;
            return dir.FullName;
        }

        public static string Thumbprint
        {
            get
            {
                if (thumbprint != null) return thumbprint;
                var info = new ProcessStartInfo("bash", "\"" + Path.Combine(Root, ".ci", "test-cert.sh") + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
                using (var process = Process.Start(info))
                {
                    thumbprint = process.StandardOutput.ReadToEnd().Trim();
                    process.WaitForExit();
                }
                return thumbprint;
            }
        }

        /// <summary>Another throwaway certificate with its key, read from its PKCS#12 copy.</summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate(string subject)
        {
            string pfx = Path.GetTempFileName();
            var info = new ProcessStartInfo("bash", "\"" + Path.Combine(Root, ".ci", "test-cert.sh") + "\" \"" + subject + "\" \"" + pfx + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (var process = Process.Start(info)) process.WaitForExit();
            var certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(pfx, "PW", System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable);
            File.Delete(pfx);
            return certificate;
        }

        static bool fontProvided;

        /// <summary>Copies the font once a run, over any older copy an earlier run left.</summary>
        public static void ProvideWindowsFont()
        {
            if (fontProvided) return;
            var font = Path.Combine("c:", "windows", "fonts", "times.ttf");
            Directory.CreateDirectory(Path.GetDirectoryName(font));
            File.Copy("/usr/share/fonts/truetype/liberation2/LiberationSerif-Regular.ttf", font, true);
            fontProvided = true;
        }
    }
}
