using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using UI01;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UI01.Tests
{
    /// <summary>
    /// Runs a FormMain on one UI thread shared by all tests, with a fresh Ctrl_Profile, and drives
    /// it from the test thread. UI01_PORT names the meter stand-in's port.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        static Form host;
        static Thread uiThread;
        public FormMain Form;
        public static readonly string Port = Environment.GetEnvironmentVariable("UI01_PORT") ?? "/tmp/ui01-port";
        public static readonly BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        // Started from the first Ui, not from a static constructor: the UI thread reads the
        // class's static fields, which would wait for that constructor to end.
        static void StartHost()
        {
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread t = new Thread(() =>
            {
                uiThread = Thread.CurrentThread;
                host = new Form { ShowInTaskbar = false };
                IntPtr handle = host.Handle;
                host.Load += delegate { host.Hide(); ready.Set(); };
                Application.Run(host);
            });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.WaitOne();
        }

        public Ui()
        {
            if (host == null)
                StartHost();
            Do(() =>
            {
                Modbus_Poll.modbus.Close();
                Modbus_Poll.modbus.CheckStationID = true;
                Ctrl_Profile.ctrl = new Ctrl_Profile { portName = Port, portReadTimeout = 300 };
                Form = new FormMain();
                Form.Show();
            });
        }

        /// <summary>Runs on the UI thread and waits; a call that a modal dialog holds up fails
        /// the test instead of hanging it.</summary>
        public T Do<T>(Func<T> f)
        {
            if (Thread.CurrentThread == uiThread) return f();
            IAsyncResult r = host.BeginInvoke(f);
            if (!r.AsyncWaitHandle.WaitOne(20000))
                throw new TimeoutException("the UI thread is held up; open: " + string.Join(", ",
                    Application.OpenForms.Cast<Form>().Select(o => o.GetType().Name + " " + o.Text)));
            return (T)host.EndInvoke(r);
        }
        public void Do(Action a) { Do(() => { a(); return 0; }); }
        /// <summary>Starts an action that may open a modal dialog, without waiting for it.</summary>
        public void Post(Action a) { host.BeginInvoke(a); }

        public T Get<T>(string name) where T : Control
        {
            return Do(() => (T)Form.Controls.Find(name, true).Single());
        }

        public object Field(string name) { return Do(() => typeof(FormMain).GetField(name, Any).GetValue(Form)); }
        public void SetField(string name, object value) { Do(() => typeof(FormMain).GetField(name, Any).SetValue(Form, value)); }
        public object Call(string name, params object[] args)
        {
            return Do(() => typeof(FormMain).GetMethods(Any).Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(Form, args));
        }

        public ToolStripMenuItem Menu(string name)
        {
            Func<ToolStripItemCollection, System.Collections.Generic.IEnumerable<ToolStripMenuItem>> all = null;
            all = items => items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(all(i.DropDownItems)));
            return Do(() => all(Form.MainMenuStrip.Items).Single(i => i.Name == name));
        }
        public void Click(string menuItem) { ToolStripMenuItem m = Menu(menuItem); Do(() => m.PerformClick()); }
        public void ClickButton(string name) { Button b = Get<Button>(name); Do(() => b.PerformClick()); }

        /// <summary>Waits for a condition checked on the UI thread.</summary>
        public void Until(Func<bool> condition, int ms = 8000)
        {
            for (int t = 0; t < ms; t += 50)
            {
                if (Do(condition)) return;
                Thread.Sleep(50);
            }
            throw new TimeoutException("condition not met");
        }

        /// <summary>Waits for an open form other than the main window (a dialog or message box).</summary>
        public Form Dialog(int ms = 8000)
        {
            Form found = null;
            Until(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != host && f != Form && f.Visible)) != null, ms);
            return found;
        }

        /// <summary>Closes the next dialog or message box with the given result; returns its
        /// caption and message.</summary>
        public string Answer(DialogResult result = DialogResult.OK)
        {
            Form d = Dialog();
            return Do(() =>
            {
                FieldInfo text = d.GetType().GetField("msgbox_text", Any);
                string s = d.Text + ": " + (text != null ? text.GetValue(d) : string.Join(" ", d.Controls.Cast<Control>().Select(c => c.Text)));
                d.DialogResult = result;
                return s;
            });
        }

        /// <summary>Types a path into the open file dialog and confirms it.</summary>
        public void ChooseFile(string path)
        {
            Form d = Dialog();
            Do(() =>
            {
                Func<Control, System.Collections.Generic.IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(all(k)));
                all(d).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                all(d).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open").PerformClick();
            });
        }

        /// <summary>Sets a dialog's control and clicks its button.</summary>
        public void Fill(Form d, string control, string text, string button = "buttonOK")
        {
            Do(() => { d.Controls.Find(control, true).Single().Text = text; ((Button)d.Controls.Find(button, true).Single()).PerformClick(); });
        }

        /// <summary>Holds a PressButtonEx down for ms, then releases it, as a user would.</summary>
        public void Hold(string name, int ms, MouseButtons button = MouseButtons.Left)
        {
            Button b = Get<Button>(name);
            MethodInfo down = typeof(Control).GetMethod("OnMouseDown", Any), up = typeof(Control).GetMethod("OnMouseUp", Any);
            MouseEventArgs e = new MouseEventArgs(button, 1, 5, 5, 0);
            Do(() => down.Invoke(b, new object[] { e }));
            Thread.Sleep(ms);
            Post(() => up.Invoke(b, new object[] { e }));
        }

        /// <summary>Opens the stand-in's port through Interface > Open, as the user does.</summary>
        public void Connect()
        {
            Click("openToolStripMenuItem");
            Until(() => Ctrl_Profile.ctrl.portOpen);
        }

        public void Select(string tab)
        {
            TabControl tabs = Get<TabControl>("tabControlMain");
            Do(() => tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(p => p.Name == tab));
        }

        /// <summary>Reads meter registers through a second master on the same port.</summary>
        public ushort[] Regs(int address, int count)
        {
            ushort[] r = new ushort[count];
            Assert.True(Do(() => Modbus_Poll.modbus.ReadUInt16(1, address, (ushort)count, ref r)), "read " + address);
            return r;
        }

        /// <summary>Closes every window the test left open, dialogs first, and the port.</summary>
        public void Dispose()
        {
            for (int i = 0; i < 20; i++)
            {
                IAsyncResult r = host.BeginInvoke((Action)(() =>
                {
                    Form f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o != host);
                    if (f != null && f.Modal) f.DialogResult = DialogResult.Cancel;
                    else if (f != null) f.Close();
                }));
                r.AsyncWaitHandle.WaitOne(5000);
                if (Do(() => Application.OpenForms.Cast<Form>().All(o => o == host))) break;
            }
            Do(() => Modbus_Poll.modbus.Close());
        }

        public static string TempFile(string name)
        {
            string p = Path.Combine(Path.GetTempPath(), "ui01-test-" + name);
            if (File.Exists(p)) File.Delete(p);
            return p;
        }
    }
}
