/*
 * Runs FrmSelect as the main form; closing that form ends the process.
 */
using System;
using System.Windows.Forms;
using Evaporate.UI;

namespace Evaporate
{
    internal static class Program
    {
        /// <summary>
        /// 程序入口：先打开蒸发器类型选择窗口
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmSelect());
        }
    }
}
