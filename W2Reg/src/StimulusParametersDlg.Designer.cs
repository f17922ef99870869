namespace W2Reg
{
    partial class StimulusParametersDlg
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
            this.gbCurrentRange = new System.Windows.Forms.GroupBox();
            this.lbCurrentRange = new System.Windows.Forms.ListBox();
            this.lbBoostPreTime = new System.Windows.Forms.Label();
            this.tbBoostPreTime = new System.Windows.Forms.TextBox();
            this.btClose = new System.Windows.Forms.Button();
            this.gbCurrentRange.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbCurrentRange
            // 
            this.gbCurrentRange.Controls.Add(this.lbCurrentRange);
            this.gbCurrentRange.Location = new System.Drawing.Point(12, 12);
            this.gbCurrentRange.Name = "gbCurrentRange";
            this.gbCurrentRange.Size = new System.Drawing.Size(260, 80);
            this.gbCurrentRange.TabIndex = 0;
            this.gbCurrentRange.TabStop = false;
            this.gbCurrentRange.Text = "Current Range";
            // 
            // lbCurrentRange
            // 
            this.lbCurrentRange.FormattingEnabled = true;
            this.lbCurrentRange.Location = new System.Drawing.Point(6, 19);
            this.lbCurrentRange.Name = "lbCurrentRange";
            this.lbCurrentRange.Size = new System.Drawing.Size(248, 43);
            this.lbCurrentRange.TabIndex = 0;
            // 
            // lbBoostPreTime
            // 
            this.lbBoostPreTime.AutoSize = true;
            this.lbBoostPreTime.Location = new System.Drawing.Point(12, 104);
            this.lbBoostPreTime.Name = "lbBoostPreTime";
            this.lbBoostPreTime.Size = new System.Drawing.Size(80, 13);
            this.lbBoostPreTime.TabIndex = 1;
            this.lbBoostPreTime.Text = "Boost pre-time:";
            // 
            // tbBoostPreTime
            // 
            this.tbBoostPreTime.Location = new System.Drawing.Point(98, 101);
            this.tbBoostPreTime.Name = "tbBoostPreTime";
            this.tbBoostPreTime.ReadOnly = true;
            this.tbBoostPreTime.Size = new System.Drawing.Size(100, 20);
            this.tbBoostPreTime.TabIndex = 2;
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(197, 133);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 3;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            // 
            // StimulusParametersDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(284, 168);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.tbBoostPreTime);
            this.Controls.Add(this.lbBoostPreTime);
            this.Controls.Add(this.gbCurrentRange);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StimulusParametersDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Stimulus Parameters";
            this.Load += new System.EventHandler(this.StimulusParametersDlg_Load);
            this.gbCurrentRange.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox gbCurrentRange;
        private System.Windows.Forms.ListBox lbCurrentRange;
        private System.Windows.Forms.Label lbBoostPreTime;
        private System.Windows.Forms.TextBox tbBoostPreTime;
        private System.Windows.Forms.Button btClose;
    }
}
