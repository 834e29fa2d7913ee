/*
 * Detects which of two timing profiles a CEView.ini file holds and lets the user write either
 * profile back. On load the form probes three storage locations, keeps the first existing path in
 * targetFN and sets FileOK, then reads the Period section to report the current mode. The Set
 * button relies on that load step: it refuses to write while FileOK is 0 and otherwise writes
 * every key of the chosen profile through ZL_INI to the stored path.
 */
using System;
using System.Windows.Forms;

namespace PACRunMode
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Form1_Load reassigns this while probing; afterwards it holds the first existing path, or
        /// the last path tried when none exists.
        /// </summary>
        string targetFN = @"System_Disk2\InduSoft\Bin\CEView.ini";
        ZL_INI ini2 = new ZL_INI();
        /// <summary>
        /// Form1_Load sets this to 1 only when one of the probed paths exists; 0 blocks every write
        /// in btn_Set_Click.
        /// </summary>
        int FileOK = 0;
        /// <summary>
        /// Becomes 1 when load finds all 13 Period keys at their Mode1 values; it only picks the
        /// message shown and never changes the radio selection.
        /// </summary>
        int ModeType = 0;

        public Form1()
        {
            InitializeComponent();
        }

        private void btn_Set_Click(object sender, EventArgs e)
        {
            if (FileOK == 0)
            {
                MessageBox.Show("CEView.ini file not found !!");
                return;
            }

            // Each PutINI call reads, edits and rewrites the whole file, so this branch rewrites
            // it 19 times; a key missing from its section is added, while a missing section makes
            // the call do nothing.
            if (opt_Default.Checked == true)
            {
                ini2.PutINI("Period", "Math", "100", targetFN);
                ini2.PutINI("Period", "Alarm", "200", targetFN);
                ini2.PutINI("Period", "Trend", "1000", targetFN);
                ini2.PutINI("Period", "Sched", "100", targetFN);
                ini2.PutINI("Period", "Recipe", "2000", targetFN);
                ini2.PutINI("Period", "Report", "2000", targetFN);
                ini2.PutINI("Period", "AppBuilder", "50", targetFN);
                ini2.PutINI("Period", "Viewer", "50", targetFN);
                ini2.PutINI("Period", "BlinkFast", "200", targetFN);
                ini2.PutINI("Period", "BlinkSlow", "600", targetFN);
                ini2.PutINI("Period", "Driver", "20", targetFN);
                ini2.PutINI("Period", "OPCClient", "20", targetFN);
                ini2.PutINI("Period", "Script", "100", targetFN);

                // The TimeSlice values are the same in both profiles, so only the Period section
                // tells them apart.
                ini2.PutINI("TimeSlice", "Math", "50", targetFN);
                ini2.PutINI("TimeSlice", "Driver", "200", targetFN);
                ini2.PutINI("TimeSlice", "Viewer", "200", targetFN);
                ini2.PutINI("TimeSlice", "OPCClient", "10", targetFN);
                ini2.PutINI("TimeSlice", "Alarm", "50", targetFN);
                ini2.PutINI("TimeSlice", "Script", "50", targetFN);
                MessageBox.Show("Set Default OK");
            }
            else if (opt_Mode1.Checked == true)
            {
                ini2.PutINI("Period", "Math", "800", targetFN);
                ini2.PutINI("Period", "Alarm", "1000", targetFN);
                ini2.PutINI("Period", "Trend", "1000", targetFN);
                ini2.PutINI("Period", "Sched", "800", targetFN);
                ini2.PutINI("Period", "Recipe", "2000", targetFN);
                ini2.PutINI("Period", "Report", "2000", targetFN);
                ini2.PutINI("Period", "AppBuilder", "100", targetFN);
                ini2.PutINI("Period", "Viewer", "100", targetFN);
                ini2.PutINI("Period", "BlinkFast", "500", targetFN);
                ini2.PutINI("Period", "BlinkSlow", "1000", targetFN);
                ini2.PutINI("Period", "Driver", "10", targetFN);
                ini2.PutINI("Period", "OPCClient", "50", targetFN);
                ini2.PutINI("Period", "Script", "800", targetFN);

                ini2.PutINI("TimeSlice", "Math", "50", targetFN);
                ini2.PutINI("TimeSlice", "Driver", "200", targetFN);
                ini2.PutINI("TimeSlice", "Viewer", "200", targetFN);
                ini2.PutINI("TimeSlice", "OPCClient", "10", targetFN);
                ini2.PutINI("TimeSlice", "Alarm", "50", targetFN);
                ini2.PutINI("TimeSlice", "Script", "50", targetFN);
                MessageBox.Show("Set Mode1 OK");
            }
            else
            {
                // Reached only when neither radio button is checked.
                MessageBox.Show("Set Failed !!");
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Default is selected on every start, whatever mode the file is later found to hold.
            opt_Default.Checked = true;

            // do/while(false) runs once and acts as a block that break leaves as soon as a path
            // exists; paths are tried in the order System_Disk2, Micro_SD, System_Disk.
            do
            {
                targetFN = @"System_Disk2\InduSoft\Bin\CEView.ini";
                if (System.IO.File.Exists(targetFN))
                {
                    FileOK = 1;
                    break;
                }

                targetFN = @"Micro_SD\InduSoft\Bin\CEView.ini";
                if (System.IO.File.Exists(targetFN))
                {
                    FileOK = 1;
                    break;
                }

                targetFN = @"System_Disk\InduSoft\Bin\CEView.ini";
                if (System.IO.File.Exists(targetFN))
                {
                    FileOK = 1;
                    break;
                }

            } while (false) ;

            
            if (FileOK > 0)
            {
                MessageBox.Show("Target_File => " + targetFN);

                // Mode1 is reported only when all 13 Period keys equal the Mode1 values. Any other
                // mix, including a partly edited file, reads as Default. TimeSlice is not checked
                // because both profiles share it. GetINI saves its default, so a missing or empty
                // key read before the first mismatch is written back with its Default value.
                if ((ini2.GetINI("Period", "Math", "100", targetFN).CompareTo("800") == 0) &&
                    (ini2.GetINI("Period", "Alarm", "200", targetFN).CompareTo("1000") == 0) &&
                    (ini2.GetINI("Period", "Trend", "1000", targetFN).CompareTo("1000") == 0) &&
                    (ini2.GetINI("Period", "Sched", "100", targetFN).CompareTo("800") == 0) &&
                    (ini2.GetINI("Period", "Recipe", "2000", targetFN).CompareTo("2000") == 0) &&
                    (ini2.GetINI("Period", "Report", "2000", targetFN).CompareTo("2000") == 0) &&
                    (ini2.GetINI("Period", "AppBuilder", "50", targetFN).CompareTo("100") == 0) &&
                    (ini2.GetINI("Period", "Viewer", "50", targetFN).CompareTo("100") == 0) &&
                    (ini2.GetINI("Period", "BlinkFast", "200", targetFN).CompareTo("500") == 0) &&
                    (ini2.GetINI("Period", "BlinkSlow", "600", targetFN).CompareTo("1000") == 0) &&
                    (ini2.GetINI("Period", "Driver", "20", targetFN).CompareTo("10") == 0) &&
                    (ini2.GetINI("Period", "OPCClient", "20", targetFN).CompareTo("50") == 0) &&
                    (ini2.GetINI("Period", "Script", "100", targetFN).CompareTo("800") == 0))
                {
                    // Example: a file with Math=800 and the other Mode1 values but Driver=20 fails
                    // the check at Driver and leaves ModeType at 0.
                    ModeType = 1;                 
                }

                if (ModeType == 1)
                {
                    MessageBox.Show("Current Mode: Mode1");
                }
                else
                {
                    MessageBox.Show("Current Mode: Default");
                }
            }
            else
            {
                // No probed path exists, so FileOK stays 0 and the Set button will refuse to
                // write.
                MessageBox.Show("CEView.ini file not found !!");
            }
        }
    }
}
