/*
 * Starts one stub hub per text by linking a pseudo-terminal at the next free /dev/ttyUSB<n> to
 * IrBus.exe through socat. It then builds the Kamerton form on top of those hubs. Ask sends a raw
 * command through the program's own port, so tests can check the device state without going
 * through the UI. Dispose closes the form first and then kills the socat processes and deletes the
 * hub and link files, whether or not closing succeeded. Every Ui call runs on the UI thread that
 * the form belongs to.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using KamertonForm = Kamerton.Kamerton;

namespace Kamerton.Tests
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Заглушки концентраторов (socat + IrBus.exe на /dev/ttyUSB&lt;n&gt;) и форма Kamerton,
    /// построенная на них так, как её строит Program.Main.
    /// </summary>
    internal sealed class Bus : IDisposable
    {
        /// <summary>
        /// Null until Start creates it. The tests reach controls and the journal through it.
        /// </summary>
        internal KamertonForm Form;
        private readonly List<Process> list_Socat = new List<Process>();
        /// <summary>
        /// Holds the temporary hub files and the link paths, so Stop can delete both.
        /// </summary>
        private readonly List<string> list_Files = new List<string>();

        /// <summary>Каждый текст - файл концентратора в формате stubs/IrBus.</summary>
        internal Bus(params string[] hubs)
        {
            // If starting fails, any socat processes already launched are killed and the files
            // removed before the exception goes on.
            try { Start(hubs); }
            catch
            {
                Stop();
                throw;
            }
        }

        private void Start(string[] hubs)
        {
            string str_IrBus = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IrBus.exe");
            int n = 0;
            foreach (string hub in hubs)
            {
                // n keeps its value from one hub to the next. For example, with /dev/ttyUSB0
                // already present, two hubs get ttyUSB1 and ttyUSB2.
                while (File.Exists("/dev/ttyUSB" + n)) { n++; }
                string str_Link = "/dev/ttyUSB" + n;
                string str_Hub = Path.GetTempFileName();
                File.WriteAllText(str_Hub, hub);
                list_Files.Add(str_Hub);
                list_Files.Add(str_Link);
                // raw,echo=0 keeps the pseudo-terminal from echoing or translating bytes.
                // Otherwise the program would read its own commands back.
                list_Socat.Add(Process.Start(new ProcessStartInfo("socat",
                    "PTY,link=" + str_Link + ",raw,echo=0 \"EXEC:mono " + str_IrBus + " " + str_Hub + "\"") { UseShellExecute = false }));
                // Waits up to 100 × 50 ms = 5 s for socat to create the link.
                for (int i = 0; i < 100 && !File.Exists(str_Link); i++) { Thread.Sleep(50); }
                // Программа ждёт ответа на опознание 500 мс: заглушка (Mono) должна уже работать
                using (SerialPort port = new SerialPort(str_Link) { NewLine = "\r", ReadTimeout = 10000 })
                {
                    port.Open();
                    port.Write("$01SN\r");
                    port.ReadLine();
                }
            }
            // Clears the boxes seen while the port was being set up, and any left over from the
            // previous test.
            Ui.Seen.Clear();
            Ui.Run(() =>
            {
                // Справочники CommPort статические: второй запуск в том же процессе начинает с чистых
                CommPort.Response_Description.Clear();
                CommPort.PortIndex_Response.Clear();
                CommPort.Description_PortIndex.Clear();
                Form = new KamertonForm();
                // When no hub answered, the form is closed instead of shown. Tests then fail on
                // their own assertions rather than on a hidden window.
                if (Form.DeviceIsFind)
                {
                    Form.Show();
                    Ui.Pump(300);
                }
                else
                {
                    Form.Close();
                }
            });
        }

        /// <summary>Команда заглушке через порт программы; ответ без CR.</summary>
        internal string Ask(string str_Command)
        {
            // Runs on the UI thread through the static commPort_This, so it shares the port with
            // the program. It must not be called inside a Ui.Run block that is already waiting on
            // the port.
            return Ui.Get(() =>
            {
                CommPort port = KamertonForm.commPort_This;
                port.TransmitTX(str_Command, 1000);
                port.Waiting(3000);
                return port.str_Received.TrimEnd('\r');
            });
        }

        public void Dispose()
        {
            try
            {
                Ui.Run(() =>
                {
                    // Clears queued answers and the visibility hook, so nothing left over from
                    // this test affects the next one.
                    Ui.Answers.Clear();
                    Ui.OnVisible = null;
                    if (!Form.IsDisposed)
                    {
                        // The information window is hidden before the form closes.
                        Form.information.Hide();
                        Form.Close();
                    }
                    Ui.Pump(100);
                });
            }
            finally { Stop(); }
        }

        /// <summary>
        /// Kills each socat that is still running and waits for it to exit before deleting files.
        /// Without the wait, a hub could still be holding its file open.
        /// </summary>
        private void Stop()
        {
            foreach (Process p in list_Socat)
            {
                if (!p.HasExited) { p.Kill(); }
                p.WaitForExit();
            }
            foreach (string str_File in list_Files) { File.Delete(str_File); }
        }
    }
    //------------------------------------------------------------------------
    /// <summary>
    /// Файлы концентраторов тестов (формат stubs/IrBus: адрес ID вид состояние
    /// тревога громкость тембр профиль).
    /// </summary>
    internal static class Hubs
    {
        /// <summary>"Соната-ИП3 (арт. 30500)": блокируемый, все виды устройств, адрес 20 у двух.</summary>
        internal const string str_All = "id !01SN0235\nserial 30500-0007\npassword pass\n" +
            "device 01 00F1 3 2 0 5 7 0\ndevice 02 00F2 4 3 0 4 6 0\ndevice 03 00F4 5 2 0 8 3 0\n" +
            "device 04 0241 6 B 1 9 2 0\ndevice 05 0242 8 2 0 A 5 3\ndevice 08 0200 0 2 0 0 0 0\n" +
            "device 10 0320 0 A 0 0 0 0\ndevice 12 02C0 1 2 0 0 0 0\ndevice 13 0310 0 A 0 0 0 0\n" +
            "device 20 00F1 3 2 0 5 7 0\ndevice 20 00F2 3 2 0 5 7 0\n";
        /// <summary>"Соната-ИП3 (арт. 30301)" без блокировки: 01 и два устройства на адресе 20.</summary>
        internal const string str_Twins = "id !01SN01B1\nserial 1\npassword pass\n" +
            "device 01 0241 3 2 0 5 7 0\ndevice 20 00F1 3 2 0 5 7 0\ndevice 20 00F2 3 2 0 5 7 0\n";
    }
    //------------------------------------------------------------------------
}
