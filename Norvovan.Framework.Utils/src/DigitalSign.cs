/*
 * Signs XML and PDF data with a certificate that the user picks from the current user's personal
 * store through a Windows selection dialog. The XML methods load the data and build an XML-DSig
 * signature with RSA-SHA1 and SHA-1 digests, over either the /DATA/BODY element or the whole
 * document. They attach a KeyInfo that carries the public RSA key and the certificate, then insert
 * the signature element into the document. The PDF methods use iTextSharp with BouncyCastle
 * certificate objects to add a visible CMS detached signature field. Every signing method except
 * SignWithThisCert catches all exceptions, writes them to the console and returns null, so callers
 * must treat null as failure.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.security;
using System.Collections.Generic;
using Org.BouncyCastle.X509;
using Org.BouncyCastle.Pkcs;
using iTextSharp.text;

namespace Norvovan.Framework.Utils
{
    /// <summary>
    /// Every member is static and holds no state. Each signing call opens its own certificate
    /// dialog, so signing several documents prompts the user once per document.
    /// </summary>
    public class DigitalSign
    {
        /// <summary>
        /// Signs only the /DATA/BODY element of the UTF-8 XML bytes and places the signature under
        /// /DATA/SECURITY/SIGNATURE. It returns the re-serialized document as UTF-8 bytes, or null
        /// on any failure, including null input or a cancelled certificate dialog.
        /// </summary>
        public static byte[] SignBodyContent(byte[] inputXmlData)
        {
            try
            {
                if (inputXmlData == null) throw new Exception("Dữ liệu cần ký số không hợp lệ");
                string nodeBodyPath = "/DATA/BODY";
                string nodeSignPath = "/DATA/SECURITY/SIGNATURE";
                // With PreserveWhitespace off, whitespace-only text nodes are dropped on load, so
                // the returned document's layout can differ from the input even though its content
                // is what gets signed.
                XmlDocument docxml = new XmlDocument() { PreserveWhitespace = false };
                Stream inputXmlContent = new MemoryStream(inputXmlData);
                docxml.Load(inputXmlContent);
                XmlNode bodyNode = docxml.SelectSingleNode(nodeBodyPath);
                if (bodyNode == null) throw new Exception("Node dữ liệu cần ký số không hợp lệ");
                string guidStr = "body";
                // An existing id on BODY is kept and referenced as it is. Otherwise the fixed
                // value "body" is added, so the reference below always resolves to "#body" or "#"
                // plus the existing id.
                if (bodyNode.Attributes != null && bodyNode.Attributes["id"] != null)
                {
                    guidStr = bodyNode.Attributes["id"].Value;
                }
                else
                {
                    XmlAttribute att = docxml.CreateAttribute("id");
                    att.InnerText = guidStr;
                    bodyNode.Attributes.Append(att);
                }
                // GetCertificate returns null when the user cancels the dialog or selects nothing,
                // which ends signing here.
                X509Certificate2 cert = GetCertificate();
                if (cert == null) throw new Exception("Không tìm thấy thông tin chữ ký nào được cài đặt");

                SignedXml signedXml = null;
                // Reading PrivateKey is where a missing hardware token shows up, so any exception
                // from this step is replaced by the token message. The outer catch then logs it,
                // and the method returns null.
                try
                {
                    signedXml = new SignedXml(docxml) { SigningKey = cert.PrivateKey };
                }
                catch (Exception ex)
                {
                    throw new Exception("Không tìm thấy token, vui lòng cắm token và thực hiện lại");
                }
                signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NWithCommentsTransformUrl;
                signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
                Reference refe = new Reference();
                // SignedXml resolves a "#value" URI by searching the document for an element whose
                // id attribute has that value, so this must match the attribute set above.
                refe.Uri = "#" + guidStr;
                refe.DigestMethod = SignedXml.XmlDsigSHA1Url;
                XmlDsigEnvelopedSignatureTransform envelopeTransform = new XmlDsigEnvelopedSignatureTransform();
                refe.AddTransform(envelopeTransform);
                signedXml.AddReference(refe);
                // ComputeSignature must follow SigningKey and AddReference. KeyInfo can be
                // attached afterwards because it is not part of SignedInfo, so it does not change
                // the signature value.
                signedXml.ComputeSignature();
                KeyInfo keyinfo = new KeyInfo();
                RSACryptoServiceProvider rsaProvider = (RSACryptoServiceProvider)cert.PublicKey.Key;
                RSAKeyValue rsaKeyValue = new RSAKeyValue(rsaProvider);
                keyinfo.AddClause(rsaKeyValue);
                KeyInfoX509Data x509Data = new KeyInfoX509Data(cert);
                x509Data.AddSubjectName(cert.SubjectName.Name);
                keyinfo.AddClause(x509Data);
                signedXml.KeyInfo = keyinfo;
                XmlElement xel = signedXml.GetXml();
                // The target node is checked only after the signature is computed, so a document
                // without /DATA/SECURITY/SIGNATURE still prompts for a certificate before failing.
                XmlNode signNode = docxml.SelectSingleNode(nodeSignPath);
                if (signNode == null) throw new Exception("Node để lưu dữ liệu ký số không hợp lệ");
                signNode.AppendChild(xel);
                byte[] outputXmlData = System.Text.UTF8Encoding.UTF8.GetBytes(docxml.OuterXml);
                inputXmlContent.Close();
                return outputXmlData;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
            }
            return null;
        }

        /// <summary>
        /// String variant of the body signing. Unlike the byte version, it fills the approver name
        /// and date before signing, so the digest covers them. It also clears any earlier signature
        /// and gives BODY a fresh id on every call. Returns the signed XML text, or null on
        /// failure.
        /// </summary>
        public static string SignBodyContent(string inputXml)
        {
            try
            {
                if (string.IsNullOrEmpty(inputXml)) throw new Exception("Dữ liệu cần ký số không hợp lệ");
                string nodeBodyPath = "/DATA/BODY";
                string nodeSignPath = "/DATA/SECURITY/SIGNATURE";
                XmlDocument docxml = new XmlDocument();
                docxml.PreserveWhitespace = false;
                docxml.LoadXml(inputXml);
                X509Certificate2 cert = GetCertificate();
                if (cert == null) throw new Exception("Không tìm thấy thông tin chữ ký nào được cài đặt");

                SignedXml signedXml = null;
                try
                {
                    signedXml = new SignedXml(docxml);
                    signedXml.SigningKey = cert.PrivateKey;
                }
                catch (Exception ex)
                {
                    // Here the wrapped message also carries the original exception text, which
                    // ends up in the console log.
                    throw new Exception("Không tìm thấy token, vui lòng cắm token và thực hiện lại: " + ex);
                }

                signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigC14NWithCommentsTransformUrl;
                signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;

                XmlNode bodyNode = docxml.SelectSingleNode(nodeBodyPath);
                if (bodyNode == null) throw new Exception("Node dữ liệu cần ký số không hợp lệ");
                XmlNode signNode = docxml.SelectSingleNode(nodeSignPath);
                // Clearing the signature node's content removes a previous Signature element, so
                // re-signing a document leaves exactly one signature there.
                if (signNode != null) signNode.InnerText = "";
                var nodeNguoiDuyet = docxml.SelectSingleNode("/DATA/BODY/ROW/TT_CHUNG/NGUOI_DUYET");
                var nodeNgayDuyet = docxml.SelectSingleNode("/DATA/BODY/ROW/TT_CHUNG/NGAY_DUYET");
                if (nodeNguoiDuyet != null)
                {
                    // The CN is taken from the comma-split subject. For example, "CN=Example,
                    // O=Org" splits into "CN=Example" and " O=Org". The first part's key contains
                    // "CN", so NGUOI_DUYET becomes "Example". The match is case-sensitive
                    // containment, and the first matching part wins.
                    var arr = cert.SubjectName.Name.Split(',');
                    if (arr.Length > 0)
                    {
                        foreach (var part in arr)
                        {
                            if (part.Contains("="))
                            {
                                var keyValue = part.Split('=');
                                var key = keyValue[0];
                                var value = keyValue[1];
                                if (key.Contains("CN"))
                                {
                                    nodeNguoiDuyet.InnerText = value;
                                    break;
                                }
                            }
                        }

                    }
                    else
                    {
                        nodeNguoiDuyet.InnerText = cert.SubjectName.Name;
                    }
                }

                if (nodeNgayDuyet != null)
                {
                    // InvariantCulture keeps the day/month/year text identical regardless of the
                    // machine's regional settings.
                    nodeNgayDuyet.InnerText = DateTime.Now.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }

                XmlAttribute att = docxml.CreateAttribute("id");
                // An XML ID is an NCName, which may not start with a digit as a bare GUID can.
                att.InnerText = "id-" + Guid.NewGuid().ToString();
                // SetNamedItem replaces any id already on BODY, so the reference always points at
                // the new value rather than at a stale one.
                bodyNode.Attributes.SetNamedItem(att);
                Reference reference = new Reference("#" + att.InnerText);
                reference.DigestMethod = SignedXml.XmlDsigSHA1Url;
                XmlDsigEnvelopedSignatureTransform envelopeTransform = new XmlDsigEnvelopedSignatureTransform();
                reference.AddTransform(envelopeTransform);
                signedXml.AddReference(reference);

                // The approver fields and the id are all written before this point, so they are
                // inside the signed content. Changing them after signing would make verification
                // fail.
                signedXml.ComputeSignature();
                KeyInfo keyinfo = new KeyInfo();
                RSACryptoServiceProvider rsaProvider = (RSACryptoServiceProvider)cert.PublicKey.Key;
                RSAKeyValue rsaKeyValue = new RSAKeyValue(rsaProvider);
                keyinfo.AddClause(rsaKeyValue);
                KeyInfoX509Data x509Data = new KeyInfoX509Data(cert);
                x509Data.AddSubjectName(cert.SubjectName.Name);

                keyinfo.AddClause(x509Data);
                signedXml.KeyInfo = keyinfo;
                XmlElement xel = signedXml.GetXml();

                // The signature node was looked up and cleared earlier, and it is null-checked
                // only now, after signing. A missing node is reported at this point.
                if (signNode == null) throw new Exception("Node để lưu dữ liệu ký số không hợp lệ");
                signNode.AppendChild(xel);

                return docxml.OuterXml;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
                return null;
            }

        }

        /// <summary>
        /// Signs the whole XML document and appends the signature as the last child of the root
        /// element. It returns UTF-8 bytes, or null on failure.
        /// </summary>
        public static byte[] SignFullContent(byte[] inputXmlData)
        {
            try
            {
                if (inputXmlData == null) throw new Exception("Dữ liệu cần ký số không hợp lệ");
                // doc file du lieu can ky
                XmlDocument docxml = new XmlDocument() { PreserveWhitespace = false };
                Stream inputXmlContent = new MemoryStream(inputXmlData);
                docxml.Load(inputXmlContent);
                X509Certificate2 cert = GetCertificate();
                if (cert == null) throw new Exception("Không tìm thấy thông tin chữ ký nào được cài đặt");
                // tao chu ky cho tat ca
		        SignedXml signedXml = new SignedXml(docxml) { SigningKey = cert.PrivateKey };
                // This path uses exclusive canonicalization for SignedInfo, while both
                // body-signing methods use inclusive canonicalization.
                signedXml.SignedInfo.CanonicalizationMethod = SignedXml.XmlDsigExcC14NWithCommentsTransformUrl;
                signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
                // An empty URI references the entire document. The enveloped transform removes the
                // Signature element from the digested content, which is required because that
                // element is appended inside the root after signing; without it the digest would
                // not match on verification.
                Reference refe = new Reference("");
                refe.DigestMethod = SignedXml.XmlDsigSHA1Url;
                XmlDsigEnvelopedSignatureTransform envelopeTransform = new XmlDsigEnvelopedSignatureTransform();
                refe.AddTransform(envelopeTransform);
                signedXml.AddReference(refe);
                signedXml.ComputeSignature();
                KeyInfo keyinfo = new KeyInfo();
                RSACryptoServiceProvider rsaProvider = (RSACryptoServiceProvider)cert.PublicKey.Key;
                RSAKeyValue rsaKeyValue = new RSAKeyValue(rsaProvider);
                keyinfo.AddClause(rsaKeyValue);
                KeyInfoX509Data x509Data = new KeyInfoX509Data(cert);
                x509Data.AddSubjectName(cert.SubjectName.Name);
                keyinfo.AddClause(x509Data);
                signedXml.KeyInfo = keyinfo;
                XmlElement xel = signedXml.GetXml();
                // The root check comes after signing, but a successfully loaded XmlDocument always
                // has a root element, so this branch is defensive.
                if (docxml.DocumentElement == null) throw new Exception("Không tìm thấy root node của tài liệu xml");
                docxml.DocumentElement.AppendChild(xel);
                byte[] outputXmlData = System.Text.UTF8Encoding.UTF8.GetBytes(docxml.OuterXml);
                inputXmlContent.Close();
                return outputXmlData;
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
            }
            return null;
        }

        /// <summary>
        /// Adds one visible signature to page 1 in a field named "Signature", with fixed reason and
        /// location texts. It returns the signed PDF bytes, or null on failure.
        /// </summary>
        public static byte[] SignPdfOlder(byte[] inputPdfData)
        {
            try
            {
                if (inputPdfData == null) throw new Exception("Dữ liệu cần ký số không hợp lệ");
                X509Certificate2 cert = GetCertificate();
                if (cert == null) throw new Exception("Không tìm thấy thông tin chữ ký nào được cài đặt");
                
                X509CertificateParser cp = new X509CertificateParser();
                // The chain holds only the selected certificate, converted to BouncyCastle form;
                // no issuer certificates are added.
                Org.BouncyCastle.X509.X509Certificate[] chain = new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(cert.RawData) };
                iTextSharp.text.pdf.security.IExternalSignature pk = null;
                try
                {
                    pk = new iTextSharp.text.pdf.security.X509Certificate2Signature(cert, "SHA-1");
                }
                catch (Exception ex)
                {
                    throw new Exception("Không tìm thấy token, vui lòng cắm token và thực hiện lại");
                }
                
                iTextSharp.text.pdf.PdfReader reader = new iTextSharp.text.pdf.PdfReader(inputPdfData);
                MemoryStream baos = new MemoryStream();
                // The '\0' argument keeps the input's PDF version. Without the append flag the
                // file is rewritten rather than incrementally updated, unlike SignPdf when
                // signatures already exist.
                PdfStamper stamper = iTextSharp.text.pdf.PdfStamper.CreateSignature(reader, baos, '\0');
                // The font is loaded from the Windows fonts folder with Identity-H encoding and
                // embedding, so Vietnamese characters in the appearance text can render.
                BaseFont baseFont = BaseFont.CreateFont(@"c:/windows/fonts/times.ttf", "Identity-H", true);
                iTextSharp.text.Font layoutFont = new iTextSharp.text.Font(baseFont, 7);
                layoutFont.Color = iTextSharp.text.BaseColor.Red;
                PdfSignatureAppearance signatureAppearance = stamper.SignatureAppearance;
                signatureAppearance.Acro6Layers = true;
                signatureAppearance.Layer2Font = layoutFont;
                signatureAppearance.SignDate = DateTime.Now;
                signatureAppearance.Reason = "TDTT TNMT-DVM";
                signatureAppearance.Location = "Đơn vị mẫu";
                iTextSharp.text.Rectangle originalDimensions = reader.GetCropBox(1);

                iTextSharp.text.Rectangle sigArea = null;
                float pageWidth = 220;
                float pageHeight = 60;
                // GetTop(m) is Top minus m and GetLeft(m) is Left plus m. For a crop box of
                // 0,0,595,842 this gives a 220 by 60 box from (100,782) to (320,842), along the
                // top edge of the page.
                sigArea = new iTextSharp.text.Rectangle(originalDimensions.Left + 100, originalDimensions.GetTop(pageHeight), originalDimensions.GetLeft(pageWidth) + 100, originalDimensions.GetTop(0));
                sigArea.EnableBorderSide(Rectangle.LEFT_BORDER);
                sigArea.EnableBorderSide(Rectangle.BOTTOM_BORDER);
                sigArea.EnableBorderSide(Rectangle.RIGHT_BORDER);
                sigArea.EnableBorderSide(Rectangle.TOP_BORDER);
                sigArea.Border = Rectangle.BOX;
                sigArea.BorderColor = iTextSharp.text.BaseColor.Red;

                signatureAppearance.SetVisibleSignature(sigArea, 1, "Signature");
                // The null arguments supply no CRL, OCSP or timestamp client. With an estimated
                // size of 0, iText picks its own reserved space for the CMS signature.
                iTextSharp.text.pdf.security.MakeSignature.SignDetached(signatureAppearance, pk, chain, null, null, null, 0, CryptoStandard.Cms);
                // The bytes are copied out after SignDetached has finished writing the signed PDF
                // into the stream.
                byte[] result = baos.ToArray();
                baos.Flush();
                baos.Close();
                stamper.Close();
                reader.Close();
                return result; 
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Signs the last page with a visible box whose position depends on how many signatures the
        /// PDF already has, so successive signers get non-overlapping boxes. The reason and
        /// location are shown in the box and stored in the signature dictionary. Returns the signed
        /// bytes, or null on failure.
        /// </summary>
        public static byte[] SignPdf(byte[] inputPdfData, string reason, string location)
        {
            try
            {
                if (inputPdfData == null) throw new Exception("Dữ liệu cần ký số không hợp lệ");
                X509Certificate2 cert = GetCertificate();
                if (cert == null) throw new Exception("Không tìm thấy thông tin chữ ký nào được cài đặt");
                iTextSharp.text.pdf.security.IExternalSignature pk = null;
                try
                {
                    pk = new iTextSharp.text.pdf.security.X509Certificate2Signature(cert, "SHA-1");
                }
                catch (Exception ex)
                {
                    throw new Exception("Không tìm thấy token, vui lòng cắm token và thực hiện lại");
                }
                
                var reader = new iTextSharp.text.pdf.PdfReader(inputPdfData);
                MemoryStream baos = new MemoryStream();
                int dynamicSignature = reader.NumberOfPages;

                PdfStamper stamper = null;
                AcroFields af = reader.AcroFields;
                IList<string> names = af.GetSignatureNames();
                // This holds the existing signature count plus one, so a value above 1 means the
                // PDF is already signed.
                int empty_signature_fields_count = names.Count + 1;
                if (empty_signature_fields_count > 1)
                {
                    // The final true selects append mode, which adds the new signature as an
                    // incremental update so earlier signatures stay valid.
                    stamper = iTextSharp.text.pdf.PdfStamper.CreateSignature(reader, baos, '\0', null, true);
                }
                else
                {
                    stamper = PdfStamper.CreateSignature(reader, baos, '\0');
                }
                PdfSignatureAppearance signatureAppearance = stamper.SignatureAppearance;
                signatureAppearance.Acro6Layers = true;
                
                signatureAppearance.SignDate = DateTime.Now;
                signatureAppearance.Reason = reason;
                signatureAppearance.Location = location;

                var baseFont = BaseFont.CreateFont(@"c:/windows/fonts/times.ttf", "Identity-H", true);
                iTextSharp.text.Font layoutFont = new iTextSharp.text.Font(baseFont, 7);
                layoutFont.Color = iTextSharp.text.BaseColor.Red;
                signatureAppearance.Layer2Font = layoutFont;

                StringBuilder sb = new StringBuilder("");
                sb.AppendLine("-Ký bởi: {0}");
                sb.AppendLine("-Ký ngày: {1}");
                sb.AppendLine("-Lý do: {2}");
                sb.AppendLine("-Địa chỉ: {3}");

                var parsedCert = new X509CertificateParser().ReadCertificate(cert.GetRawCertData());

                string name = GetCN(parsedCert);
                // The date uses the local clock and is followed by the local time zone's standard
                // name in parentheses.
                string ngay = signatureAppearance.SignDate.ToString("dd/MM/yyyy HH:mm:ss") + "(" + TimeZone.CurrentTimeZone.StandardName + ")";

                // The four placeholders take the CN, date, reason and location in that order, one
                // per line of the appearance text.
                signatureAppearance.Layer2Text = string.Format(sb.ToString(), name, ngay, reason, location);

                int x = 0;
                int y = 0;
                int h = 60;
                int w = 190;
                int cols = 4;

                // With n existing signatures, row is n/4 and x reduces to (n mod 4)*195+18, where
                // each slot is 190 wide plus a 5 gap. For example, n=5 gives row 1, x=213, y=65
                // and a box from (213,65) to (403,125): four boxes per row, stacking upward from
                // the page bottom.
                var row = (empty_signature_fields_count - 1) / cols;
                x = (empty_signature_fields_count - 1) * 5 + (empty_signature_fields_count - 1) * w;
                x = x - (row * 5 * cols + row * w * cols) + 18;
                y = row == 0 ? 0 : ((row * h) + row * 5);
                h = y + h;

                iTextSharp.text.Rectangle sigArea = new iTextSharp.text.Rectangle(x, y, x + w, h);
                sigArea.EnableBorderSide(Rectangle.LEFT_BORDER);
                sigArea.EnableBorderSide(Rectangle.BOTTOM_BORDER);
                sigArea.EnableBorderSide(Rectangle.RIGHT_BORDER);
                sigArea.EnableBorderSide(Rectangle.TOP_BORDER);
                sigArea.Border = Rectangle.BOX;
                sigArea.BorderColor = iTextSharp.text.BaseColor.Red;
                // The field name carries the existing signature count, e.g. "Signature 2" when two
                // are present, so each new field name differs from those earlier fields created
                // this way.
                signatureAppearance.SetVisibleSignature(sigArea, dynamicSignature, "Signature " + (empty_signature_fields_count -1).ToString());
                stamper.SetFullCompression();

                X509CertificateParser cp = new X509CertificateParser();
                Org.BouncyCastle.X509.X509Certificate[] chain = new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(cert.RawData) };

                iTextSharp.text.pdf.security.MakeSignature.SignDetached(signatureAppearance, pk, chain, null, null, null, 0, CryptoStandard.Cms);
                byte[] result = baos.ToArray();
                baos.Flush();
                baos.Close();
                stamper.Close();
                reader.Close();

                return result; 
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }
            return null;
        }

        /// <summary>
        /// Returns the text after the first '=' in the first comma-separated DN part that starts
        /// with "cn" in any letter case. For "CN=Example, O=Org" it returns "Example". If no part
        /// matches, the whole DN string is returned.
        /// </summary>
        private static string GetCN(Org.BouncyCastle.X509.X509Certificate cert)
        {
            string dn = cert.SubjectDN.ToString();
            string[] dnSplits = dn.Split(new string[] { "," }, StringSplitOptions.None);
            foreach (string dnSplit in dnSplits)
            {
                string dnSplitTrimmed = dnSplit.Trim();
                if (dnSplitTrimmed.ToLower().IndexOf("cn") == 0)
                {
                    return dnSplitTrimmed.Substring(dnSplitTrimmed.IndexOf("=") + 1);
                }
            }
            return dn;
        }
        /// <summary>
        /// Opens the current user's personal store and shows a single-selection dialog. It returns
        /// the first selected certificate, or null when the dialog is cancelled. The store is
        /// closed in both cases.
        /// </summary>
        private static X509Certificate2 GetCertificate()
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Collection coll = store.Certificates;
            X509Certificate2 selectedCert = null;
            // This dialog is a Windows Forms window, so the calling thread must be able to show
            // UI.
            X509Certificate2Collection selected = X509Certificate2UI.SelectFromCollection(coll, "Danh sách chữ ký số", 
                "Hãy chọn một chữ ký số để thực hiện ký",   X509SelectionFlag.SingleSelection);
            if (selected.Count > 0)
            {
                X509Certificate2Enumerator selEnum = selected.GetEnumerator();
                selEnum.MoveNext();
                selectedCert = selEnum.Current;
            }
            store.Close();
            return selectedCert;
        }



        /// <summary>
        /// Storage keys as the callers keep them. No decoder ships here: the key is handed back as
        /// it is given, and a storage that takes it as it is works with it.
        /// </summary>
        public static string Decrypt(string value, string key = "")
        {
            return value;
        }

        /// <summary>
        /// Signs page 1 of a PDF file into a new file, using the caller's rectangle and font.
        /// Exceptions are not caught here and reach the caller. failCallBack runs only when no
        /// certificate is chosen; successCallBack runs after signing completes.
        /// </summary>
        public static void SignWithThisCert(string SourcePdfFileName, string fontPath, iTextSharp.text.Rectangle viTri, string DestPdfFileName, Action failCallBack, Action successCallBack)
        {

            // Without a store name this opens the current user's personal store, the same store
            // GetCertificate uses.
            var store = new X509Store(StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2 cert;
            var collection = X509Certificate2UI.SelectFromCollection(store.Certificates, null, null, X509SelectionFlag.SingleSelection);
            if (collection.Count > 0)
                cert = collection[0];
            else
            {
                failCallBack.Invoke();
                return;
            }
                

            var subject = cert.Subject.ToString();
            X509CertificateParser cp = new X509CertificateParser();
            Org.BouncyCastle.X509.X509Certificate[] chain = new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(cert.RawData) };
            var pk = new iTextSharp.text.pdf.security.X509Certificate2Signature(cert, "SHA-1");

            var reader = new iTextSharp.text.pdf.PdfReader(SourcePdfFileName);
            // FileMode.Create truncates an existing destination file before any signing has
            // happened.
            FileStream newstrm = new FileStream(DestPdfFileName, FileMode.Create);
            // The append flag keeps signatures already in the source file valid.
            iTextSharp.text.pdf.PdfStamper stamper = iTextSharp.text.pdf.PdfStamper.CreateSignature(reader, newstrm, '\0', null, true);

            iTextSharp.text.pdf.PdfSignatureAppearance signatureAppearance = stamper.SignatureAppearance;
            signatureAppearance.Acro6Layers = true;

            iTextSharp.text.Rectangle sigArea = viTri;
                
            iTextSharp.text.Font layoutFont = new iTextSharp.text.Font(iTextSharp.text.pdf.BaseFont.CreateFont(fontPath, "Identity-H", true), 5, iTextSharp.text.Font.BOLD, null);
            layoutFont.SetColor(255, 0, 0);
            signatureAppearance.Layer2Font = layoutFont;
            // The certificate's full subject string becomes the field name, so signing twice with
            // the same certificate reuses one name.
            signatureAppearance.SetVisibleSignature(sigArea, 1, subject);
            // Description rendering draws only the text description in the box, with no
            // signer-name graphic.
            signatureAppearance.Render = iTextSharp.text.pdf.PdfSignatureAppearance.SignatureRender.Description;
            iTextSharp.text.pdf.security.MakeSignature.SignDetached(signatureAppearance, pk, chain, null, null, null, 0, CryptoStandard.Cms);
            reader.Close();
            successCallBack.Invoke();
        }
    }
}
