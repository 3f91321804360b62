/*
 * Starts the built executable under mono as its own process with standard output captured. It
 * waits for a window with a given title through xdotool, then checks that window with xdotool and
 * xprop. Switches must set the window's position, size and minimized state. With no file, or a
 * missing one, a window titled OK appears, Return dismisses it and the program must exit. Lines on
 * standard output show the session events that were sent. Close asks the window to close with an X
 * client message.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;

namespace PatientMonitorPdfViewer.Tests
{
    /// <summary>
    /// The built program, started with mono under the display as a user starts it.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        internal static readonly string Pdf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "two-pages.pdf");
        private const string StartEvent = "PatientMonitorPdfViewer ApplicationSessionStart";
        private Process program;

        [Fact]
        public void SwitchesPlaceTheWindow()
        {
            var window = Start("Loaded", Pdf, "/w=400", "/h=500", "/x=10", "/y=20", "/state=minimized");
            // With no window manager, Mono's window is the form less the border that it allows for.
            Assert.Matches(@"Position: 10,20 .*\s+Geometry: 3[89]\dx4[6-9]\d", Run("xdotool", "getwindowgeometry " + window));
            Assert.Contains("Iconic State", Run("xprop", "-id " + window));
        }

        [Fact]
        public void OtherStateValueLeavesTheStateUnchanged()
        {
            // The test above gives the value in lower case, and this capitalized value must leave
            // the window in its normal state.
            Assert.Contains("Normal State", Run("xprop", "-id " + Start("Loaded", Pdf, "/state=Minimized")));
        }

        [Fact]
        public void NoArgumentShowsUsageAndEnds()
        {
            Start("OK");
            Dismiss();
            // Empty output shows that no session start event is sent when no file is given, unlike
            // the missing-file case.
            Assert.Equal("", program.StandardOutput.ReadToEnd());
        }

        [Fact]
        public void MissingFileShowsCannotFindFileAndEnds()
        {
            Start("OK", "missing.pdf");
            Dismiss();
            Assert.Equal(StartEvent, program.StandardOutput.ReadToEnd().Trim());
        }

        [Fact]
        public void SessionEventsAreSentAtStartAndClose()
        {
            Close(Start("Loaded", Pdf));
            Assert.True(program.WaitForExit(10000));
            Assert.Equal(StartEvent + "\nPatientMonitorPdfViewer ApplicationSessionEnd ExitDirectly", program.StandardOutput.ReadToEnd().Trim());
        }

        public void Dispose()
        {
            if (!program.HasExited)
            {
                program.Kill();
            }
            program.WaitForExit();
        }

        private string Start(string window, params string[] args)
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PatientMonitorPdfViewer.exe");
            program = Process.Start(new ProcessStartInfo("mono", string.Join(" ", args.Prepend(exe).Select(a => '"' + a + '"'))) { UseShellExecute = false, RedirectStandardOutput = true });
            // Polls up to 60 times, 500 ms apart, so a window has about 30 seconds to appear
            // before the timeout.
            for (var tries = 0; tries < 60; tries++, Thread.Sleep(500))
            {
                // The ^ and $ anchors make the whole title match, so a longer title that contains
                // the name is not found.
                var found = Run("xdotool", "search --name ^" + window + "$");
                if (found != "")
                {
                    return found;
                }
            }
            throw new TimeoutException("No window named " + window);
        }

        private void Dismiss()
        {
            Run("xdotool", "key Return");
            Assert.True(program.WaitForExit(10000));
            // No window titled Loaded may remain after the exit, so the program ended without
            // opening the viewer.
            Assert.Equal("", Run("xdotool", "search --name ^Loaded$"));
        }

        private static string Run(string command, string args)
        {
            using (var process = Process.Start(new ProcessStartInfo(command, args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                return process.StandardOutput.ReadToEnd().Trim();
            }
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(string name);

        [DllImport("libX11.so.6")]
        private static extern long XInternAtom(IntPtr display, string name, bool onlyIfExists);

        [DllImport("libX11.so.6")]
        private static extern int XSendEvent(IntPtr display, long window, bool propagate, long mask, long[] xevent);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Asks the window to close as a window manager does: a WM_DELETE_WINDOW client message, laid out as
        /// an XEvent of a 64-bit machine (type, serial, send_event, display, window, message_type, format, data).
        /// </summary>
        private static void Close(string window)
        {
            var display = XOpenDisplay(null);
            // 24 longs make 192 bytes, the size of an XEvent on a 64-bit machine.
            var message = new long[24];
            // Fills the first eight longs. 33 is the ClientMessage event type, and format 32 marks
            // the data as 32-bit values. The data starts with the WM_DELETE_WINDOW atom, and the
            // rest stays zero.
            new[] { 33, 0, 0, display.ToInt64(), long.Parse(window), XInternAtom(display, "WM_PROTOCOLS", false), 32, XInternAtom(display, "WM_DELETE_WINDOW", false) }.CopyTo(message, 0);
            // An empty event mask sends the event to the client that created the window, which is
            // the program under test.
            XSendEvent(display, message[4], false, 0, message);
            XCloseDisplay(display);
        }
    }
}
