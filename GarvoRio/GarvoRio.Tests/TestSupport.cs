using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The stand-in's bus and the register files in the working directory are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GarvoRio.Tests
{
    /// <summary>
    /// Runs the tests from the output folder, where the register files lie, with two units on
    /// the stand-in's bus (addresses 1 and 5), and drives the main form through its own members.
    /// </summary>
    static class TestSupport
    {
        static TestSupport()
        {
            Environment.SetEnvironmentVariable("DALLENO_STUB_UNITS", "1,5");
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        public static void Init() { }

        /// <summary>Creates and shows the main form in the given mode, which runs its Load.</summary>
        public static RenbeLor.MainForm ShowForm(string mode = "R&D")
        {
            Init();
            var form = new RenbeLor.MainForm(new[] { mode });
            form.Show();
            Pump();
            foreach (var ports in new[] { "comPortSelection", "comPortComboPCBAtest", "comPortCalibTest" })
                SelectPort(Get<ComboBox>(form, ports));
            return form;
        }

        /// <summary>Shows the form and connects it over USB to the unit at address 1.</summary>
        public static RenbeLor.MainForm ShowConnected()
        {
            var form = ShowForm();
            Get<RadioButton>(form, "radioButton_usb").Checked = true;
            Click(form, "buttonConnect");
            Assert.StartsWith("Connected to USB", Get<ToolStripStatusLabel>(form, "toolStripStatusLabelConnection").Text);
            return form;
        }

        public static void Close(Form form)
        {
            // Stops the polling threads through the form's own closing path.
            form.Close();
            Pump();
            form.Dispose();
        }

        /// <summary>
        /// Selects the first serial port of a port list. The stand-in opens any port that exists
        /// on the machine; where the machine lists none, /dev/null stands in for one.
        /// </summary>
        public static string SelectPort(ComboBox ports)
        {
            if (ports.Items.Count == 0) ports.Items.Add("/dev/null");
            ports.SelectedIndex = 0;
            return ports.Text;
        }

        /// <summary>Lets queued BeginInvoke calls and timers run.</summary>
        public static void Pump(int ms = 50)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            do { Application.DoEvents(); Thread.Sleep(5); } while (DateTime.Now < until);
        }

        /// <summary>Pumps until the condition holds or the time runs out.</summary>
        public static bool WaitFor(Func<bool> condition, int ms = 5000)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < until)
            {
                if (condition()) return true;
                Pump(20);
            }
            return condition();
        }

        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Reads a field (control or state) of an object by name.</summary>
        public static T Get<T>(object o, string name)
        {
            var f = o.GetType().GetField(name, Any);
            Assert.True(f != null, "no field " + name);
            return (T)f.GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, Any).SetValue(o, value);
        }

        /// <summary>Calls a method of an object by name, as its event would.</summary>
        public static object Call(object o, string name, params object[] args)
        {
            foreach (var m in o.GetType().GetMethods(Any))
            {
                if (m.Name == name && m.GetParameters().Length == args.Length)
                    return m.Invoke(o, args);
            }
            throw new MissingMethodException(o.GetType().Name, name);
        }

        /// <summary>Calls a control's click handler through the control, as a click would.</summary>
        public static void Click(object form, string button)
        {
            Get<Button>(form, button).PerformClick();
            Pump();
        }
    }
}
