// Shared set-up of the tests: one UI thread for every form, a temporary ApplicationData and folders,
// the Settings.xml a test starts from, and the answering of the modal boxes the program shows.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using AutoCopier;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AutoCopier.Tests
{
    /// <summary>
    /// A temporary ApplicationData ($XDG_CONFIG_HOME under Mono) with source and destination folders.
    /// Disposing it quits the frmMain still open (a failed test leaves one, whose timers would see the next test's data)
    /// and removes the start-automatically value a test may have left in the HKCU Run key.
    /// </summary>
    internal sealed class TempEnv : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "actest-" + Guid.NewGuid().ToString("N"));
        public string Src => Path.Combine(Root, "src") + "/";
        public string Dst => Path.Combine(Root, "dst") + "/";
        public string AppDir => Path.Combine(Root, "config", "AutoCopier");
        public string ShellLog => Path.Combine(Root, "shell-open.log");
        private readonly string cwd = Environment.CurrentDirectory;

        public TempEnv()
        {
            Directory.CreateDirectory(Src);
            Directory.CreateDirectory(Dst);
            Directory.CreateDirectory(AppDir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
            Environment.SetEnvironmentVariable("SHELL_OPEN_LOG", ShellLog);
        }

        /// <summary>A media file of 3000 bytes holding vText.</summary>
        public string File(string vFolder, string vName, string vText = "media")
        {
            string vPath = Path.Combine(vFolder, vName);
            Directory.CreateDirectory(Path.GetDirectoryName(vPath));
            System.IO.File.WriteAllText(vPath, vText.PadRight(3000, '.'));
            return vPath;
        }

        public AutoCopyItem Rule(string vName, string vKeywords = null)
        {
            return new AutoCopyItem { Name = vName, Keywords = vKeywords ?? vName.Replace(".", ","), SourceLocation = Src, DestinationLocation = Dst };
        }

        /// <summary>Settings.xml written by the program's own MainFunctions.SaveSettings.</summary>
        public void Settings(IEnumerable<AutoCopyItem> vRules, List<HistoryItem> vHistory = null, List<FoundFile> vRecent = null,
            bool vTips = false, int vTimer = 0, bool vStartup = false, int vPercent = 80, bool vReplace = false, string vView = "Rule Contents", string vLastRule = "",
            bool vMinimized = false)
        {
            MainFunctions.SaveSettings(string.Empty, new ArrayList(vRules.ToList()), vTimer, vStartup, false, vReplace, false, "", "", false,
                vTips, false, 0, vMinimized, true, vPercent, vHistory ?? new List<HistoryItem>(), vRecent ?? new List<FoundFile>(), vLastRule,
                false, false, vView, 250, 180, 434, 200, new Point(20, 20), 1000, 650, "8", "Dark");
        }

        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int mkdir(string vPath, int vMode);

        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int rmdir(string vPath);

        private string Framework => Path.Combine(Root, @"C:\Windows\Microsoft.NET\Framework");

        /// <summary>
        /// The folder TVDBManager's constructor lists, C:\Windows\Microsoft.NET\Framework holding v3.5: a relative name
        /// here, made in Root as the working folder by libc (Directory.CreateDirectory would turn the backslashes into folders).
        /// </summary>
        public void DotNet35()
        {
            mkdir(Framework, 493);
            mkdir(Framework + "/v3.5", 493);
            Environment.CurrentDirectory = Root;
        }

        public void Dispose()
        {
            foreach (Form vForm in Ui.IsUiThread ? Application.OpenForms.Cast<Form>().ToList() : new List<Form>())
            {
                if (vForm is frmMain vMain && !vMain.IsDisposed)
                {
                    vMain.Get<System.Windows.Forms.Timer>("tmrMove").Enabled = vMain.tmrProcess.Enabled = vMain.tmrDisplay.Enabled = false;
                    Ui.WaitFor(() => vMain.CurrentWorkerThread == null || !vMain.CurrentWorkerThread.IsAlive);
                    Ui.Quit(vMain);
                }
                vForm.Dispose();
            }
            Environment.CurrentDirectory = cwd;
            Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true)?.DeleteValue("AutoCopier", false);
            rmdir(Framework + "/v3.5");
            rmdir(Framework);
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Runs test bodies on one STA thread, where every form is made and pumped, and answers modal boxes
    /// from a timer on that thread. A modal form no test expected is closed and reported as a failure.
    /// </summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> handlers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private static readonly List<string> unexpected = new List<string>();

        private static Thread thread;

        public static bool IsUiThread => Thread.CurrentThread == thread;

        static Ui()
        {
            thread = new Thread(() =>
            {
                System.Windows.Forms.Timer vTimer = new System.Windows.Forms.Timer { Interval = 100 };
                vTimer.Tick += (s, e) => Poll();
                Application.ThreadException += (s, e) => unexpected.Add("exception in the UI: " + e.Exception);
                vTimer.Start();
                foreach (Action vAction in work.GetConsumingEnumerable())
                {
                    vAction();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(Action vBody)
        {
            Exception vError = null;
            ManualResetEventSlim vDone = new ManualResetEventSlim();
            work.Add(() =>
            {
                try
                {
                    handlers.Clear();
                    unexpected.Clear();
                    vBody();
                    Assert.True(unexpected.Count == 0, "unexpected: " + string.Join("\n", unexpected));
                }
                catch (Exception ex) { vError = ex; }
                finally { vDone.Set(); }
            });
            Assert.True(vDone.Wait(TimeSpan.FromSeconds(100)), "UI thread blocked");
            if (vError != null)
            {
                ExceptionDispatchInfo.Capture(vError).Throw();
            }
        }

        private static void Poll()
        {
            foreach (Form vForm in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!vForm.Visible || vForm.Tag as string == "handled")
                {
                    continue;
                }
                var vHandler = handlers.FirstOrDefault(h => h.Key(vForm));
                if (vHandler.Value != null)
                {
                    handlers.Remove(vHandler);
                    vForm.Tag = "handled";
                    try
                    {
                        vHandler.Value(vForm);
                    }
                    catch (Exception ex)
                    {
                        unexpected.Add("handler of " + vForm.Text + ": " + ex);
                        vForm.Close();
                    }
                }
                else if (vForm.Modal)
                {
                    unexpected.Add(vForm.GetType().Name + ": " + vForm.Text + " " + BoxText(vForm));
                    vForm.Tag = "handled";
                    vForm.Close();
                }
            }
        }

        /// <summary>Runs vAction on the next visible form vMatch accepts (once).</summary>
        public static void On(Func<Form, bool> vMatch, Action<Form> vAction)
        {
            handlers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(vMatch, vAction));
        }

        public static void On<T>(Action<T> vAction) where T : Form
        {
            On(f => f is T, f => vAction((T)f));
        }

        /// <summary>
        /// Answers the next message box whose text holds vText with vAnswer; the list returned gets its text.
        /// </summary>
        public static List<string> Box(string vText, DialogResult vAnswer = DialogResult.OK)
        {
            List<string> vSeen = new List<string>();
            On(f => BoxText(f)?.Contains(vText) == true, f =>
            {
                vSeen.Add(BoxText(f));
                f.DialogResult = vAnswer;
            });
            return vSeen;
        }

        public static string BoxText(Form vForm)
        {
            FieldInfo vField = vForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return vField?.GetValue(vForm) as string;
        }

        public static void WaitFor(Func<bool> vCondition, int vSeconds = 20)
        {
            Stopwatch vWatch = Stopwatch.StartNew();
            while (!vCondition())
            {
                Assert.True(vWatch.Elapsed.TotalSeconds < vSeconds, "timed out waiting; open forms: "
                    + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.Name + (f.Visible ? "+" : "-"))));
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Pump(int vMilliseconds)
        {
            Stopwatch vWatch = Stopwatch.StartNew();
            WaitFor(() => vWatch.ElapsedMilliseconds > vMilliseconds);
        }

        public static T Get<T>(this object vObject, string vField)
        {
            return (T)vObject.GetType().GetField(vField, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(vObject);
        }

        public static void Set(this object vObject, string vField, object vValue)
        {
            vObject.GetType().GetField(vField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vObject, vValue);
        }

        public static object Call(this object vObject, string vMethod, params object[] vArgs)
        {
            return vObject.GetType().GetMethod(vMethod, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(vObject, vArgs);
        }

        public static void Press(this frmMain vMain, string vItem)
        {
            vMain.Get<ToolStripItem>(vItem).PerformClick();
        }

        private static string served = "1.0.0.0";

        /// <summary>The update server as a proxy on 127.0.0.1 (GetWebData goes through http_proxy): it serves `served` and some changes.</summary>
        private static readonly Lazy<int> proxyPort = new Lazy<int>(() =>
        {
            TcpListener vListener = new TcpListener(IPAddress.Loopback, 0);
            vListener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        using (TcpClient vClient = vListener.AcceptTcpClient())
                        {
                            StreamReader vReader = new StreamReader(vClient.GetStream());
                            string vRequest = vReader.ReadLine();
                            while (!string.IsNullOrEmpty(vReader.ReadLine())) { }
                            string vBody = vRequest.Contains("/Apps/AutoCopier/latestversion.txt") ? served : "Faster copies.";
                            byte[] vReply = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + vBody.Length + "\r\nConnection: close\r\n\r\n" + vBody);
                            vClient.GetStream().Write(vReply, 0, vReply.Length);
                        }
                    }
                    catch (IOException) { }
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)vListener.LocalEndpoint).Port;
        });

        /// <summary>Points GetWebData's requests (Mono caches the proxy of http_proxy at the first request) at the stand-in serving vVersion.</summary>
        public static void UpdateServer(string vVersion)
        {
            served = vVersion;
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", proxyPort.Value);
        }

        /// <summary>Shows frmMain as the program does and waits for the contents search it starts.</summary>
        public static frmMain Start()
        {
            frmMain vMain = new frmMain();
            // Mono runs Load inside the creation of the handle, where InvokeRequired is still false on every
            // thread, so the contents search Load starts would touch the lists, and pump the window's messages,
            // from its own thread (a fault of the program under Mono, reported): the handles are made first.
            foreach (Control vControl in new[] { vMain }.Concat(AllControls(vMain)))
            {
                IntPtr vHandle = vControl.Handle;
            }
            vMain.Show();
            Settle(vMain);
            return vMain;
        }

        /// <summary>
        /// Waits for the contents search to end, then pumps until its results are shown.
        /// </summary>
        public static void Settle(frmMain vMain)
        {
            Thread vWorker = vMain.CurrentWorkerThread;
            Assert.True(vWorker == null || vWorker.Join(TimeSpan.FromSeconds(20)), "contents search still running");
            WaitFor(() => (vMain.CurrentWorkerThread == null || !vMain.CurrentWorkerThread.IsAlive) && !vMain.Get<Panel>("pnlWorking").Visible);
            Assert.False(vMain.Get<Panel>("pnlWorking").Visible, vMain.CurrentWorkerThread?.ThreadState.ToString());
            Pump(100);
        }

        public static IEnumerable<Control> AllControls(Control vParent)
        {
            return vParent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        public static List<string> Rows(this frmMain vMain)
        {
            return vMain.Get<ListView>("lstRuleContents").Items.Cast<ListViewItem>().Select(i => i.ToolTipText).ToList();
        }

        public static string Activity(this frmMain vMain)
        {
            return vMain.Get<RichTextBox>("txtActivity").Text;
        }

        /// <summary>Quit as File > Exit does (saves the settings), and the forms frmMain keeps.</summary>
        public static void Quit(frmMain vMain)
        {
            if (!vMain.IsDisposed)
            {
                vMain.Call("Quit");
            }
            vMain.frmSettings.Dispose();
            vMain.Get<Form>("frmTips").Dispose();
            Pump(50);
        }
    }
}
