/*
 * Hosts a PDF panel that, when the form loads, shows itself and opens the path held in
 * FileLocation. FileLocation must therefore be set before the form loads, which Program does from
 * the command line.
 */
using System;
using System.Windows.Forms;
using Lleap.Ui.Base.Bases.Forms;
using LleapEventHubHandlerService = Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService;

namespace PatientMonitorPdfViewer
{
    public partial class MainForm : LleapBaseForm
    {
        public string FileLocation { get; set; }

        #region Public entry point to show pdf

        public MainForm(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            try
            {
                pdfPanel1.ShowPanel();
                pdfPanel1.Navigate(FileLocation);
                this.pdfPanel1.BringToFront();
                // The title becomes Loaded only when no exception was thrown above. Otherwise the
                // exception is shown in a message box.
                Text = @"Loaded";
            }
            catch (Exception ex)
            {
                MessageBox.Show($@"Error showing pdf. : {ex.ToString()}");
            }
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
