// Stand-in for Windows' certificate picker (System.Security's X509Certificate2UI), whose
// SelectFromCollection throws NotImplementedException under Mono. A small modal list of the
// collection's certificates with OK and Cancel; compiled into the projects that call it on
// Linux builds only, where this internal type takes the place of the imported one.
using System.Windows.Forms;

namespace System.Security.Cryptography.X509Certificates
{
    internal static class X509Certificate2UI
    {
        public static X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string title, string message, X509SelectionFlag selectionFlag)
        {
            var selected = new X509Certificate2Collection();
            using (var form = new Form { Name = "X509Certificate2UI", Text = title ?? "Windows Security", Width = 560, Height = 320, StartPosition = FormStartPosition.CenterScreen, TopMost = true })
            {
                var label = new Label { Text = message ?? "Select a certificate", Dock = DockStyle.Top, Height = 24 };
                // An undefined selectionFlag gives a single-select list in this stub, unlike the
                // Windows class, which throws ArgumentException for a value outside the enum.
                var list = new ListView { Name = "listCertificates", View = View.Details, FullRowSelect = true, HideSelection = false, Dock = DockStyle.Fill, MultiSelect = selectionFlag == X509SelectionFlag.MultiSelection };
                list.Columns.Add("Issued to", 200);
                list.Columns.Add("Issued by", 200);
                list.Columns.Add("Expiration", 120);
                foreach (X509Certificate2 certificate in certificates)
                {
                    var item = new ListViewItem(new[] { certificate.GetNameInfo(X509NameType.SimpleName, false), certificate.GetNameInfo(X509NameType.SimpleName, true), certificate.NotAfter.ToShortDateString() }) { Tag = certificate };
                    list.Items.Add(item);
                }
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                var cancel = new Button { Name = "buttonCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
                var ok = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                form.Controls.Add(list);
                form.Controls.Add(label);
                form.Controls.Add(buttons);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach (ListViewItem item in list.SelectedItems)
                    {
                        selected.Add((X509Certificate2)item.Tag);
                    }
                }
            }
            return selected;
        }
    }
}
