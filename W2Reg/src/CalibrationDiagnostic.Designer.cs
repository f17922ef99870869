namespace W2Reg
{
    partial class CalibrationDiagnostic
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
            this.tbDiagnostic = new System.Windows.Forms.TextBox();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbDiagnostic
            // 
            this.tbDiagnostic.Location = new System.Drawing.Point(12, 12);
            this.tbDiagnostic.Multiline = true;
            this.tbDiagnostic.Name = "tbDiagnostic";
            this.tbDiagnostic.ReadOnly = true;
            this.tbDiagnostic.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbDiagnostic.Size = new System.Drawing.Size(760, 400);
            this.tbDiagnostic.TabIndex = 0;
            this.tbDiagnostic.WordWrap = false;
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(697, 418);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 1;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            // 
            // CalibrationDiagnostic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(784, 451);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.tbDiagnostic);
            this.MinimizeBox = false;
            this.Name = "CalibrationDiagnostic";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Calibration Diagnostic";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.TextBox tbDiagnostic;
        private System.Windows.Forms.Button btClose;
    }
}
