/*
 * Shared support for the tests. Ui runs each test body on one STA thread fed from a queue, pumps
 * messages while waiting, and reaches private fields and OnClick by reflection. StandIns finds the
 * stubs folder, picks free ports, and starts and stops the Python web server, the socat pty pair
 * and the Python device. Responder is an HttpListener inside the test process that records each
 * call's name and form fields and answers through a given function. Parallel test runs are turned
 * off for the assembly, because tests share static Common state, the fixed pty paths and the
 * single UI thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using TalviVia.MyClass;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TalviVia.Tests
{
    /// <summary>
    /// Runs the tests' window work on one UI thread, from the program's folder (Res/Languages,
    /// Res/DATA) with the stored language set back to CN.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Work for the UI thread, taken one action at a time in the order it was added.
        /// </summary>
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            // Relative paths such as Res/Languages then resolve against the program's folder.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // A background thread, so it does not keep the test process alive. The apartment is
            // set to STA before Start, since WinForms windows need it.
            Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            // Written on the UI thread and read here after done is set.
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try
                {
                    // Each body starts with CN loaded, whatever the previous test switched to.
                    Common.LoadLanguage("CN");
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    // Copied to a list first, because disposing a form removes it from OpenForms
                    // during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        form.Dispose();
                    }
                    done.Set();
                }
            });
            // After 3 minutes the assertion fails, even if the UI thread is still busy with the
            // body.
            Assert.True(done.Wait(TimeSpan.FromMinutes(3)), "the window work hung");
            if (error != null)
            {
                // Rethrown with its original stack, so xUnit reports where the body failed.
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// Pumps the window messages until done holds.
        /// </summary>
        public static void WaitFor(Func<bool> done, int seconds = 30)
        {
            // Only meant for use inside Run. DoEvents pumps the calling thread's messages, and
            // that thread owns the forms. The default limit is 30 seconds.
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            // Private instance fields only. A name that does not exist gives a null FieldInfo and
            // therefore a NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Click(Control control)
        {
            // Calls the protected OnClick, which raises the Click handlers without a mouse.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        public static string Hint(string key)
        {
            // Reads from the language currently loaded, so it follows each LoadLanguage call.
            return (string)Common.Lang_H[key];
        }
    }

    /// <summary>
    /// The stand-ins from stubs/ that the tests start: the web service, the serial line and the
    /// device.
    /// </summary>
    static class StandIns
    {
        /// <summary>
        /// The socat links. Stop deletes both after each use.
        /// </summary>
        public const string Port = "/dev/ttyUSB8";
        public const string DeviceEnd = "/tmp/talvivia-test-device";
        public static readonly string Stubs = FindStubs();

        private static string FindStubs()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the base folder until it finds one that holds a stubs folder. The
            // trailing '/' is removed so GetDirectoryName moves up a level.
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            return Path.Combine(dir, "stubs");
        }

        public static int FreePort()
        {
            // Port 0 lets the system choose. The listener is stopped at once, so the port is free
            // but not reserved.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static Process Start(string file, string arguments)
        {
            return Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false });
        }

        public static void Stop(params Process[] processes)
        {
            // Null and already exited processes are skipped.
            foreach (Process process in processes.Where(p => p != null && !p.HasExited))
            {
                process.Kill();
                process.WaitForExit();
            }
            // Deleting a path that does not exist does not throw, so this also runs when no line
            // was started.
            File.Delete(Port);
            File.Delete(DeviceEnd);
        }

        /// <summary>
        /// The web service stand-in on a free port; BaseUrl points at it.
        /// </summary>
        public static Process Server()
        {
            int port = FreePort();
            Process server = Start("python3", Path.Combine(Stubs, "server", "server.py") + " " + port);
            Common.BaseUrl = "http://127.0.0.1:" + port + "/api/";
            // The server counts as ready once a TCP connect to its port succeeds.
            WaitUntil(() => { try { new TcpClient("127.0.0.1", port).Close(); return true; } catch (SocketException) { return false; } });
            return server;
        }

        /// <summary>
        /// A socat pty pair: Port for the program, DeviceEnd for the device.
        /// </summary>
        public static Process Line()
        {
            // Raw mode with echo off on both ends, so bytes pass through unchanged.
            Process line = Start("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + DeviceEnd);
            WaitUntil(() => File.Exists(Port) && File.Exists(DeviceEnd));
            return line;
        }

        public static Process Device(string memory, bool stm32)
        {
            // Deleted first, so the file appearing proves that this device has started.
            File.Delete(memory);
            Process device = Start("python3", Path.Combine(Stubs, "device", "device.py") + " " + DeviceEnd + " --memory " + memory + (stm32 ? " --stm32" : ""));
            WaitUntil(() => File.Exists(memory));
            return device;
        }

        private static void WaitUntil(Func<bool> ready)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!ready())
            {
                Assert.True(watch.Elapsed.TotalSeconds < 10, "a stand-in did not start");
                Thread.Sleep(50);
            }
        }
    }

    /// <summary>
    /// The test's own web service on 127.0.0.1: answers each call with Answer(name, form) and
    /// keeps the calls it got.
    /// </summary>
    class Responder : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly string Url;
        /// <summary>
        /// Each entry holds the last path segment and the form fields of the request body.
        /// </summary>
        public readonly ConcurrentQueue<KeyValuePair<string, Dictionary<string, string>>> Calls = new ConcurrentQueue<KeyValuePair<string, Dictionary<string, string>>>();
        public Func<string, Dictionary<string, string>, string> Answer;

        public Responder(Func<string, Dictionary<string, string>, string> answer)
        {
            Answer = answer;
            // The port comes from FreePort and is bound here by the listener.
            Url = "http://127.0.0.1:" + StandIns.FreePort() + "/";
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    // Close makes GetContext throw, which ends the loop.
                    return;
                }
                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var query = HttpUtility.ParseQueryString(body);
                // The body is parsed as URL-encoded form data. Null keys, from parts with no '=',
                // are dropped.
                Dictionary<string, string> form = query.AllKeys.Where(k => k != null).ToDictionary(k => k, k => query[k]);
                // The last path segment names the call, so /api/login/ gives login and /hex gives
                // hex.
                string name = context.Request.Url.AbsolutePath.TrimEnd('/').Split('/').Last();
                // Queued before the answer is written, so a caller holding its answer can already
                // see the call.
                Calls.Enqueue(new KeyValuePair<string, Dictionary<string, string>>(name, form));
                // A null answer is sent as an empty body.
                byte[] answer = Encoding.UTF8.GetBytes(Answer(name, form) ?? "");
                context.Response.OutputStream.Write(answer, 0, answer.Length);
                context.Response.Close();
            }
        }

        public bool Got(string name)
        {
            return Calls.Any(c => c.Key == name);
        }

        public void Dispose()
        {
            // Closing the listener stops Serve through the exception from GetContext.
            listener.Close();
        }
    }
}
