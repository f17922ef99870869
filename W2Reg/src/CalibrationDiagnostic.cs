/*
 * Shows diagnostic text in a read-only box; callers fill the internal tbDiagnostic.
 */
using System;
using System.Windows.Forms;

namespace W2Reg
{
    public partial class CalibrationDiagnostic : Form
    {
        public CalibrationDiagnostic()
        {
            InitializeComponent();
            MainForm.ColorChange(this);
        }
    }
}
