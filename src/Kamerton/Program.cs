using System;
using System.Windows.Forms;
using Valtevik.Forms;

namespace Kamerton
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Это сама Главная стартовая программа!
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Точка входа в программу!
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Под Mono надписи с рамкой и AutoSize выводятся только через GDI+ (совместимый режим).
            Application.SetCompatibleTextRenderingDefault(true);
            // The constructor of Kamerton runs the port search; the form is run only if it is
            // still alive and reports that a device was found.
            Kamerton kamerton = new Kamerton();
            if (!kamerton.Disposing && !kamerton.IsDisposed && kamerton.DeviceIsFind)
            {
                try
                {
                    System.Windows.Forms.Application.Run(kamerton);
                }
                catch (Exception x)
                {
                    // An exception escaping the message loop is shown once as an error box and
                    // then ends the program.
                    ValtevikMsgBoxCall.ShowError("Выполнена операция, которая не предусмотрена\nправилами эксплуатации изделия.\nСистемное сообщение:\n" + x.Message, "Нарушена штатная работа изделия");
                    return;
                }
            }
            else
            {
                // With no device found the form is closed without ever entering the message loop.
                kamerton.Close();
                return;
            }
        }
    }
    //------------------------------------------------------------------------
}
