/*
 * Saves a WinForms menu strip as an XML document, and writes or reads a DataTable as an XML data
 * file with a schema file beside it. SaveFile builds a root element holding one application
 * element, then SaveItem recurses through each menu level, giving every menu item a dotted order
 * string built from its parent's. ExportData and ReadData find the schema at the same path: the
 * data path with its extension changed to .xsd. ReadData therefore expects the pair of files that
 * ExportData writes.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
namespace Norvovan.Framework.Utils
{
    public class XML
    {
        public XML()
        {
        }
       
        /// <summary>
        /// Element names come from ApplicationCode and each item's Name, so they must be valid XML
        /// names. Otherwise CreateElement throws before any file is touched, and that exception is
        /// not caught here.
        /// </summary>
        public static void SaveFile(string FileName, System.Windows.Forms.MenuStrip mnuName, string ApplicationCode, string ApplicationName, string Order)
        {
            XmlDocument xDoc = new XmlDocument();
            XmlNode mynode = xDoc.CreateNode(XmlNodeType.XmlDeclaration, "", "");
            xDoc.AppendChild(mynode);
            XmlElement mnuRoot = xDoc.CreateElement("", "GIS", "");
            XmlElement ParentNode = xDoc.CreateElement(ApplicationCode);
            ParentNode.SetAttribute("TenChucNang", ApplicationName);
            ParentNode.SetAttribute("ThuTuSapXep", Order);
            // i counts only real menu items, so separators and other non-menu entries leave no
            // gaps in the numbering. For Order "2", the first two menu items get "2.1" and "2.2".
            int i = 0;
            string strSort = "";
            foreach (System.Windows.Forms.ToolStripItem item in mnuName.Items)
            {
                System.Windows.Forms.ToolStripMenuItem mnhientai = null;
                // Casting a non-menu item such as a separator throws; the empty catch leaves
                // mnhientai null, so that item is skipped.
                try
                {
                    mnhientai = (System.Windows.Forms.ToolStripMenuItem)item;
                }
                catch
                {
                }
                if (mnhientai != null)
                {
                    i ++;
                    strSort = Order + "." + i.ToString();
                    SaveItem(mnhientai, xDoc, ParentNode, strSort);
                }
             
            }
            mnuRoot.AppendChild(ParentNode);
            xDoc.AppendChild(mnuRoot);
            // If the user answers No to the overwrite prompt, or the delete fails, the method
            // returns without writing and the built document is discarded.
            if (File.Exists(FileName))
            {
                if (System.Windows.Forms.MessageBox.Show("File " + FileName + " đã tồn tại! " + Environment.NewLine + "Bạn thực sự muốn ghi đè file này!",
                    "Thông báo",
                    System.Windows.Forms.MessageBoxButtons.YesNo,
                    System.Windows.Forms.MessageBoxIcon.Question)
                    == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        // The old file is deleted once the new document is built; if the save
                        // then fails, the old file is gone.
                        File.Delete(FileName);
                    }
                    catch (Exception e)
                    {
                        System.Windows.Forms.MessageBox.Show("Lỗi: " + e.Message, "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            try
            {
                xDoc.Save(FileName);
                System.Windows.Forms.MessageBox.Show("Cập nhật thành công!", "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Lỗi: " + e.Message, "Thông báo", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The element is appended to ParentNode only after all its children are added, so each
        /// element carries its whole subtree. For example, strSort "2.2" gives children "2.2.1",
        /// "2.2.2" and so on, at any depth.
        /// </summary>
        private static  void SaveItem(System.Windows.Forms.ToolStripMenuItem item, XmlDocument xmldoc, XmlElement ParentNode, string strSort)
        {
            XmlElement xNode = xmldoc.CreateElement(item.Name);
            xNode.SetAttribute("TenChucNang", item.Text);
            xNode.SetAttribute("ThuTuSapXep", strSort);
            System.Windows.Forms.ToolStripMenuItem itemchild = null;
            int i = 0;
            string strs = "";
            foreach (System.Windows.Forms.ToolStripItem childItem in item.DropDownItems)
            {
                itemchild = null;
                try
                {
                    itemchild = (System.Windows.Forms.ToolStripMenuItem)childItem;
                }
                catch
                {
                    itemchild = null;
                }
                if (itemchild != null)
                {
                    i++;
                    strs = strSort + "." +i.ToString();
                    SaveItem(itemchild, xmldoc, xNode, strs);
                }
            }
            ParentNode.AppendChild(xNode);
        }


        /// <summary>
        /// Returns false for a blank path or on any exception, including a null path or table. If
        /// the schema write fails after the data write, the data file stays on disk.
        /// </summary>
        public static bool ExportData(DataTable dtTable, string sXMLPath)
        {
            bool bR = false;
            try
            {
                if (sXMLPath.Trim().Equals("")) return bR;
                FileInfo fi = new FileInfo(sXMLPath);
                string sXSDPath = fi.FullName;
                sXSDPath = Path.ChangeExtension(sXSDPath, ".xsd");
                if (!Directory.Exists(fi.DirectoryName) )
                {
                    Directory.CreateDirectory(fi.DirectoryName);
                }
                // The writes need a table name, so an empty name is set on the caller's own table
                // and stays changed after the call.
                if (dtTable.TableName == "") dtTable.TableName = "ExportTable";
                dtTable.WriteXml(sXMLPath);
                dtTable.WriteXmlSchema(sXSDPath);
                bR = true;
            }
            catch
            {
                bR = false;
            }
            return bR;
        }
        /// <summary>
        /// Returns null when the file does not exist or when reading the schema or the data throws.
        /// Otherwise the schema is loaded first, so the data is read into the columns and types it
        /// defines.
        /// </summary>
        public static DataTable ReadData(string sXMLPath)
        {
            System.Data.DataTable  dtTable = null;
            try
            {
                FileInfo fi = new FileInfo(sXMLPath);
                if (!fi.Exists) return  dtTable;
                 string sXSDPath = fi.FullName;
                // Same extension change as in export, so the schema is looked up beside the data
                // file; a missing schema throws and the method returns null.
                sXSDPath = Path.ChangeExtension(sXSDPath, ".xsd");
                dtTable = new DataTable();
                dtTable.ReadXmlSchema(sXSDPath);
                dtTable.ReadXml(sXMLPath);
            }
            catch
            {
                dtTable = null;
            }
            return dtTable;
        }
    }
}
