// Test helper: while a test runs UI code, answers the modal windows that code opens.
// Message boxes are recorded in Messages ("caption: text") and answered with Answer; any other modal form is handed to OnDialog (which must close it), or closed.
// Usage: using (var modal = new UiHelper()) { form.btSetReg92FFTo0.PerformClick(); Assert.Contains(..., modal.Messages[0]); }
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    public sealed class UiHelper : IDisposable
    {
        static readonly Type MessageBoxForm = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
        readonly Timer timer = new Timer { Interval = 50 };
        readonly HashSet<Form> seen = new HashSet<Form>();
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.OK;
        public Action<Form> OnDialog;

        public UiHelper()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (!form.Modal || !form.Visible || !seen.Add(form))
                        continue;
                    if (form.GetType() == MessageBoxForm)
                    {
                        string text = (string)MessageBoxForm.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                        Messages.Add(form.Text + ": " + text);
                        form.DialogResult = Answer;
                    }
                    else if (OnDialog != null)
                        OnDialog(form);
                    else
                        form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>Processes pending window messages for the given time, so timers and BeginInvoke calls run.</summary>
        public static void Pump(int milliseconds = 100)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
