using System;
using System.Windows.Forms;

namespace PACRunMode
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Runs until Form1 closes; all work happens in Form1's event handlers.
            Application.Run(new Form1());

        }
    }
}
