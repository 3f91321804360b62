/*
 * Entry point for a viewer started with a file path and optional window switches. It shows a usage
 * message and exits when no argument is given, then announces session start to the event hub. It
 * builds the form, applies each /w, /h, /x, /y and /state switch, and takes any other argument as
 * the file to show. After the form closes, a session-end event is sent.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Zalrevel.Events.Models.Enums;
using Lleap.EventHub.Handler;
using LleapEventHubHandlerService = Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService;

namespace PatientMonitorPdfViewer
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            {
                // GetCommandLineArgs puts the executable path at element 0, so a count below two
                // means no file or switch was passed.
                if (Environment.GetCommandLineArgs().Count() < 2)
                {
                    MessageBox.Show(@"Usage: PatientMonitorPdfViewer file [/w=width] [/h=height] [/x=left] [/y=top] [/state=minimized|maximized|normal]");
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // The first call to Instance passes the executing assembly, and later calls here
                // pass null. The returned task is not awaited, so startup goes on without waiting
                // for the start event.
                LleapEventHubHandlerService.Instance(Assembly.GetExecutingAssembly()).SendApplicationSessionStartEventAsync().ConfigureAwait(true);

                var mainForm = new MainForm(LleapEventHubHandlerService.Instance(null));
                // Element 0 is not skipped, so it also reaches the else branch. The last
                // non-switch argument that passes the existence check becomes FileLocation.
                foreach (string arg in Environment.GetCommandLineArgs())
                {
                    if (arg.StartsWith("/w="))
                    {
                        // int.Parse throws on a non-numeric value such as /w=abc, and nothing here
                        // catches it.
                        mainForm.Width = int.Parse(arg.Substring("/w=".Length));
                    }
                    else if (arg.StartsWith("/h="))
                    {
                        mainForm.Height = int.Parse(arg.Substring("/h=".Length));
                    }
                    else if (arg.StartsWith("/x="))
                    {
                        mainForm.Left = int.Parse(arg.Substring("/x=".Length));
                    }
                    else if (arg.StartsWith("/y="))
                    {
                        mainForm.Top = int.Parse(arg.Substring("/y=".Length));
                    }
                    else if (arg.StartsWith("/state="))
                    {
                        // Any other value is ignored, leaving the form's default window state.
                        switch (arg.Substring("/state=".Length))
                        {
                            case "minimized":
                                mainForm.WindowState = FormWindowState.Minimized;
                                break;
                            case "maximized":
                                mainForm.WindowState = FormWindowState.Maximized;
                                break;
                            case "normal":
                                mainForm.WindowState = FormWindowState.Normal;
                                break;
                        }
                    }
                    else
                    {
                        // A missing file ends Main before the form runs, so no session-end event
                        // is sent.
                        if (!System.IO.File.Exists(arg))
                        {
                            MessageBox.Show("Cannot find file " + arg);
                            return;
                        }

                        mainForm.FileLocation = arg;
                    }
                }
                Application.Run(mainForm);

                // Waits at most 3000 ms for the end event before the process exits.
                LleapEventHubHandlerService.Instance(null).SendApplicationSessionEndEventAsync(AppEndCause.ExitDirectly).Wait(3000);
            }

        }
    }
}
