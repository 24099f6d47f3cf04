using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using NortaTor.Classes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NortaTor.Tests
{
    /// <summary>
    /// The stand-in exchange (stubs/Exchange) as its own process on a free loopback port; the address setting points
    /// the program at it. One per test run.
    /// </summary>
    public static class StandIn
    {
        static Process process;
        public static string Url { get; private set; }

        static string RepoRoot([System.Runtime.CompilerServices.CallerFilePath] string file = "") =>
            Path.GetFullPath(Path.Combine(Path.GetDirectoryName(file), "..", ".."));

        public static void Start()
        {
            if (process != null) return;
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string root = RepoRoot();
            string exe = Directory.GetFiles(Path.Combine(root, "stubs", "Exchange", "bin"), "Exchange.exe", SearchOption.AllDirectories).First();
            // Its own pipes: a child holding the test host's output open would keep the test run from ending.
            process = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port}")
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            });
            process.OutputDataReceived += (s, e) => { };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { try { process.Kill(); } catch { } };
            Url = "http://127.0.0.1:" + port;
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", port)) break; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            Environment.SetEnvironmentVariable(ExchangeUrl.Variable, Url);
            ExchangeUrl.ApplySetting();
        }
    }

    /// <summary>
    /// One UI thread with a running message loop for the whole test run, as the program's own Application.Run gives:
    /// timers fire and awaits come back on it. Tests hand their work to it and wait for what the user would see.
    /// </summary>
    public static class Ui
    {
        static Form host;
        public static readonly System.Collections.Concurrent.ConcurrentQueue<Exception> Errors = new System.Collections.Concurrent.ConcurrentQueue<Exception>();

        static Ui()
        {
            // The thread touches no static of this class: it runs while the class is being initialised.
            var ready = new ManualResetEvent(false);
            Form form = null;
            var thread = new Thread(() =>
            {
                // An exception a handler lets through is kept for the tests instead of Mono's exception dialog.
                Application.ThreadException += (s, e) => Errors.Enqueue(e.Exception);
                form = new Form { ShowInTaskbar = false };
                var handle = form.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            host = form;
        }

        public static T Run<T>(Func<T> f) => (T)host.Invoke(f);
        public static void Run(Action a) => host.Invoke(a);
        /// <summary>Starts the action on the UI thread without waiting for it (for code that opens a modal box).</summary>
        public static void Post(Action a) => host.BeginInvoke(a);

        public static void WaitUntil(Func<bool> condition, string what, int seconds = 30)
        {
            var sw = Stopwatch.StartNew();
            while (sw.Elapsed.TotalSeconds < seconds)
            {
                if (Run(condition)) return;
                Thread.Sleep(100);
            }
            throw new TimeoutException("Timed out waiting for: " + what);
        }

        /// <summary>Closes the first open message box and returns its text (null when none is open).</summary>
        public static string CloseMessageBox(DialogResult result = DialogResult.OK) => Run(() =>
        {
            var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            if (box == null) return null;
            // Mono's message box paints its text; the text is kept in a field of the box.
            var field = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            string text = box.Text + ": " + field?.GetValue(box);
            box.DialogResult = result;
            box.Close();
            return text;
        });

        public static System.Collections.Generic.IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (var g in AllControls(child)) yield return g;
            }
        }
    }
}
