/*
 * Shows the result of an update check and can download the newest setup file. Initialize is called
 * before the dialog is shown: it sets the status line and, only when newer versions exist, fills
 * the version list and offers the Download button. The download goes to the temp folder through
 * the proxy from the settings, with a modeless progress window. On success the
 * EvtFileDownloadFinished event carries the local path, and the dialog closes with OK, which the
 * interface ShowDialog turns into true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Branelor.WebUpdate.Dialog
{
    /// <summary>
    /// Dialog showing the result of an update check, with a download of the newest setup file.
    /// </summary>
    internal class UpdateCheckDialog : Form, IUpdateCheckDialog
    {
        #region Fields

        private IContainer components;
        private Label labelStatus;
        private TextBox textBoxVersions;
        private Button buttonDownload;
        private Button buttonClose;
        private readonly WebUpdateSettings settings;
        private Uri setupFile;

        #endregion Fields

        #region Events

        public event EventHandler<FileDownloadFinishedEventArgs> EvtFileDownloadFinished;

        #endregion Events

        #region Constructors

        public UpdateCheckDialog(WebUpdateSettings settings)
        {
            this.InitializeComponent();
            this.settings = settings;
        }

        #endregion Constructors

        #region Public Methods

        public void Initialize(UpdateInfo info, bool modal, bool isError, string errorMessage)
        {
            if (isError)
            {
                this.labelStatus.Text = "Error checking for updates: " + errorMessage;
                return;
            }
            if (!info.HasNewerVersion())
            {
                this.labelStatus.Text = "Your software is up to date (version " + info.ReferenceVersion + ").";
                return;
            }

            this.labelStatus.Text = "A newer version is available (installed: " + info.ReferenceVersion + ").";
            List<VersionInfo> newer = info.GetNewerVersions();
            newer.Reverse();
            StringBuilder sb = new StringBuilder();
            foreach (VersionInfo version in newer)
            {
                sb.Append("Version " + version.Version + " (" + version.UpdateLevel + ")\r\n");
                if (!string.IsNullOrEmpty(version.CustomMessage))
                {
                    sb.Append(version.CustomMessage + "\r\n");
                }
                sb.Append(version.ReleaseNotes + "\r\n\r\n");
            }
            this.textBoxVersions.Text = sb.ToString();
            this.setupFile = info.NewestVersion.SetupFile;
            // The button stays hidden when the newest version has no setup file; on the error and
            // up-to-date paths it also stays hidden, since the designer creates it invisible.
            this.buttonDownload.Visible = this.setupFile != null;
        }

        /// <summary>
        /// Only DialogResult.OK, which is set after a successful download, gives true; Close or
        /// Escape gives false.
        /// </summary>
        bool IUpdateCheckDialog.ShowDialog()
        {
            return this.ShowDialog() == DialogResult.OK;
        }

        #endregion Public Methods

        #region Dialog Events

        private async void OnButtonDownloadClick(object sender, EventArgs e)
        {
            // Keeps only the file name of the setup URL, so a URL path ending in /setup.exe is
            // saved as setup.exe in the temp folder.
            string fileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(this.setupFile.LocalPath));
            // Blocks a second download while this one runs; it is enabled again only after a
            // failure.
            this.buttonDownload.Enabled = false;
            UploadProgressDialog progress = new UploadProgressDialog(fileName);
            progress.Text = "Download Progress";
            progress.Show(this);
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Proxy = this.settings.Proxy;
                    client.DownloadProgressChanged += (s, a) => progress.UpdateProgress(a.BytesReceived, a.TotalBytesToReceive);
                    // Awaiting hands control back to the message loop while the file downloads.
                    await client.DownloadFileTaskAsync(this.setupFile, fileName);
                }
            }
            catch (WebException ex)
            {
                // Only a WebException is handled here; the dialog stays open so the user can try
                // again.
                this.labelStatus.Text = "Download failed: " + ex.Message;
                this.buttonDownload.Enabled = true;
                return;
            }
            finally
            {
                // Runs after both success and failure, so the progress window closes with the
                // download.
                progress.Close();
            }

            // Raised before closing, so handlers get the path while the dialog still exists.
            this.EvtFileDownloadFinished?.Invoke(this, new FileDownloadFinishedEventArgs(fileName));
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OnButtonCloseClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion Dialog Events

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
            this.labelStatus = new Label();
            this.textBoxVersions = new TextBox();
            this.buttonDownload = new Button();
            this.buttonClose = new Button();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new Point(12, 12);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(460, 30);
            this.labelStatus.TabIndex = 0;
            this.labelStatus.Text = "Checking for updates...";
            // 
            // textBoxVersions
            // 
            this.textBoxVersions.Location = new Point(12, 48);
            this.textBoxVersions.Multiline = true;
            this.textBoxVersions.Name = "textBoxVersions";
            this.textBoxVersions.ReadOnly = true;
            this.textBoxVersions.ScrollBars = ScrollBars.Vertical;
            this.textBoxVersions.Size = new Size(460, 220);
            this.textBoxVersions.TabIndex = 1;
            // 
            // buttonDownload
            // 
            this.buttonDownload.Location = new Point(300, 280);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new Size(83, 31);
            this.buttonDownload.TabIndex = 2;
            this.buttonDownload.Text = "Download";
            this.buttonDownload.UseVisualStyleBackColor = true;
            this.buttonDownload.Visible = false;
            this.buttonDownload.Click += new EventHandler(this.OnButtonDownloadClick);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(389, 280);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(83, 31);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new EventHandler(this.OnButtonCloseClick);
            // 
            // UpdateCheckDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new Size(484, 323);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.textBoxVersions);
            this.Controls.Add(this.labelStatus);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateCheckDialog";
            this.ShowIcon = false;
            this.Text = "Check for Updates";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
