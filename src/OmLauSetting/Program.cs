/*
 * Starts the settings application by running the OmLauSetting form on the message loop until it
 * closes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.WindowsMobile.PocketOutlook;
using Microsoft.WindowsMobile.Forms;

namespace OmLauSetting
{
    static class Program
    {
        /// <summary>
        /// メイン エントリ ポイント
        /// </summary>
        [MTAThread]
        static void Main()
        {
            Application.Run(new OmLauSetting());
        }
    }
}
