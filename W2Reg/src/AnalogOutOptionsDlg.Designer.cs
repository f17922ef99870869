namespace W2Reg
{
    partial class AnalogOutOptionsDlg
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
            this.gbAnalogOutputs = new System.Windows.Forms.GroupBox();
            this.lbOutputs = new System.Windows.Forms.ListBox();
            this.lbOutputChannel = new System.Windows.Forms.Label();
            this.cbOutputChannel = new System.Windows.Forms.ComboBox();
            this.btClose = new System.Windows.Forms.Button();
            this.gbAnalogOutputs.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbAnalogOutputs
            // 
            this.gbAnalogOutputs.Controls.Add(this.lbOutputs);
            this.gbAnalogOutputs.Controls.Add(this.lbOutputChannel);
            this.gbAnalogOutputs.Controls.Add(this.cbOutputChannel);
            this.gbAnalogOutputs.Location = new System.Drawing.Point(12, 12);
            this.gbAnalogOutputs.Name = "gbAnalogOutputs";
            this.gbAnalogOutputs.Size = new System.Drawing.Size(280, 150);
            this.gbAnalogOutputs.TabIndex = 0;
            this.gbAnalogOutputs.TabStop = false;
            this.gbAnalogOutputs.Text = "Analog Outputs";
            // 
            // lbOutputs
            // 
            this.lbOutputs.FormattingEnabled = true;
            this.lbOutputs.Location = new System.Drawing.Point(6, 19);
            this.lbOutputs.Name = "lbOutputs";
            this.lbOutputs.Size = new System.Drawing.Size(120, 121);
            this.lbOutputs.TabIndex = 0;
            this.lbOutputs.SelectedIndexChanged += new System.EventHandler(this.lbOutputs_SelectedIndexChanged);
            // 
            // lbOutputChannel
            // 
            this.lbOutputChannel.AutoSize = true;
            this.lbOutputChannel.Location = new System.Drawing.Point(140, 19);
            this.lbOutputChannel.Name = "lbOutputChannel";
            this.lbOutputChannel.Size = new System.Drawing.Size(97, 13);
            this.lbOutputChannel.TabIndex = 1;
            this.lbOutputChannel.Text = "Headstage channel:";
            // 
            // cbOutputChannel
            // 
            this.cbOutputChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOutputChannel.FormattingEnabled = true;
            this.cbOutputChannel.Location = new System.Drawing.Point(143, 38);
            this.cbOutputChannel.Name = "cbOutputChannel";
            this.cbOutputChannel.Size = new System.Drawing.Size(121, 21);
            this.cbOutputChannel.TabIndex = 2;
            this.cbOutputChannel.SelectedIndexChanged += new System.EventHandler(this.cbOutputChannel_SelectedIndexChanged);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(217, 168);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 1;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            // 
            // AnalogOutOptionsDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(304, 203);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.gbAnalogOutputs);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnalogOutOptionsDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Analog Out Options";
            this.Load += new System.EventHandler(this.AnalogOutOptionsDlg_Load);
            this.gbAnalogOutputs.ResumeLayout(false);
            this.gbAnalogOutputs.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox gbAnalogOutputs;
        private System.Windows.Forms.ListBox lbOutputs;
        private System.Windows.Forms.Label lbOutputChannel;
        private System.Windows.Forms.ComboBox cbOutputChannel;
        private System.Windows.Forms.Button btClose;
    }
}
