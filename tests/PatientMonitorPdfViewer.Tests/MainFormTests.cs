/*
 * Tests MainForm opened with a file, and the PdfPanel inside it, on a real display. Each test
 * builds the form, shows it and pumps pending messages so that loading finishes before the checks
 * run. A two-page PDF must give two stacked page boxes with a scroll bar. A file that is not a PDF
 * must still give a form titled Loaded, with an empty panel and an error message. Dispose frees
 * the form after each test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElteNo;
using Xunit;
using LleapEventHubHandlerService = Lleap.EventHub.Handler.Services.LleapEventHubHandler.LleapEventHubHandlerService;

namespace PatientMonitorPdfViewer.Tests
{
    /// <summary>
    /// MainForm as Program joins it, shown under the display, and the PdfPanel in it.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        private MainForm form;

        [Fact]
        public void PdfShowsEveryPageOneUnderAnother()
        {
            var pages = Pages(Show(ProgramTests.Pdf));
            Assert.Equal("Loaded", form.Text);
            Assert.Equal(2, pages.Controls.Count);
            // A second page whose top is at or below the first page's bottom shows that the boxes
            // are stacked, not placed side by side.
            Assert.True(pages.Controls[1].Top >= pages.Controls[0].Bottom);
            Assert.True(pages.VerticalScroll.Visible);
        }

        [Fact]
        public void FileThatIsNotAPdfOpensAnEmptyForm()
        {
            var file = Path.ChangeExtension(Path.GetTempFileName(), ".pdf");
            File.WriteAllText(file, "not a pdf");
            var panel = Show(file);
            Assert.Equal("Loaded", form.Text);
            Assert.Empty(Pages(panel).Controls);
            Assert.NotEmpty(panel.GetError());
            Assert.False(panel.Navigate(file));
        }

        [Fact]
        public void MediaPanelShowsHidesAndNavigates()
        {
            var panel = new PdfPanel();
            IMediaPanel media = panel;
            media.HidePanel();
            Assert.False(panel.Visible);
            media.ShowPanel();
            Assert.True(panel.Visible);
            Assert.True(media.Navigate(ProgramTests.Pdf));
            Assert.Null(media.GetError());
            Assert.Equal(2, Pages(panel).Controls.Count);
            Assert.False(media.Navigate("missing.pdf"));
            Assert.NotEmpty(media.GetError());
            Assert.Empty(Pages(panel).Controls);
        }

        public void Dispose()
        {
            form?.Dispose();
            // Handles the messages left by the disposal before the next test builds its own form.
            Application.DoEvents();
        }

        private PdfPanel Show(string file)
        {
            form = new MainForm(LleapEventHubHandlerService.Instance(typeof(MainForm).Assembly)) { FileLocation = file };
            form.Show();
            Application.DoEvents();
            // Single fails the test unless the form holds exactly one PdfPanel.
            return form.Controls.OfType<PdfPanel>().Single();
        }

        private static ScrollableControl Pages(PdfPanel panel)
        {
            // The panel's first child is the page column that PdfPanel adds in its constructor.
            return (ScrollableControl)panel.Controls[0];
        }
    }
}
