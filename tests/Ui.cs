using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// One UI thread with a message loop for all tests. Code runs on it, and the windows it opens
    /// are answered as a user would: each queued answer in turn waits for a window it accepts.
    /// </summary>
    public static class Ui
    {
        static readonly Queue<Func<Form, bool>> Pending = new Queue<Func<Form, bool>>();
        static Control invoker;
        static readonly ManualResetEventSlim Ready = new ManualResetEventSlim();
        public static readonly List<string> Messages = new List<string>();

        static Ui()
        {
            // The thread touches these statics, so it may not be waited for here, in the type's
            // initializer: Invoker waits for it instead.
            var thread = new Thread(() =>
            {
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => AnswerOpenWindows();
                timer.Start();
                invoker = new Control();
                invoker.CreateControl();
                Ready.Set();
                // Application.Exit ends the loop (the programs call it); the next one starts at once.
                // Mono leaves a plain SynchronizationContext behind, so each loop gets the one a
                // program's UI thread has, which 002's AppContext keeps.
                while (true)
                {
                    SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                    Application.Run();
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        static Control Invoker
        {
            get
            {
                Ready.Wait();
                return invoker;
            }
        }

        static void AnswerOpenWindows()
        {
            lock (Pending)
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    if (Pending.Count > 0 && form.Visible && Pending.Peek()(form)) Pending.Dequeue();
        }

        /// <summary>Runs body on the UI thread and waits until it and the answers are done.</summary>
        public static T Run<T>(Func<T> body, params Func<Form, bool>[] answers)
        {
            T result = Start(body, answers);
            WaitFor(() => Pending.Count == 0, "the windows were not answered");
            return result;
        }

        public static void Run(Action body, params Func<Form, bool>[] answers) => Run(() => { body(); return 0; }, answers);

        /// <summary>Runs body on the UI thread; the answers wait for windows that open later too.</summary>
        public static T Start<T>(Func<T> body, params Func<Form, bool>[] answers)
        {
            lock (Pending) foreach (var answer in answers) Pending.Enqueue(answer);
            T result = default(T);
            Exception error = null;
            var done = new ManualResetEventSlim();
            Invoker.BeginInvoke((Action)(() =>
            {
                try { result = body(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            }));
            Assert.True(done.Wait(TimeSpan.FromMinutes(2)), "the UI did not finish");
            if (error != null) throw new Exception("UI code failed", error);
            return result;
        }

        public static void Start(Action body, params Func<Form, bool>[] answers) => Start(() => { body(); return 0; }, answers);

        /// <summary>Waits until condition, read on the UI thread, holds.</summary>
        public static void WaitFor(Func<bool> condition, string what = "the UI did not reach the expected state")
        {
            var until = DateTime.Now.AddSeconds(90);
            while (!(bool)Invoker.Invoke(condition))
            {
                Assert.True(DateTime.Now < until, what);
                Thread.Sleep(100);
            }
        }

        public static T Read<T>(Func<T> read) => (T)Invoker.Invoke(read);

        public static Form OpenForm(string name) => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == name && f.Visible);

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
            var field = form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Messages.Add(field?.GetValue(form) as string ?? form.Text);
            buttons.First(b => b.Text.Replace("&", "").StartsWith(button)).PerformClick();
            return true;
        };

        public static void Click(Control parent, string name) => ((Button)parent.Controls.Find(name, true)[0]).PerformClick();
    }
}
