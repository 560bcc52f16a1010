/*
 * Sends SOAP requests for tax queries and slip submissions, reads their replies, and edits request
 * XML before it is signed or sent. Each call method escapes its payload XML with HtmlEncode,
 * formats it into a named template from OauthService, posts it through
 * getHttpClientResource("xml"), and blocks for the reply. For a 200 reply, the content of the
 * first return element is decoded and either deserialized or wrapped in a BusinessReject header.
 * Other statuses are logged and return null. The Prepare methods load XML into an XmlDocument,
 * upsert fields through insUpdateChildNode, and return the edited OuterXml.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Norvovan.brisaLor.Controls.Tax.ApiModels;
using Norvovan.brisaLor.Controls.Tax.ViewModel;
using Norvovan.Framework.Utils;
using Norvovan.brisaLor.Interop.Common;
using System.Net.Http.Headers;
using static Norvovan.brisaLor.Controls.Tax.ApiModels.OauthModels;
using System.Web;

namespace Norvovan.brisaLor.Controls.Tax.Services
{
    public class TnmtTctService
    {
        /// <summary>
        /// Returns null for a non-200 status or when the reply has no return element. Return text
        /// that is empty or does not start with &lt;?xml becomes a header with the BusinessReject
        /// code, the text as ErrorDesc, and Body left null.
        /// </summary>
        public static TruyVanTBTDataResponse truyVanThongBaoThue(string inputXML)
        {
            HttpClient httpClient = OauthService.getHttpClientResource("xml");
            var soapTemplateXml = OauthService.getXmlRequestTemplate("truyVanThongBaoThue");
            // HtmlEncode escapes <, >, & and quotes so the payload is carried as text inside the
            // template element. The template needs a {0} placeholder, and any literal braces in it
            // must be doubled or string.Format throws FormatException.
            soapTemplateXml = string.Format(soapTemplateXml, HttpUtility.HtmlEncode(inputXML));
            StringContent httpContent_xml = new StringContent(soapTemplateXml, Encoding.UTF8, "application/xml");
            // The empty relative URI posts to the client's base address. Because .Result blocks
            // until the reply arrives, a transport failure surfaces here as an AggregateException.
            var responseMsg_xml = httpClient.PostAsync(string.Empty, httpContent_xml).Result;
            if (responseMsg_xml.StatusCode == HttpStatusCode.OK)
            {
                TruyVanTBTDataResponse returnObj = null;
                var outputXml = responseMsg_xml.Content.ReadAsStringAsync().Result;
                XmlReader xmlrdr = XmlReader.Create(new StringReader(outputXml));
                // ReadToFollowing matches the qualified name, so only an unprefixed return element
                // anywhere in the envelope is found; with none, returnObj stays null.
                if (xmlrdr.ReadToFollowing("return"))
                {
                    // ReadInnerXml keeps escaped text escaped, so HtmlDecode turns &lt;DATA&gt;
                    // back into <DATA> before the payload is parsed as its own document.
                    var xmlInnerReturn = HttpUtility.HtmlDecode(xmlrdr.ReadInnerXml());
                    var returnObjInput = new TruyVanTBTDataResponse();

                    if (!string.IsNullOrEmpty(xmlInnerReturn) && xmlInnerReturn.StartsWith("<?xml"))
                    {
                        returnObj = OauthService.DeserializeXml(returnObjInput, xmlInnerReturn);
                    }
                    else
                    {
                        returnObjInput.Header = new TruyVanTBTHeaderResponse()
                        {
                            ErrorCode = ((byte)ApiResultCodeEnum.BusinessReject).ToString(),
                            ErrorDesc = xmlInnerReturn
                        };
                        returnObj = returnObjInput;
                    }
                }
                return returnObj;
            }
            else
            {
                // A failed status and a missing return element both yield null, so only this log
                // separates the two cases.
                OauthService.writeLog(responseMsg_xml.Content.ReadAsStringAsync().Result);
                return null;
            }
        }

        /// <summary>
        /// Follows the same flow as truyVanThongBaoThue, using the truyVanNghiaVuTaiChinh template
        /// and a TruyVanNVTCHeader for the reject case.
        /// </summary>
        public static TruyVanNVTCDataResponse truyVanNghiaVuTaiChinh(string inputXML)
        {
            HttpClient httpClient = OauthService.getHttpClientResource("xml");
            var soapTemplateXml = OauthService.getXmlRequestTemplate("truyVanNghiaVuTaiChinh");
            soapTemplateXml = string.Format(soapTemplateXml, HttpUtility.HtmlEncode(inputXML));
            StringContent httpContent_xml = new StringContent(soapTemplateXml, Encoding.UTF8, "application/xml");
            var responseMsg_xml = httpClient.PostAsync(string.Empty, httpContent_xml).Result;
            if (responseMsg_xml.StatusCode == HttpStatusCode.OK)
            {
                TruyVanNVTCDataResponse returnObj = null;
                var outputXml = responseMsg_xml.Content.ReadAsStringAsync().Result;
                XmlReader xmlrdr = XmlReader.Create(new StringReader(outputXml));
                if (xmlrdr.ReadToFollowing("return"))
                {
                    var xmlInnerReturn = HttpUtility.HtmlDecode(xmlrdr.ReadInnerXml());
                    var returnObjInput = new TruyVanNVTCDataResponse();

                    if (!string.IsNullOrEmpty(xmlInnerReturn) && xmlInnerReturn.StartsWith("<?xml"))
                    {
                        returnObj = OauthService.DeserializeXml(returnObjInput, xmlInnerReturn);
                    }
                    else
                    {
                        returnObjInput.Header = new TruyVanNVTCHeader()
                        {
                            ErrorCode = ((byte)ApiResultCodeEnum.BusinessReject).ToString(),
                            ErrorDesc = xmlInnerReturn
                        };
                        returnObj = returnObjInput;
                    }
                }
                return returnObj;
            }
            else
            {
                OauthService.writeLog(responseMsg_xml.Content.ReadAsStringAsync().Result);
                return null;
            }
        }

        /// <summary>
        /// Serializes the view model instead of taking ready XML. appendSecurityReq runs before
        /// SerializeToXml, so whatever it sets on input.Security is part of the posted payload.
        /// </summary>
        public static GuiPhieuChuyenDataResponse GuiPhieuChuyen(GuiPhieuChuyenDataViewModel input)
        {
            HttpClient httpClient = OauthService.getHttpClientResource("xml");
            OauthService.appendSecurityReq(input.Security);

            var inputXML = OauthService.SerializeToXml(input);
            var soapTemplateXml = OauthService.getXmlRequestTemplate("guiPhieuChuyen");
            soapTemplateXml = string.Format(soapTemplateXml, HttpUtility.HtmlEncode(inputXML));
            StringContent httpContent_xml = new StringContent(soapTemplateXml, Encoding.UTF8, "application/xml");
            var responseMsg_xml = httpClient.PostAsync(string.Empty, httpContent_xml).Result;
            if (responseMsg_xml.StatusCode == HttpStatusCode.OK)
            {
                GuiPhieuChuyenDataResponse returnObj = null;
                var outputXml = responseMsg_xml.Content.ReadAsStringAsync().Result;
                XmlReader xmlrdr = XmlReader.Create(new StringReader(outputXml));
                if (xmlrdr.ReadToFollowing("return"))
                {
                    var xmlInnerReturn = HttpUtility.HtmlDecode(xmlrdr.ReadInnerXml());
                    var returnObjInput = new GuiPhieuChuyenDataResponse();
                    // Unlike the string overload, this passes the decoded text to DeserializeXml
                    // with no <?xml check and no BusinessReject fallback.
                    returnObj = OauthService.DeserializeXml(returnObjInput, xmlInnerReturn);
                }
                return returnObj;
            }
            else
            {
                OauthService.writeLog(responseMsg_xml.Content.ReadAsStringAsync().Result);
                return null;
            }
        }

        /// <summary>
        /// Posts caller-built XML and handles the reply like truyVanThongBaoThue, using
        /// HeaderRequestResponse for the reject header.
        /// </summary>
        public static GuiPhieuChuyenDataResponse GuiPhieuChuyen(string inputXML)
        {
            HttpClient httpClient = OauthService.getHttpClientResource("xml");

            var soapTemplateXml = OauthService.getXmlRequestTemplate("guiPhieuChuyen");
            soapTemplateXml = string.Format(soapTemplateXml, HttpUtility.HtmlEncode(inputXML));
            StringContent httpContent_xml = new StringContent(soapTemplateXml, Encoding.UTF8, "application/xml");
            var responseMsg_xml = httpClient.PostAsync(string.Empty, httpContent_xml).Result;
            if (responseMsg_xml.StatusCode == HttpStatusCode.OK)
            {
                GuiPhieuChuyenDataResponse returnObj = null;
                var outputXml = responseMsg_xml.Content.ReadAsStringAsync().Result;
                XmlReader xmlrdr = XmlReader.Create(new StringReader(outputXml));
                if (xmlrdr.ReadToFollowing("return"))
                {
                    var xmlInnerReturn = HttpUtility.HtmlDecode(xmlrdr.ReadInnerXml());
                    var returnObjInput = new GuiPhieuChuyenDataResponse();
                    if (!string.IsNullOrEmpty(xmlInnerReturn) && xmlInnerReturn.StartsWith("<?xml"))
                    {
                        returnObj = OauthService.DeserializeXml(returnObjInput, xmlInnerReturn);
                    }
                    else
                    {
                        returnObjInput.Header = new HeaderRequestResponse()
                        {
                            ErrorCode = ((byte)ApiResultCodeEnum.BusinessReject).ToString(),
                            ErrorDesc = xmlInnerReturn
                        };
                        returnObj = returnObjInput;
                    }
                }
                return returnObj;
            }
            else
            {
                OauthService.writeLog(responseMsg_xml.Content.ReadAsStringAsync().Result);
                return null;
            }
        }

        /// <summary>
        /// Edits slip XML before signing. It sets MSG_TYPE and SEQ_ID under ROW/SYSTEM_INFO when
        /// that node exists and strips the first CDATA child from each TT_LOAIDAT and from BODY.
        /// When a share-file base URL is configured and links are given, it appends the full link
        /// URLs to TT_CHUNG/HSPL_VEDAT.
        /// </summary>
        public static string PrepareBeforeKyPhieuChuyen(string inputXML, DataAppendBeforeSignViewModel input)
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(inputXML);

            //SYSTEM_INFO
            XmlNode sysInfoNode = xmlDoc.SelectSingleNode("/DATA/BODY/ROW/SYSTEM_INFO");
            if (sysInfoNode != null)
            {
                insUpdateChildNode(xmlDoc, sysInfoNode, "MSG_TYPE", input.MsgType.ToString());
                insUpdateChildNode(xmlDoc, sysInfoNode, "SEQ_ID", input.SeqId);
            }

            //TT_THUADAT/TT_CHITIET
            XmlNodeList ttThuadatChiTietNodes = xmlDoc.SelectNodes("/DATA/BODY/ROW/TT_THUADAT/TT_CHITIET/TT_LOAIDAT");
            foreach (XmlNode ttThuadatChiTietNode in ttThuadatChiTietNodes)
            {
                removeCdataChildNode(ttThuadatChiTietNode);
            }

            //BODY
            XmlNode bodyNode = xmlDoc.SelectSingleNode("/DATA/BODY");
            // /DATA/BODY must exist: otherwise SelectSingleNode returns null and the foreach in
            // removeCdataChildNode throws NullReferenceException.
            removeCdataChildNode(bodyNode);

            //HSPL_VEDAT
            if (!string.IsNullOrEmpty(OauthService.config.baseUrl_TNMT_ShareFile) && input.LinkShareFiles != null && input.LinkShareFiles.Count() > 0)
            {
                StringBuilder stringBuilder = new StringBuilder();
                foreach (string linkShareFile in input.LinkShareFiles)
                {
                    // Each link gets the configured base as a prefix and ends with a newline; with
                    // base B/ and links x and y, the builder holds B/x and B/y on two lines.
                    stringBuilder.AppendLine(string.Format("{0}{1}", OauthService.config.baseUrl_TNMT_ShareFile, linkShareFile));
                }
                string hsplVeDatStr = string.Empty;
                XmlNode hsplVeDatNode = xmlDoc.SelectSingleNode("/DATA/BODY/ROW/TT_CHUNG/HSPL_VEDAT");
                if (hsplVeDatNode != null)
                {
                    hsplVeDatStr = hsplVeDatNode.InnerText;
                }
                XmlNode ttChungNode = xmlDoc.SelectSingleNode("/DATA/BODY/ROW/TT_CHUNG");
                if (ttChungNode != null)
                {
                    // The new value is the old text, a space, then the link lines, so old text A
                    // gives "A B/x" and "B/y" on the next line. A missing HSPL_VEDAT gives a
                    // leading space and the element is created; a missing TT_CHUNG drops the
                    // links.
                    insUpdateChildNode(xmlDoc, ttChungNode, "HSPL_VEDAT", string.Format("{0} {1}", hsplVeDatStr, stringBuilder.ToString()));
                }
            }
            return xmlDoc.OuterXml;
        }

        /// <summary>
        /// The three public wrappers differ only in the requestType code passed on.
        /// </summary>
        public static string PrepareBeforeGuiPhieuChuyen(string inputXML, DataAppendBeforeSendViewModel input)
        {
            return PrepareBeforeSendRequest(inputXML, input, 1);
        }
        public static string PrepareBeforeTruyVanThongBaoThue(string inputXML, DataAppendBeforeSendViewModel input)
        {
            return PrepareBeforeSendRequest(inputXML, input, 2);
        }
        public static string PrepareBeforeTruyVanNVTC(string inputXML, DataAppendBeforeSendViewModel input)
        {
            return PrepareBeforeSendRequest(inputXML, input, 3);
        }

        //requestType: 1 - Gui phieu chuyen; 2 - truyVanThongBaoThue; 3 - truyVanNghiaVuTaiChinh
        private static string PrepareBeforeSendRequest(string inputXML, DataAppendBeforeSendViewModel input, byte requestType)
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(inputXML);

            //HEADER
            XmlNode headerNode = xmlDoc.SelectSingleNode("/DATA/HEADER");
            if (headerNode != null)
            {
                insUpdateChildNode(xmlDoc, headerNode, "REQUEST_ID", input.RequestId.ToString());
                // InvariantCulture keeps the month abbreviation in English whatever the thread
                // culture is: two-digit day, three-letter month, four-digit year, 24-hour time.
                insUpdateChildNode(xmlDoc, headerNode, "REQUEST_DATE", input.RequestDate.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                insUpdateChildNode(xmlDoc, headerNode, "ORIGINAL_DATE", input.OriginalDate.ToString("dd-MMM-yyyy HH:mm:ss", CultureInfo.InvariantCulture));
                if (requestType == 1)
                {
                    insUpdateChildNode(xmlDoc, headerNode, "NGUOICHUYEN", input.TenNguoiChuyen);
                    // NGAYCHUYEN reuses RequestDate, but as day/month/year with no time.
                    insUpdateChildNode(xmlDoc, headerNode, "NGAYCHUYEN", input.RequestDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                }
                // These three fields are always written empty: an existing value is replaced and a
                // missing element is created.
                insUpdateChildNode(xmlDoc, headerNode, "TRAN_CODE", string.Empty);
                insUpdateChildNode(xmlDoc, headerNode, "ERROR_CODE", string.Empty);
                insUpdateChildNode(xmlDoc, headerNode, "ERROR_DESC", string.Empty);
            }

            if (requestType == 2 || requestType == 3)
            {
                //BODY/ROW_THAMSO
                XmlNode thamSoNode = xmlDoc.SelectSingleNode("/DATA/BODY/ROW/THAMSO");
                if (thamSoNode != null)
                {
                    insUpdateChildNode(xmlDoc, thamSoNode, "MSG_TYPE", input.MsgType.ToString());
                }
            }

            //SECURITY
            OauthService.appendSecurityReq(xmlDoc);
            return xmlDoc.OuterXml;
        }

        /// <summary>
        /// SelectSingleNode with a bare name looks only at direct children and updates the first
        /// match, so later duplicates keep their text. New children are appended last with no
        /// namespace, and InnerText escapes markup characters in valueChild.
        /// </summary>
        private static void insUpdateChildNode(XmlDocument doc, XmlNode parentNode, string tagNameChild, string valueChild)
        {
            XmlNode childNode = parentNode.SelectSingleNode(tagNameChild);
            if (childNode == null)
            {
                childNode = doc.CreateElement(tagNameChild);
                childNode.InnerText = valueChild;
                parentNode.AppendChild(childNode);
            }
            else
            {
                childNode.InnerText = valueChild;
            }
        }

        /// <summary>
        /// The CDATA node is found inside the loop but removed after it. Because of the break, each
        /// call removes at most one CDATA child, and a null parent throws.
        /// </summary>
        private static void removeCdataChildNode(XmlNode parentNode)
        {
            XmlNode childCdataNode = null;
            foreach (XmlNode childNode in parentNode)
            {
                if (childNode.Name == "#cdata-section")
                {
                    childCdataNode = childNode;
                    break;
                }
            }
            if (childCdataNode != null)
                parentNode.RemoveChild(childCdataNode);
        }
    }
}
