/*
 * Exercises the utility library from outside: converts Vietnamese text between Unicode and TCVN3
 * and strips its marks, parses a date and adds a month, then signs an XML message and a freshly
 * built PDF. It then reads the PDF back and checks each signature in it. With --auto-pick, a
 * Windows Forms timer answers the certificate picker, so a run needs no one at the keyboard.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Norvovan.Framework.Utils;
using File = System.IO.File;
using Text = Norvovan.Framework.Utils.String;

// Calls Norvovan.Framework.Utils as a caller would. Signing opens the certificate picker;
// with --auto-pick the first certificate in it is chosen and OK pressed, as a user would.
class Program
{
    /// <summary>
    /// A single-threaded apartment is needed for the Windows Forms picker and timer used here.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
        if (args.Contains("--auto-pick"))
        {
            // A Windows Forms timer ticks only while a message loop runs, such as the modal
            // picker's. It is never stopped, so it keeps polling every 200 ms for the rest of the
            // run.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form.Name == "X509Certificate2UI")
                    {
                        // The picker is recognized by its form name, and its controls are found by
                        // name through all child controls.
                        var list = (ListView)form.Controls.Find("listCertificates", true)[0];
                        // Selects the last certificate in the list, then clicks OK.
                        list.Items[list.Items.Count - 1].Selected = true;
                        ((Button)form.Controls.Find("buttonOK", true)[0]).PerformClick();
                        return;
                    }
            };
            timer.Start();
        }

        // Round trip: the TCVN3 text is converted back and printed beside it.
        string tcvn3 = Text.UnicodeToTCVN("Sở Tài nguyên và Môi trường");
        Console.WriteLine("TCVN3: " + tcvn3 + " -> Unicode: " + Text.TCVNToUnicode(tcvn3));
        Console.WriteLine("Không dấu: " + Text.ClearHornUnicode("Thành phố Hà Nội"));
        Console.WriteLine("Ngày: " + Date.toDate("05/03/2010").ToString("yyyy-MM-dd") + ", cộng 1 tháng: " + Date.addMonth("31/01/2012", 1));

        string slip = "<DATA><HEADER/><BODY><ROW><TT_CHUNG><NGUOI_DUYET/><NGAY_DUYET/></TT_CHUNG></ROW></BODY><SECURITY><SIGNATURE/></SECURITY></DATA>";
        Console.WriteLine("XML đã ký: " + DigitalSign.SignBodyContent(slip));

        var stream = new MemoryStream();
        var document = new Document(PageSize.A4);
        PdfWriter.GetInstance(document, stream);
        document.Open();
        document.Add(new Paragraph("So dia chinh"));
        // Close finishes the PDF, so the bytes are taken only after it.
        document.Close();
        byte[] signedPdf = DigitalSign.SignPdf(stream.ToArray(), "Ký duyệt", "Hà Nội");
        File.WriteAllBytes("signed.pdf", signedPdf);
        var fields = new PdfReader(signedPdf).AcroFields;
        // Each signature field is verified and printed with its signer's subject.
        foreach (var name in fields.GetSignatureNames())
        {
            var pkcs7 = fields.VerifySignature(name);
            Console.WriteLine("PDF signed.pdf: " + name + " by " + PdfPkcs7Signer(pkcs7) + ", verifies: " + pkcs7.Verify());
        }
    }

    static string PdfPkcs7Signer(iTextSharp.text.pdf.PdfPkcs7 pkcs7) => pkcs7.SigningCertificate.SubjectDN.ToString();
}
