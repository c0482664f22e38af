/*
 * Test helpers that drive the program's forms through their event methods, plus a local web server
 * that answers the update check. Tests run one at a time because they share Program.Context(), the
 * data folder and WebRequest.DefaultWebProxy.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using AppShell;
using StringTables;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GarsaRa.Tests
{
    // Finds and drives the program's forms the way a user would reach them.
    static class Ui
    {
        public const string FontName = "DejaVu Sans";

        // The program's settings back to their defaults, and an empty data folder.
        public static Settings Fresh()
        {
            // Only files are deleted; the folder itself stays.
            foreach (string file in Directory.GetFiles(Program.DataFolder()))
                File.Delete(file);
            Settings settings = Program.Context();
            // Copies every public field's default from a new Settings onto the shared object, so
            // forms built later see defaults without a settings file; properties are not reset.
            foreach (FieldInfo field in typeof(Settings).GetFields())
                field.SetValue(settings, field.GetValue(new Settings()));
            // Off here so that no test reaches the network unless it turns the check on.
            settings.CheckUpdates = false;
            return settings;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants; Single throws when the name matches no control or more
            // than one.
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static string Status(MainForm form, string label)
        {
            return Find<StatusStrip>(form, StringTable.GetString44()).Items[label].Text;
        }

        // Picks <item> from the main window's menu and runs <action> on the dialog it opens.
        public static void WhileModal<T>(MainForm form, string item, Action<T> action) where T : Form
        {
            // ShowDialog blocks inside PerformClick but runs its own message loop. That loop's
            // Idle event finds the visible dialog, unsubscribes so the action runs once, and runs
            // it. A failing action is captured and the dialog is closed so that ShowDialog
            // returns, then the error is rethrown below with its original stack. An action that
            // never closes the dialog keeps PerformClick from returning.
            ExceptionDispatchInfo error = null;
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null)
                    return;
                Application.Idle -= idle;
                try { action(dialog); }
                catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); dialog.Close(); }
            };
            Application.Idle += idle;
            Find<DropDownButton>(form, StringTable.GetString34()).DropDownMenu.Items[item].PerformClick();
            error?.Throw();
        }

        // What the window system does when the user brings the window to the front.
        public static void Activate(Form form)
        {
            // Calls the protected OnActivated directly, raising Activated without the window
            // needing focus.
            typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty });
        }

        // True when the box refuses the key.
        public static bool Refuses(TextBox box, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            // OnKeyPress raises KeyPress for the box's handlers; Handled set by any of them means
            // the key is refused.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
            return e.Handled;
        }

        public static void Click(Control control, Point point)
        {
            // Passes MouseEventArgs as the EventArgs, so a Click handler that casts it gets the
            // position.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public static void Pump(Func<bool> until)
        {
            // Runs at most 200 rounds of 25 ms, about five seconds, processing messages between
            // checks; it returns without failing if the condition never holds.
            for (int i = 0; i < 200 && !until(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(25);
            }
        }
    }

    // A web server on 127.0.0.1 that answers every request, proxy requests too, with a page naming <version>;
    // the update check reaches it as its proxy.
    sealed class VersionPage : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port.
        /// </summary>
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Kept so that Dispose can restore it.
        /// </summary>
        private readonly IWebProxy proxy = WebRequest.DefaultWebProxy;
        /// <summary>
        /// Incremented on pool threads, hence Interlocked.
        /// </summary>
        public int Requests;

        public VersionPage(string version)
        {
            listener.Start();
            // Requests that use the default proxy go to this listener, whatever host they name.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
            // For null, the port is closed right after being chosen, so requests get no answer.
            if (version == null)
                listener.Stop();
            else
                listener.BeginAcceptTcpClient(Answer, version);
        }

        private void Answer(IAsyncResult result)
        {
            // After Stop, the pending accept's callback finds the listener disposed, and that
            // exception is swallowed.
            try
            {
                using (TcpClient client = listener.EndAcceptTcpClient(result))
                using (NetworkStream stream = client.GetStream())
                {
                    // The next accept is posted before this one is served, so every later request
                    // is answered too.
                    listener.BeginAcceptTcpClient(Answer, result.AsyncState);
                    StringBuilder request = new StringBuilder();
                    // Reads byte by byte up to the blank line that ends the headers; any body is
                    // ignored.
                    while (!request.ToString().EndsWith("\r\n\r\n"))
                        request.Append((char)stream.ReadByte());
                    Interlocked.Increment(ref Requests);
                    byte[] page = Encoding.ASCII.GetBytes("<html><p>Current version: <version>" + result.AsyncState + "</version></p></html>");
                    // HTTP/1.0 with Content-Length, so the client knows where the page ends.
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Type: text/html\r\nContent-Length: " + page.Length + "\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(page, 0, page.Length);
                }
            }
            catch (ObjectDisposedException) { }
        }

        public void Dispose()
        {
            // Stopping ends the accept loop, and the saved proxy is put back for later tests.
            listener.Stop();
            WebRequest.DefaultWebProxy = proxy;
        }
    }
}
