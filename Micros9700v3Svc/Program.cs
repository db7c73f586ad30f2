/*
 * Entry point that chooses a mode from the first argument. With -i, -u, /i or /u it runs the
 * framework's installutil on this assembly, passing the remaining arguments. With -d, or when a
 * debugger is attached, it runs the service in the console through SimulateStart. Otherwise it
 * reads the service name from svcname.cfg and hands the service to the service control manager. A
 * console control handler is registered in every mode, so Ctrl+C, close, logoff or shutdown ends a
 * console run by calling SimulateStop.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using ZENLEVIO.IO.POS;
using System.ServiceProcess;
using System.IO;
using System.Diagnostics;
using System.Runtime.InteropServices;


namespace Micros9700v3Svc
{
    /// <summary>
    /// The values match the Win32 console control event codes passed to handler routines.
    /// </summary>
    public enum HandlerEvent : uint
    {
        ControlC = 0,
        ControlBreak = 1,
        CloseButton = 2,
        Logoff = 5,
        Shutdown = 6
    }

    public delegate bool CtrlHandler(HandlerEvent evt);
        
    static class Program
    {
        [DllImport("kernel32", EntryPoint = "AllocConsole",
            SetLastError = true)]
        private static extern bool AllocConsole();
        [DllImport("kernel32", EntryPoint = "SetConsoleCtrlHandler",
            SetLastError = true)]
        private static extern bool SetConsoleCtrlHandler(IntPtr handlerRoutine, bool bAdd);

        /// <summary>
        /// The delegate is kept in a static field so the garbage collector can't reclaim it while
        /// native code still holds the pointer made from it.
        /// </summary>
        private static CtrlHandler _ctrlHandler;
        private static Micros9700v3Svc svc;

        private static bool ConsoleEventHandler(HandlerEvent evt)
        {
            // Returning false passes the event on to the next handler, which is the process
            // default. That happens before a service exists, or after the first event has cleared
            // svc.
            if (svc == null)
                return false;

            Console.WriteLine("{0} event received, initiating shutdown...", evt);

            // SimulateStop only sets the event; OnStop then runs on the main thread inside
            // SimulateStart. Clearing svc afterward sends later events to the null check.
            SimulateStopHandler(svc);

            // Signal Ctrl+C as handled
            svc = null;
            return true;
        }
        private static void SimulateStopHandler(Micros9700v3Svc svc)
        {
            svc.SimulateStop();
        }

        static ProcessStartInfo GetInstallUtilStartInfo(string[] args, int argsstart, int argslength)
        {
            string utilPath = RuntimeEnvironment.GetRuntimeDirectory();
            var psi = new ProcessStartInfo();
            psi.FileName = Path.Combine(utilPath, "installutil.exe");

            var argsSb = new StringBuilder();
            for (int i = argsstart; i < argslength; i++)
            {
                // Backslashes just before a quote are doubled and the quote is escaped, so a"b
                // becomes a\"b and a\"b becomes a\\\"b.
                string arg = Regex.Replace(args[i], @"(\\*)""", @"$1$1\""");
                // Trailing backslashes are doubled so the closing quote added next is not escaped,
                // e.g. C:\dir\ becomes C:\dir\\.
                arg = Regex.Replace(arg, @"(\\+)$", @"$1$1");
                argsSb.AppendFormat(" \"{0}\"", arg);
            }
            // The assembly path comes last as the install target, after any pass-through options.
            argsSb.AppendFormat(" \"{0}\"", typeof(Program).Assembly.Location);

            psi.Arguments = argsSb.ToString();
            psi.UseShellExecute = false;

            return psi;
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Program).Assembly.Location);

            _ctrlHandler = new CtrlHandler(ConsoleEventHandler);
            SetConsoleCtrlHandler(Marshal.GetFunctionPointerForDelegate(_ctrlHandler), true);

            if (args.Length > 0 && (args[0] == "-i" || args[0] == "-u" || args[0] == "/i" || args[0] == "/u"))
            {
                ProcessStartInfo psi = GetInstallUtilStartInfo(args, 1, args.Length);
                // For all four accepted forms the second character is 'i' or 'u'. Install is the
                // installutil default, so only uninstall gets a /u prefix.
                if (args[0][1] == 'u')
                    psi.Arguments = "/u " + psi.Arguments;
                Process p = Process.Start(psi);
                p.WaitForExit();
            }
            else
            {
                svc = new Micros9700v3Svc();

                // In this mode the whole argument array, including "-d", goes to OnStart.
                if (Debugger.IsAttached || (args.Length >= 1 && args[0] == "-d"))
                {
                    svc.SimulateStart(args);
                }
                else
                {
              
                    try
                    {


                        using (var reader = new StreamReader("svcname.cfg", Encoding.UTF8))
                        {
                            // Only the first line is used, trimmed. An empty file makes ReadLine
                            // return null and throw; like a missing file, that is logged and the
                            // default ServiceName from InitializeComponent is kept.
                            svc.ServiceName = reader.ReadLine().Trim();
                        }
                    }
                    catch (Exception e)
                    {
                        svc.EventLog.WriteEntry("Unable to read svcname.cfg:" + e.ToString());
                    }
                    ServiceBase.Run(svc);
                }
            }
        }
    }
}
