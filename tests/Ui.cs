using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs code on one UI thread and answers the windows it opens as a user would: each answer
    /// in turn waits for a window it accepts and acts on it.
    /// </summary>
    public static class Ui
    {
        static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        public static readonly List<string> Messages = new List<string>();

        static Ui()
        {
            var thread = new Thread(() => { foreach (var action in Work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static T Run<T>(Func<T> body, params Func<Form, bool>[] answers)
        {
            T result = default(T);
            Exception error = null;
            var done = new ManualResetEventSlim();
            var pending = new Queue<Func<Form, bool>>(answers);
            Work.Add(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        if (pending.Count > 0 && form.Visible && pending.Peek()(form)) pending.Dequeue();
                };
                timer.Start();
                try { result = body(); }
                catch (Exception ex) { error = ex; }
                finally { timer.Dispose(); done.Set(); }
            });
            Assert.True(done.Wait(TimeSpan.FromMinutes(2)), "the UI did not finish");
            if (error != null) throw new Exception("UI code failed", error);
            Assert.Empty(pending);
            return result;
        }

        public static void Run(Action body, params Func<Form, bool>[] answers) => Run(() => { body(); return 0; }, answers);

        /// <summary>Picks the test certificate in the certificate picker and presses OK.</summary>
        public static Func<Form, bool> PickCertificate(string thumbprint) => form =>
        {
            if (form.Name != "X509Certificate2UI") return false;
            var list = (ListView)form.Controls.Find("listCertificates", true)[0];
            foreach (ListViewItem item in list.Items)
                item.Selected = ((System.Security.Cryptography.X509Certificates.X509Certificate2)item.Tag).Thumbprint == thumbprint;
            Click(form, "buttonOK");
            return true;
        };

        public static Func<Form, bool> CancelPicker => form =>
        {
            if (form.Name != "X509Certificate2UI") return false;
            Click(form, "buttonCancel");
            return true;
        };

        /// <summary>Reads a message box and answers it with the button whose text starts with <paramref name="button"/>.</summary>
        public static Func<Form, bool> Answer(string button) => form =>
        {
            var buttons = form.Controls.OfType<Button>().ToList();
            if (!form.GetType().Name.Contains("MessageBox") || buttons.Count == 0) return false;
            var text = string.Join(" ", form.Controls.OfType<Control>().Where(c => !(c is Button)).Select(c => c.Text));
            Messages.Add(form.Text + ": " + (text.Trim().Length > 0 ? text : MessageText(form)));
            buttons.First(b => b.Text.Replace("&", "").StartsWith(button)).PerformClick();
            return true;
        };

        static string MessageText(Form form)
        {
            var field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            return field?.GetValue(form) as string ?? "";
        }

        public static void Click(Control parent, string name) => ((Button)parent.Controls.Find(name, true)[0]).PerformClick();
    }
}
