/*
 * Renders a PDF file page by page into bitmaps and stacks them in one scrolling column inside a
 * user control that IMediaPanel can show, hide and point at a file. Navigate replaces whatever was
 * shown, and its result and GetError report success or the latest failure's message.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Docnet.Core;
using Docnet.Core.Models;

namespace ElteNo
{
    /// <summary>
    /// Shows every page of a PDF, one under another, rendered by Docnet (PDFium).
    /// </summary>
    public class PdfPanel : UserControl, IMediaPanel
    {
        /// <summary>
        /// Top-down with no wrapping keeps every page in one column, and AutoScroll adds a scroll
        /// bar once the pages together are taller than the panel.
        /// </summary>
        private readonly FlowLayoutPanel pages = new FlowLayoutPanel
        {
            Dock = DockStyle.Fill,
            AutoScroll = true,
            FlowDirection = FlowDirection.TopDown,
            WrapContents = false
        };
        private string error;

        public PdfPanel()
        {
            Controls.Add(pages);
        }

        public void ShowPanel()
        {
            Show();
        }

        public void HidePanel()
        {
            Hide();
        }

        public bool Navigate(string file)
        {
            pages.Controls.Clear();
            // Reset before loading so that GetError returns null after a success and describes
            // only the latest attempt.
            error = null;
            try
            {
                using (var document = DocLib.Instance.GetDocReader(file, new PageDimensions(1)))
                {
                    for (var i = 0; i < document.GetPageCount(); i++)
                    {
                        using (var page = document.GetPageReader(i))
                        {
                            var bitmap = new Bitmap(page.GetPageWidth(), page.GetPageHeight(), PixelFormat.Format32bppArgb);
                            var data = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                            var bytes = page.GetImage();
                            // At 32 bits per pixel each row is exactly width × 4 bytes, so one
                            // copy fills the bitmap: a 600 × 800 page is 1,920,000 bytes.
                            Marshal.Copy(bytes, 0, data.Scan0, bytes.Length);
                            bitmap.UnlockBits(data);
                            // The page's background is transparent: the box's colour shows through it.
                            pages.Controls.Add(new PictureBox { Image = bitmap, Size = bitmap.Size, BackColor = Color.White });
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Drops any pages added before the failure, so a bad file leaves the panel empty
                // rather than partly shown.
                pages.Controls.Clear();
                error = ex.Message;
                return false;
            }
        }

        public string GetError()
        {
            return error;
        }
    }
}
