using System.ComponentModel;
using System.Windows.Forms;

namespace PatientMonitorPdfViewer
{
    partial class MainForm
    {
        private IContainer components = null;

        /// Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private ElteNo.PdfPanel pdfPanel1;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pdfPanel1 = new global::ElteNo.PdfPanel();
            this.SuspendLayout();
            // 
            // pdfPanel1
            // 
            this.pdfPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pdfPanel1.Location = new System.Drawing.Point(0, 0);
            this.pdfPanel1.Name = "pdfPanel1";
            this.pdfPanel1.Size = new System.Drawing.Size(284, 262);
            this.pdfPanel1.TabIndex = 0;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Controls.Add(this.pdfPanel1);
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "PdfViewer";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
