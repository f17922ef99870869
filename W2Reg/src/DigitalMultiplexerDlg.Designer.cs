namespace W2Reg
{
    partial class DigitalMultiplexerDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gbDestination = new System.Windows.Forms.GroupBox();
            this.cbDestination = new System.Windows.Forms.ComboBox();
            this.lbDestinationChannel = new System.Windows.Forms.ListBox();
            this.gbSource = new System.Windows.Forms.GroupBox();
            this.cbSource = new System.Windows.Forms.ComboBox();
            this.btClose = new System.Windows.Forms.Button();
            this.gbDestination.SuspendLayout();
            this.gbSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbDestination
            // 
            this.gbDestination.Controls.Add(this.cbDestination);
            this.gbDestination.Controls.Add(this.lbDestinationChannel);
            this.gbDestination.Location = new System.Drawing.Point(12, 12);
            this.gbDestination.Name = "gbDestination";
            this.gbDestination.Size = new System.Drawing.Size(200, 260);
            this.gbDestination.TabIndex = 0;
            this.gbDestination.TabStop = false;
            this.gbDestination.Text = "Destination";
            // 
            // cbDestination
            // 
            this.cbDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDestination.FormattingEnabled = true;
            this.cbDestination.Location = new System.Drawing.Point(6, 19);
            this.cbDestination.Name = "cbDestination";
            this.cbDestination.Size = new System.Drawing.Size(188, 21);
            this.cbDestination.TabIndex = 0;
            this.cbDestination.SelectedIndexChanged += new System.EventHandler(this.cbDestination_SelectedIndexChanged);
            // 
            // lbDestinationChannel
            // 
            this.lbDestinationChannel.FormattingEnabled = true;
            this.lbDestinationChannel.Location = new System.Drawing.Point(6, 46);
            this.lbDestinationChannel.Name = "lbDestinationChannel";
            this.lbDestinationChannel.Size = new System.Drawing.Size(188, 199);
            this.lbDestinationChannel.TabIndex = 1;
            this.lbDestinationChannel.SelectedIndexChanged += new System.EventHandler(this.lbDestinationChannel_SelectedIndexChanged);
            // 
            // gbSource
            // 
            this.gbSource.Controls.Add(this.cbSource);
            this.gbSource.Location = new System.Drawing.Point(218, 12);
            this.gbSource.Name = "gbSource";
            this.gbSource.Size = new System.Drawing.Size(230, 52);
            this.gbSource.TabIndex = 1;
            this.gbSource.TabStop = false;
            this.gbSource.Text = "Source";
            // 
            // cbSource
            // 
            this.cbSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSource.FormattingEnabled = true;
            this.cbSource.Location = new System.Drawing.Point(6, 19);
            this.cbSource.Name = "cbSource";
            this.cbSource.Size = new System.Drawing.Size(218, 21);
            this.cbSource.TabIndex = 0;
            this.cbSource.SelectedIndexChanged += new System.EventHandler(this.cbSource_SelectedIndexChanged);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(373, 249);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 2;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            // 
            // DigitalMultiplexerDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(460, 284);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.gbSource);
            this.Controls.Add(this.gbDestination);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DigitalMultiplexerDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Digital Multiplexer";
            this.gbDestination.ResumeLayout(false);
            this.gbSource.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbDestination;
        private System.Windows.Forms.ComboBox cbDestination;
        private System.Windows.Forms.ListBox lbDestinationChannel;
        private System.Windows.Forms.GroupBox gbSource;
        private System.Windows.Forms.ComboBox cbSource;
        private System.Windows.Forms.Button btClose;
    }
}
