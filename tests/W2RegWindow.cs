// Test helper: opens W2Reg's main window as Program does, on a fresh device stand-in, with a UiHelper that
// answers its message boxes and dialogs, and reaches the window's (designer-private) controls and members.
using System;
using System.Reflection;
using System.Windows.Forms;
using Branelor.Usb;
using W2Reg;

namespace Tests
{
    public sealed class W2RegWindow : IDisposable
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public readonly MainForm Form;
        public readonly UiHelper Modal = new UiHelper();

        public W2RegWindow()
        {
            CMeaUSBDeviceNet.ResetSimulation();
            Form = new MainForm();
            Form.Show();
            UiHelper.Pump();
        }

        public T Get<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, Any).GetValue(Form);
        }

        public void Set(string name, object value)
        {
            typeof(MainForm).GetField(name, Any).SetValue(Form, value);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, Any).Invoke(Form, args);
        }

        /// <summary>Clicks a button and lets the window process what the click started.</summary>
        public void Click(string button)
        {
            Get<Button>(button).PerformClick();
            UiHelper.Pump(50);
        }

        public string Text(string textBox)
        {
            return Get<Control>(textBox).Text;
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            Modal.Dispose();
        }
    }
}
