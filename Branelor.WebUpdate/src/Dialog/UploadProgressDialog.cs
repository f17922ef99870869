/*
 * Shows upload progress for one file in a fixed-size window with no control box. The constructor
 * puts the file's name in the caption label, and UpdateProgress, callable from any thread, moves
 * itself onto the UI thread before refreshing the byte count, percentage and bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Branelor.WebUpdate.Dialog
{
    /// <summary>
    /// Dialog that shows a progress bar for uploads, etc.
    /// </summary>
    public class UploadProgressDialog : Form
    {
        #region Fields

        private IContainer components;
        private ProgressBar progressBar;
        private Label labelUploading;
        private Label labelBytes;
        private Label labelPercentage;

        #endregion Fields

        #region Constructors

        public UploadProgressDialog(string fileName)
        {
            this.InitializeComponent();
            this.labelUploading.Text = "Uploading " + Path.GetFileName(fileName) + "...";
        }

        #endregion Constructors

        #region Public Methods

        public void UpdateProgress(long bytesSent, long totalBytes)
        {
            if (this.InvokeRequired)
            {
                // Queues the same call on the UI thread without waiting, so the uploading thread
                // continues at once.
                this.BeginInvoke(new DelegateUpdateProgress(this.UpdateProgress), new object[] { bytesSent, totalBytes });
                return;
            }

            // Integer division truncates, so 1536 bytes shows as 1 KB.
            this.labelBytes.Text = (bytesSent / 1024).ToString() + "/" + (totalBytes / 1024).ToString() + " KB";

            // Multiplying before dividing keeps the fraction: 512 of 2048 gives 51200 / 2048 = 25.
            // A zero total yields 0 instead of dividing by zero.
            int pcentUploaded = totalBytes > 0 ? (int)((100 * bytesSent) / totalBytes) : 0;
            this.labelPercentage.Text = pcentUploaded.ToString() + " %";
            // Clamped because ProgressBar.Value throws outside its 0–100 range, though the label
            // still shows the raw percentage.
            this.progressBar.Value = Math.Max(0, Math.Min(100, pcentUploaded));
        }

        #endregion Public Methods

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar = new ProgressBar();
            this.labelUploading = new Label();
            this.labelBytes = new Label();
            this.labelPercentage = new Label();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new Point(12, 87);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(410, 34);
            this.progressBar.TabIndex = 0;
            // 
            // labelUploading
            // 
            this.labelUploading.AutoSize = true;
            this.labelUploading.Location = new Point(169, 57);
            this.labelUploading.Name = "labelUploading";
            this.labelUploading.Size = new Size(64, 13);
            this.labelUploading.TabIndex = 1;
            this.labelUploading.Text = "Uploading...";
            // 
            // labelBytes
            // 
            this.labelBytes.AutoSize = true;
            this.labelBytes.Location = new Point(205, 139);
            this.labelBytes.Name = "labelBytes";
            this.labelBytes.Size = new Size(40, 13);
            this.labelBytes.TabIndex = 2;
            this.labelBytes.Text = "0 / 0 B";
            // 
            // labelPercentage
            // 
            this.labelPercentage.AutoSize = true;
            this.labelPercentage.Location = new Point(428, 96);
            this.labelPercentage.Name = "labelPercentage";
            this.labelPercentage.Size = new Size(36, 13);
            this.labelPercentage.TabIndex = 3;
            this.labelPercentage.Text = "000 %";
            // 
            // UploadProgressDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(469, 181);
            this.ControlBox = false;
            this.Controls.Add(this.labelPercentage);
            this.Controls.Add(this.labelBytes);
            this.Controls.Add(this.labelUploading);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "UploadProgressDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Upload Progress";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer

        #region Private Delegates

        /// <summary>
        /// Matches UpdateProgress's signature so BeginInvoke can re-enter it.
        /// </summary>
        private delegate void DelegateUpdateProgress(long bytesSent, long totalBytes);

        #endregion Private Delegates
    }
}
