/*
 * Checks the XML helpers. A DataTable saved by ExportData must leave a schema file beside it and
 * read back with typed columns. SaveFile must write a menu as a tree with numbered order
 * attributes, and runs on the shared UI thread because queued answers click the message boxes it
 * shows.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using XML = Norvovan.Framework.Utils.XML;

namespace Tests
{
    public class UtilsXmlTests
    {
        [Fact]
        public void Table_exports_with_schema_and_reads_back_typed()
        {
            var table = new DataTable();
            table.Columns.Add("Ma", typeof(int));
            table.Columns.Add("Ten", typeof(string));
            table.Rows.Add(7, "Phòng A");
            // The random folder does not exist yet, so the export has to create it.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "phong.xml");
            Assert.True(XML.ExportData(table, path));
            // The schema is expected beside the data, with the same name and an .xsd extension.
            Assert.True(System.IO.File.Exists(Path.ChangeExtension(path, ".xsd")));
            var read = XML.ReadData(path);
            Assert.Equal(typeof(int), read.Columns["Ma"].DataType);
            Assert.Equal("Phòng A", read.Rows[0]["Ten"]);
            // A missing file must give null, and a blank path must give false rather than an
            // exception.
            Assert.Null(XML.ReadData(path + ".missing"));
            Assert.False(XML.ExportData(table, " "));
        }

        [Fact]
        public void Menu_is_saved_as_a_numbered_tree_and_kept_when_overwrite_is_declined()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            Ui.Run(() =>
            {
                var menu = new MenuStrip();
                var file = new ToolStripMenuItem("Tệp") { Name = "mnuTep" };
                file.DropDownItems.Add(new ToolStripMenuItem("Mở") { Name = "mnuMo" });
                file.DropDownItems.Add(new ToolStripSeparator());
                file.DropDownItems.Add(new ToolStripMenuItem("Đóng") { Name = "mnuDong" });
                menu.Items.Add(file);
                menu.Items.Add(new ToolStripMenuItem("Trợ giúp") { Name = "mnuTroGiup" });
                XML.SaveFile(path, menu, "APP", "Ứng dụng", "2");
            }, Ui.Answer("OK"));
            var doc = new XmlDocument();
            doc.Load(path);
            Assert.Equal("Ứng dụng", doc.SelectSingleNode("/GIS/APP/@TenChucNang").Value);
            // Separators are not counted: Đóng is the third drop-down item but is numbered 2.1.2
            // under 2.1.
            Assert.Equal("2.1.2", doc.SelectSingleNode("/GIS/APP/mnuTep/mnuDong/@ThuTuSapXep").Value);
            Assert.Equal("2.2", doc.SelectSingleNode("/GIS/APP/mnuTroGiup/@ThuTuSapXep").Value);

            System.IO.File.WriteAllText(path, "cũ");
            // Answering No when asked to overwrite must leave the old content in place.
            Ui.Run(() => XML.SaveFile(path, new MenuStrip(), "APP", "Ứng dụng", "2"), Ui.Answer("No"));
            Assert.Equal("cũ", System.IO.File.ReadAllText(path));

            // A menu item that cannot be saved fails before the old file is touched.
            var unnamed = Assert.Throws<System.Exception>(() => Ui.Run(() =>
            {
                var menu = new MenuStrip();
                menu.Items.Add(new ToolStripMenuItem("Không tên"));
                XML.SaveFile(path, menu, "APP", "Ứng dụng", "2");
            }));
            // Ui.Start wraps a failure on the UI thread in an Exception, so the ArgumentException
            // from the unnamed item is its inner exception.
            Assert.IsAssignableFrom<System.ArgumentException>(unnamed.InnerException);
            Assert.Equal("cũ", System.IO.File.ReadAllText(path));
        }
    }
}
