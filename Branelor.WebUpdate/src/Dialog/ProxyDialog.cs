/*
 * A Windows Forms dialog for viewing and editing a web proxy's host, port and optional login,
 * which turns the entries into a new WebProxy. Populate copies an existing proxy into the
 * controls. The OK handler builds a WebProxy from the controls and stores it in Proxy. Cancel
 * leaves Proxy as Populate or the constructor left it. The checkbox handler keeps the login fields
 * enabled only while authentication is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Branelor.WebUpdate.Dialog
{
    /// <summary>
    /// Dialog for configuring web proxy at runtime.
    /// </summary>
    internal class ProxyDialog : Form
    {
        #region Fields

        private IContainer components;
        private Label labelAddress;
        private TextBox textBoxAddress;
        private Label labelPort;
        private Label labelUsername;
        private TextBox textBoxUsername;
        private Label labelPassword;
        private TextBox textBoxPassword;
        private Button buttonOK;
        private Button buttonCancel;
        private CheckBox checkBoxAuthenticate;
        private NumericUpDown nudPort;

        #endregion Fields

        #region Constructors

        public ProxyDialog()
        {
            this.InitializeComponent();
            // Proxy stays null until Populate receives a WebProxy or OK succeeds.
            this.Proxy = null;
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// After OK this is a new object built from the controls, not the one passed to Populate.
        /// </summary>
        public WebProxy Proxy { get; private set; }

        #endregion Properties

        #region Public Methods

        public void Populate(IWebProxy proxy)
        {
            // Only a WebProxy can be edited here; any other IWebProxy, or null, leaves Proxy null
            // and shows the defaults.
            this.Proxy = proxy as WebProxy;

            if (this.Proxy == null)
            {
                this.textBoxAddress.Text = "";
                // 80 is the same default the designer gives nudPort.
                this.nudPort.Value = 80;
                this.checkBoxAuthenticate.Checked = false;
                this.textBoxUsername.Text = "";
                this.textBoxPassword.Text = "";
                return;
            }

            // Only the host is shown, so the address's scheme and path are lost; OK rebuilds the
            // address as http from the host and port.
            this.textBoxAddress.Text = this.Proxy.Address != null ? this.Proxy.Address.Host : "";
            this.nudPort.Value = this.Proxy.Address != null ? this.Proxy.Address.Port : 80;
            // UseDefaultCredentials is true only while Credentials holds the logged-on user's
            // credentials, so explicit credentials check the box. Username and password are not
            // read back from the proxy.
            this.checkBoxAuthenticate.Checked = !this.Proxy.UseDefaultCredentials;
            // The fields are cleared, so confirming with the box checked stores whatever is typed
            // here, empty strings included.
            this.textBoxUsername.Text = "";
            this.textBoxPassword.Text = "";
        }

        #endregion Public Methods

        #region Dialog Events

        private void OnButtonCancelClick(object sender, EventArgs e)
        {
            // With a modal ShowDialog call, the caller receives Cancel, and Proxy keeps its
            // earlier value.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void OnButtonOKClick(object sender, EventArgs e)
        {
            // If the WebProxy constructor cannot parse the address as a host, it throws; the
            // message box reports the error instead of letting it escape the click handler.
            try
            {
                // apply the proxy settings
                if (!string.IsNullOrEmpty(this.textBoxAddress.Text))
                {
                    this.Proxy = new WebProxy(this.textBoxAddress.Text, (int)this.nudPort.Value);
                }
                else
                {
                    // With no address, requests sent through this proxy go direct.
                    this.Proxy = new WebProxy();
                }

                if (this.checkBoxAuthenticate.Checked)
                {
                    // This must come before Credentials: setting UseDefaultCredentials replaces
                    // Credentials (false clears them), so the reverse order would drop the entered
                    // login.
                    this.Proxy.UseDefaultCredentials = false;
                    this.Proxy.Credentials = new NetworkCredential(this.textBoxUsername.Text, 
                        this.textBoxPassword.Text);
                }
                else
                {
                    this.Proxy.UseDefaultCredentials = true;
                }
            }
            catch (Exception ex)
            {
                // Only the exception's message is shown, and Proxy may already hold the new partly
                // configured WebProxy.
                MessageBox.Show("Error setting proxy: " + ex.Message,
                        "Proxy Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // buttonOK has already set DialogResult to OK; None keeps the dialog open.
                this.DialogResult = DialogResult.None;
                return;
            }

            // DialogResult is set explicitly because the error path above may have reset it to
            // None.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// This also runs when Populate changes Checked, keeping the login fields' enabled state in
        /// step.
        /// </summary>
        private void OnCheckBoxAuthenticateCheckedChanged(object sender, EventArgs e)
        {
            bool enabled = this.checkBoxAuthenticate.Checked;

            // update authentication controls enable states
            this.labelUsername.Enabled = enabled;
            this.labelPassword.Enabled = enabled;
            this.textBoxUsername.Enabled = enabled;
            this.textBoxPassword.Enabled = enabled;
        }

        #endregion Dialog Events

        #region Designer

        protected override void Dispose(bool disposing)
        {
            // Calling base.Dispose afterwards also disposes the child controls added in
            // InitializeComponent.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BeginInit and EndInit defer nudPort's range checks until both Maximum and Value are set.
        /// The login controls start disabled to match the unchecked box. AcceptButton and
        /// CancelButton map the Enter and Escape keys to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelAddress = new Label();
            this.textBoxAddress = new TextBox();
            this.labelPort = new Label();
            this.labelUsername = new Label();
            this.textBoxUsername = new TextBox();
            this.labelPassword = new Label();
            this.textBoxPassword = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.checkBoxAuthenticate = new CheckBox();
            this.nudPort = new NumericUpDown();
            ((ISupportInitialize)this.nudPort).BeginInit();
            this.SuspendLayout();
            // 
            // labelAddress
            // 
            this.labelAddress.AutoSize = true;
            this.labelAddress.Location = new Point(12, 19);
            this.labelAddress.Name = "labelAddress";
            this.labelAddress.Size = new Size(48, 13);
            this.labelAddress.TabIndex = 0;
            this.labelAddress.Text = "Address:";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new Point(76, 16);
            this.textBoxAddress.Name = "textBoxAddress";
            this.textBoxAddress.Size = new Size(155, 20);
            this.textBoxAddress.TabIndex = 1;
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new Point(237, 19);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new Size(29, 13);
            this.labelPort.TabIndex = 2;
            this.labelPort.Text = "Port:";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Enabled = false;
            this.labelUsername.Location = new Point(29, 82);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new Size(58, 13);
            this.labelUsername.TabIndex = 4;
            this.labelUsername.Text = "Username:";
            // 
            // textBoxUsername
            // 
            this.textBoxUsername.Enabled = false;
            this.textBoxUsername.Location = new Point(93, 79);
            this.textBoxUsername.Name = "textBoxUsername";
            this.textBoxUsername.Size = new Size(155, 20);
            this.textBoxUsername.TabIndex = 5;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Enabled = false;
            this.labelPassword.Location = new Point(31, 113);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new Size(56, 13);
            this.labelPassword.TabIndex = 6;
            this.labelPassword.Text = "Password:";
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Enabled = false;
            this.textBoxPassword.Location = new Point(93, 110);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Size = new Size(155, 20);
            this.textBoxPassword.TabIndex = 7;
            this.textBoxPassword.UseSystemPasswordChar = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new Point(152, 143);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new Size(83, 31);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.OnButtonOKClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(241, 143);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(83, 31);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.OnButtonCancelClick);
            // 
            // checkBoxAuthenticate
            // 
            this.checkBoxAuthenticate.AutoSize = true;
            this.checkBoxAuthenticate.Location = new Point(15, 56);
            this.checkBoxAuthenticate.Name = "checkBoxAuthenticate";
            this.checkBoxAuthenticate.Size = new Size(168, 17);
            this.checkBoxAuthenticate.TabIndex = 10;
            this.checkBoxAuthenticate.Text = "Proxy Requires Authentication";
            this.checkBoxAuthenticate.UseVisualStyleBackColor = true;
            this.checkBoxAuthenticate.CheckedChanged += new EventHandler(this.OnCheckBoxAuthenticateCheckedChanged);
            // 
            // nudPort
            // 
            this.nudPort.Location = new Point(272, 17);
            this.nudPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.nudPort.Name = "nudPort";
            this.nudPort.Size = new Size(54, 20);
            this.nudPort.TabIndex = 11;
            this.nudPort.Value = new decimal(new int[] { 80, 0, 0, 0 });
            // 
            // ProxyDialog
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(338, 195);
            this.Controls.Add(this.nudPort);
            this.Controls.Add(this.checkBoxAuthenticate);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textBoxUsername);
            this.Controls.Add(this.labelUsername);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.textBoxAddress);
            this.Controls.Add(this.labelAddress);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProxyDialog";
            this.ShowIcon = false;
            this.Text = "Enter Proxy Settings";
            ((ISupportInitialize)this.nudPort).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
