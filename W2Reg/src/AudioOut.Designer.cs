namespace W2Reg
{
    partial class AudioOut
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
            this.lbAudioOutChannel = new System.Windows.Forms.Label();
            this.cbAudioOutChannel = new System.Windows.Forms.ComboBox();
            this.btClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbAudioOutChannel
            // 
            this.lbAudioOutChannel.AutoSize = true;
            this.lbAudioOutChannel.Location = new System.Drawing.Point(12, 15);
            this.lbAudioOutChannel.Name = "lbAudioOutChannel";
            this.lbAudioOutChannel.Size = new System.Drawing.Size(100, 13);
            this.lbAudioOutChannel.TabIndex = 0;
            this.lbAudioOutChannel.Text = "Audio out channel:";
            // 
            // cbAudioOutChannel
            // 
            this.cbAudioOutChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAudioOutChannel.FormattingEnabled = true;
            this.cbAudioOutChannel.Location = new System.Drawing.Point(118, 12);
            this.cbAudioOutChannel.Name = "cbAudioOutChannel";
            this.cbAudioOutChannel.Size = new System.Drawing.Size(121, 21);
            this.cbAudioOutChannel.TabIndex = 1;
            this.cbAudioOutChannel.SelectedIndexChanged += new System.EventHandler(this.cbAudioOutChannel_SelectedIndexChanged);
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(164, 45);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 2;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = true;
            // 
            // AudioOut
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(251, 80);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.cbAudioOutChannel);
            this.Controls.Add(this.lbAudioOutChannel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AudioOut";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Audio Out";
            this.Load += new System.EventHandler(this.AudioOut_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbAudioOutChannel;
        private System.Windows.Forms.ComboBox cbAudioOutChannel;
        private System.Windows.Forms.Button btClose;
    }
}
