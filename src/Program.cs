/*
 * Starts the Windows Forms application on an STA thread with FormArkModCopy.
 */
using System;
using System.Windows.Forms;

namespace ArkModCopy {
    static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.Run(new FormArkModCopy());
        }
    }
}
