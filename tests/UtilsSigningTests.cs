/*
 * Exercises the XML and PDF signing helpers end to end. Each signing call runs on the shared UI
 * thread through Ui.Run, with a queued answer that either picks the test certificate or cancels
 * the picker. VerifiedXml checks signed XML: it loads the embedded Signature, requires its
 * certificate to be the one the test script installed, and verifies it. Signed PDFs start from
 * MakePdf and are checked by AssertPdfSignaturesVerify. That method verifies every signature, then
 * reads back the text drawn in the last signature's box through AppearanceText and ToUnicodeMap.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Norvovan.Framework.Utils;
using Xunit;
using File = System.IO.File;

namespace Tests
{
    public class UtilsSigningTests
    {
        /// <summary>
        /// A minimal slip with empty approver name and date nodes and an empty SIGNATURE slot,
        /// which the body-signing test expects to be filled.
        /// </summary>
        const string Slip = "<DATA><HEADER><VERSION>1.0</VERSION></HEADER><BODY><ROW><TT_CHUNG><NGUOI_DUYET/><NGAY_DUYET/></TT_CHUNG></ROW></BODY><SECURITY><SIGNATURE/></SECURITY></DATA>";

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test;
        /// ProvideWindowsFont copies the font only on its first call in a run.
        /// </summary>
        public UtilsSigningTests() => TestEnvironment.ProvideWindowsFont();

        internal static XmlDocument VerifiedXml(string xml)
        {
            var doc = new XmlDocument { PreserveWhitespace = false };
            doc.LoadXml(xml);
            var signed = new SignedXml(doc);
            // Only the first element with this tag name is checked; SignedXml.LoadXml reads its
            // SignedInfo and references from it.
            var signature = (XmlElement)doc.GetElementsByTagName("Signature")[0];
            signed.LoadXml(signature);
            // The certificate comes from the X509Certificate element inside the signature rather
            // than from a store, so the thumbprint check ties the output to the certificate the
            // picker answer chose.
            var cert = new X509Certificate2(System.Convert.FromBase64String(signature.GetElementsByTagName("X509Certificate")[0].InnerText));
            Assert.Equal(TestEnvironment.Thumbprint, cert.Thumbprint);
            // With verifySignatureOnly set to true, the signature and references are checked
            // against this certificate's key but its chain is not built, which a throwaway
            // certificate would not pass.
            Assert.True(signed.CheckSignature(cert, true), "the XML signature does not verify");
            return doc;
        }

        /// <summary>Checks the signatures, and that the last one's box shows each of boxTexts whole.</summary>
        public static void AssertPdfSignaturesVerify(byte[] pdf, int count, params string[] boxTexts)
        {
            var fields = new PdfReader(pdf).AcroFields;
            var names = fields.GetSignatureNames();
            Assert.Equal(count, names.Count);
            foreach (var name in names)
            {
                // Whatever the count, the newest signature must cover the whole file, so nothing
                // may follow it.
                Assert.True(fields.SignatureCoversWholeDocument(names.Last()));
                // Each earlier signature must still verify over the range it covers, so a second
                // signature has to be added without changing the first one's bytes.
                Assert.True(fields.VerifySignature(name).Verify(), "signature " + name + " does not verify");
            }
            // The normal appearance (/AP /N) of the last signature's first widget is the stream
            // that draws its visible box.
            var appearance = fields.GetFieldItem(names.Last()).GetWidget(0).GetAsDict(PdfName.Ap).Get(PdfName.N);
            // Lines wrap anywhere in the box, so white space is left out of the comparison.
            string shown = Regex.Replace(AppearanceText((PrStream)PdfReader.GetPdfObject(appearance)), @"\s", "");
            Assert.DoesNotContain("SignatureNotVerified", shown);
            // Expected texts lose their whitespace the same way, so "-Lý do: Ký duyệt" matches
            // however the box wrapped it.
            foreach (var text in boxTexts) Assert.Contains(Regex.Replace(text, @"\s", ""), shown);
        }

        /// <summary>The text an appearance stream and the forms it draws show, read back through
        /// each embedded font's ToUnicode map.</summary>
        static string AppearanceText(PrStream stream)
        {
            // Font and XObject names used in this stream are looked up in this stream's own
            // Resources dictionary.
            var resources = stream.GetAsDict(PdfName.Resources);
            var text = new StringBuilder();
            // Stays null until a Tf selects a font, so any text before it is read as single bytes.
            Dictionary<int, string> map = null;
            var parser = new PdfContentParser(new PrTokeniser(PdfReader.GetStreamBytes(stream)));
            var operands = new List<PdfObject>();
            // Parse fills operands with one operator's operands followed by the operator itself,
            // and returns an empty list at the end of the stream.
            while (parser.Parse(operands).Count > 0)
            {
                string op = operands.Last().ToString();
                // Tf switches the decoding map to the named font's ToUnicode map, or to null if
                // the font has none. Do draws a form XObject, whose text is read by recursing with
                // that form's own resources.
                if (op == "Tf")
                {
                    var toUnicode = resources.GetAsDict(PdfName.Font).GetAsDict((PdfName)operands[0]).Get(PdfName.Tounicode);
                    map = toUnicode == null ? null : ToUnicodeMap((PrStream)PdfReader.GetPdfObject(toUnicode));
                }
                else if (op == "Do")
                    text.Append(AppearanceText((PrStream)PdfReader.GetPdfObject(resources.GetAsDict(PdfName.Xobject).Get((PdfName)operands[0]))));
                // Strings are collected from every operator, including the TJ array form, whose
                // elements are flattened first; OfType drops the spacing numbers in such arrays.
                foreach (var s in operands.SelectMany(o => o is PdfArray a ? a.ArrayList : new List<PdfObject> { o }).OfType<PdfString>())
                {
                    // The raw bytes are used because an embedded font's strings hold two-byte
                    // glyph codes, not characters.
                    byte[] bytes = s.GetOriginalBytes();
                    // Without a map, the bytes are read as Windows-1252. With a map, each
                    // big-endian byte pair is one code looked up in it; for example, bytes 0x00
                    // 0x24 give code 36.
                    if (map == null) text.Append(Encoding.GetEncoding(1252).GetString(bytes));
                    else for (int i = 0; i + 1 < bytes.Length; i += 2) text.Append(map[bytes[i] << 8 | bytes[i + 1]]);
                }
            }
            return text.ToString();
        }

        /// <summary>
        /// Builds code-to-text entries from hex triples &lt;start&gt; &lt;end&gt; &lt;first&gt;:
        /// each code from start through end maps to first plus its offset. For example,
        /// &lt;0003&gt; &lt;0005&gt; &lt;0041&gt; gives 3→A, 4→B and 5→C, and later matches
        /// overwrite earlier ones.
        /// </summary>
        static Dictionary<int, string> ToUnicodeMap(PrStream cmap)
        {
            var map = new Dictionary<int, string>();
            foreach (Match range in Regex.Matches(Encoding.ASCII.GetString(PdfReader.GetStreamBytes(cmap)), "<([0-9A-Fa-f]+)>\\s*<([0-9A-Fa-f]+)>\\s*<([0-9A-Fa-f]+)>"))
            {
                // Group 0 is the whole match, so Skip(1) leaves start, end and first destination,
                // each parsed from hex.
                int[] values = range.Groups.Cast<Group>().Skip(1).Select(g => System.Convert.ToInt32(g.Value, 16)).ToArray();
                for (int code = values[0]; code <= values[1]; code++) map[code] = char.ConvertFromUtf32(values[2] + code - values[0]);
            }
            return map;
        }

        /// <summary>
        /// Builds a one-page A4 PDF with a single paragraph. Close finishes writing into the memory
        /// stream, so ToArray has to come after it.
        /// </summary>
        public static byte[] MakePdf(string text)
        {
            var stream = new MemoryStream();
            var document = new Document(PageSize.A4);
            PdfWriter.GetInstance(document, stream);
            document.Open();
            document.Add(new Paragraph(text));
            document.Close();
            return stream.ToArray();
        }

        [Fact]
        public void Slip_body_is_signed_with_the_picked_certificate_and_the_approver_filled()
        {
            var pick = Ui.PickCertificate(TestEnvironment.Thumbprint);
            // Ui.Run queues the pick, runs the string overload on the UI thread and waits until
            // the picker has been answered.
            var doc = VerifiedXml(Ui.Run(() => DigitalSign.SignBodyContent(Slip), pick));
            Assert.Equal("Nguyen Van A", doc.SelectSingleNode("/DATA/BODY/ROW/TT_CHUNG/NGUOI_DUYET").InnerText);
            Assert.Equal(System.DateTime.Now.ToString("dd/MM/yyyy"), doc.SelectSingleNode("/DATA/BODY/ROW/TT_CHUNG/NGAY_DUYET").InnerText);
            Assert.NotNull(doc.SelectSingleNode("/DATA/SECURITY/SIGNATURE/*[local-name()='Signature']"));
            // The body's id must resolve as an XML ID whatever GUID it gets.
            XmlConvert.VerifyNCName(doc.SelectSingleNode("/DATA/BODY/@id").Value);

            // The byte overload is expected to give the body the fixed id "body", unlike the
            // GUID-based id the string overload gives.
            var bytes = Ui.Run(() => DigitalSign.SignBodyContent(Encoding.UTF8.GetBytes(Slip)), pick);
            Assert.Equal("body", VerifiedXml(Encoding.UTF8.GetString(bytes)).SelectSingleNode("/DATA/BODY/@id").Value);

            var full = VerifiedXml(Encoding.UTF8.GetString(Ui.Run(() => DigitalSign.SignFullContent(Encoding.UTF8.GetBytes(Slip)), pick)));
            // Full-content signing is expected to append the Signature as the root's last child.
            Assert.Equal("Signature", full.DocumentElement.LastChild.LocalName);
        }

        [Fact]
        public void Cancelled_picker_or_missing_nodes_sign_nothing()
        {
            // A cancelled picker must give null from both overloads; Ui.Run still waits until the
            // cancel answer has been used.
            Assert.Null(Ui.Run(() => DigitalSign.SignBodyContent(Encoding.UTF8.GetBytes(Slip)), Ui.CancelPicker));
            Assert.Null(Ui.Run(() => DigitalSign.SignBodyContent(Slip), Ui.CancelPicker));
            // No answer is queued for these two calls, and they run off the UI thread, so they are
            // expected to return null without asking for a certificate.
            Assert.Null(DigitalSign.SignBodyContent(Encoding.UTF8.GetBytes("<DATA><HEADER/></DATA>")));
            Assert.Null(DigitalSign.SignBodyContent(""));
        }

        [Fact]
        public void Pdf_is_signed_and_a_second_signature_is_appended()
        {
            var pick = Ui.PickCertificate(TestEnvironment.Thumbprint);
            var once = Ui.Run(() => DigitalSign.SignPdf(MakePdf("Sổ địa chính"), "Ký duyệt", "Hà Nội"), pick);
            AssertPdfSignaturesVerify(once, 1, "-Ký bởi: Nguyen Van A", "-Lý do: Ký duyệt", "-Địa chỉ: Hà Nội");
            // Signing the once-signed output again must add a second signature that verifies next
            // to the first one.
            var twice = Ui.Run(() => DigitalSign.SignPdf(once, "Ký lại", "Hà Nội"), pick);
            AssertPdfSignaturesVerify(twice, 2);
            // The field named "Signature 1" is expected to carry the second call's reason.
            Assert.Equal("Ký lại", new PdfReader(twice).AcroFields.VerifySignature("Signature 1").Reason);

            // SignPdfOlder takes no reason or location, yet its box is expected to show a location
            // line of its own.
            AssertPdfSignaturesVerify(Ui.Run(() => DigitalSign.SignPdfOlder(MakePdf("Phiếu")), pick), 1, "Location: Đơn vị mẫu");
            Assert.Null(Ui.Run(() => DigitalSign.SignPdf(MakePdf("Phiếu"), "r", "l"), Ui.CancelPicker));
        }

        [Fact]
        public void Pdf_file_is_signed_with_this_cert_or_fails_on_cancel()
        {
            // GetTempFileName creates both files, so dest already exists when signing writes to
            // it.
            string source = Path.GetTempFileName(), dest = Path.GetTempFileName();
            File.WriteAllBytes(source, MakePdf("Sổ"));
            bool failed = false, succeeded = false;
            // The rectangle from (36,36) to (236,96) in PDF points gives a box 200 wide and 60
            // high; exactly one of the two callbacks is expected to run.
            Ui.Run(() => DigitalSign.SignWithThisCert(source, "c:/windows/fonts/times.ttf", new Rectangle(36, 36, 236, 96), dest, () => failed = true, () => succeeded = true), Ui.PickCertificate(TestEnvironment.Thumbprint));
            Assert.True(succeeded && !failed);
            AssertPdfSignaturesVerify(File.ReadAllBytes(dest), 1, "Digitally signed by Nguyen Van A");

            // Only succeeded is reset, because failed was asserted false above; the cancel run
            // must therefore set it.
            succeeded = false;
            Ui.Run(() => DigitalSign.SignWithThisCert(source, "c:/windows/fonts/times.ttf", new Rectangle(36, 36, 236, 96), dest, () => failed = true, () => succeeded = true), Ui.CancelPicker);
            Assert.True(failed && !succeeded);
        }
    }
}
