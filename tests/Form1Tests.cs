/*
 * Drives Form1 against CEView.ini copies written under a fresh current directory, then reads the
 * form's private fields by reflection and the file through ZL_INI to check which file it picked,
 * which mode it reports and what Set writes. A Windows Forms timer closes every other open form so
 * message boxes from Form1 cannot hold up a test. Tests run one at a time because each one changes
 * the process-wide current directory.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PACRunMode.Tests
{
    /// <summary>
    /// Each test runs in a fresh temporary folder made the current directory, where the program
    /// probes for CEView.ini under its relative names.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Relative paths the form probes; the first test expects MicroSD to be chosen when both
        /// MicroSD and Disk exist.
        /// </summary>
        const string Disk2 = @"System_Disk2\InduSoft\Bin\CEView.ini";
        const string MicroSD = @"Micro_SD\InduSoft\Bin\CEView.ini";
        const string Disk = @"System_Disk\InduSoft\Bin\CEView.ini";
        /// <summary>
        /// Read once from the stubs folder that Root finds; tests compare files to it exactly to
        /// show that a Default set or a refilled key restores the original text.
        /// </summary>
        static readonly string Stub = File.ReadAllText(Path.Combine(Root(), "stubs", "CEView.ini"));
        /// <summary>
        /// PeriodKeys and Mode1Period are parallel arrays: index i gives the Period value that the
        /// Mode1 profile writes for key i, so Math=800, Alarm=1000 and Script=800.
        /// </summary>
        static readonly string[] PeriodKeys = { "Math", "Alarm", "Trend", "Sched", "Recipe", "Report", "AppBuilder", "Viewer", "BlinkFast", "BlinkSlow", "Driver", "OPCClient", "Script" };
        static readonly string[] Mode1Period = { "800", "1000", "1000", "800", "2000", "2000", "100", "100", "500", "1000", "10", "50", "800" };

        readonly string oldDir = Environment.CurrentDirectory;
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread while messages are pumped, which includes
        /// the modal loop of a message box.
        /// </summary>
        readonly Timer closer = new Timer { Interval = 100 };
        readonly Form1.ZL_INI ini = new Form1.ZL_INI();

        public Form1Tests()
        {
            // Relative probe paths now resolve inside this empty, uniquely named folder.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // Answers every message box: closes each open form other than Form1.
            closer.Tick += (s, e) =>
            {
                // ToList takes a snapshot first, because closing a form changes OpenForms during
                // the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is Form1)).ToList())
                {
                    f.Close();
                }
            };
            closer.Start();
        }

        public void Dispose()
        {
            closer.Dispose();
            Environment.CurrentDirectory = oldDir;
        }

        static string Root()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }

        static T Field<T>(Form1 form, string name)
        {
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// Show returns at once, so the test can read fields and click buttons while the form stays
        /// open until its using block disposes it.
        /// </summary>
        static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        [Fact]
        public void FindsFirstFileInProbeOrderOrNone()
        {
            // Both files exist, and FileOK 1 with targetFN MicroSD shows that MicroSD is preferred
            // over Disk.
            File.WriteAllText(MicroSD, Stub);
            File.WriteAllText(Disk, Stub);
            using (Form1 form = Start())
            {
                Assert.Equal(1, Field<int>(form, "FileOK"));
                Assert.Equal(MicroSD, Field<string>(form, "targetFN"));
            }

            File.Delete(MicroSD);
            File.Delete(Disk);
            using (Form1 form = Start())
            {
                // With no file present when the form starts, FileOK is 0, and Disk written
                // afterwards is left unchanged by Set.
                Assert.Equal(0, Field<int>(form, "FileOK"));
                File.WriteAllText(Disk, Stub);
                Field<RadioButton>(form, "opt_Mode1").Checked = true;
                Field<Button>(form, "btn_Set").PerformClick();
                Assert.Equal(Stub, File.ReadAllText(Disk));
            }
        }

        [Fact]
        public void ReportsMode1OnlyWhenAllPeriodValuesMatch()
        {
            File.WriteAllText(Disk2, Stub);
            // Writing all thirteen Mode1 values is what makes ModeType 1.
            for (int i = 0; i < PeriodKeys.Length; i++)
            {
                ini.PutINI("Period", PeriodKeys[i], Mode1Period[i], Disk2);
            }
            using (Form1 form = Start())
            {
                Assert.Equal(1, Field<int>(form, "ModeType"));
            }

            // Changing the single Script value from 800 to 100 drops ModeType to 0.
            ini.PutINI("Period", "Script", "100", Disk2);
            using (Form1 form = Start())
            {
                Assert.Equal(0, Field<int>(form, "ModeType"));
            }

            // An empty key is saved with its Default value.
            File.WriteAllText(Disk2, Stub.Replace("Math=100", "Math="));
            // The stub's own Math=100 comes back, so Math's Default is 100; because 100 differs
            // from Mode1's 800, the mode stays 0.
            using (Form1 form = Start())
            {
                Assert.Equal(0, Field<int>(form, "ModeType"));
                Assert.Equal(Stub, File.ReadAllText(Disk2));
            }
        }

        [Fact]
        public void SetWritesChosenProfile()
        {
            File.WriteAllText(Disk2, Stub);
            using (Form1 form = Start())
            {
                Field<RadioButton>(form, "opt_Mode1").Checked = true;
                Field<Button>(form, "btn_Set").PerformClick();
                Assert.Equal(Mode1Period, PeriodKeys.Select(k => ini.GetINI("Period", k, "None", Disk2)));
                // Mode1 also writes six TimeSlice keys, for example Driver=200 and OPCClient=10.
                Assert.Equal(new[] { "50", "200", "200", "10", "50", "50" }, new[] { "Math", "Driver", "Viewer", "OPCClient", "Alarm", "Script" }.Select(k => ini.GetINI("TimeSlice", k, "None", Disk2)));

                // Default brings back the stub's exact text, so its values match the stub.
                Field<RadioButton>(form, "opt_Default").Checked = true;
                Field<Button>(form, "btn_Set").PerformClick();
                Assert.Equal(Stub, File.ReadAllText(Disk2));
            }
        }
    }
}
