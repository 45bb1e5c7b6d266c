/*
 * Checks program start and close against simulated hubs described by Hubs strings. Each Bus builds
 * the form over those hubs. The tests check the window title, the modal windows recorded by Ui,
 * and the hub's replies to raw commands sent through bus.Ask. Answers queued in Ui.Answers before
 * a Bus is created pick the dialog buttons pressed during start or close, in queue order.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Xunit;
using KamertonForm = Kamerton.Kamerton;

namespace Kamerton.Tests
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Запуск (поиск концентратора, доступ, серийный номер) и закрытие программы.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// A hub description with its own serial and password lines. Used alone it tests unlocking,
        /// and next to the twins it forces a choice between hubs.
        /// </summary>
        private const string str_Lockable = "id !01SN0230\nserial 30302-0042\npassword pass\ndevice 01 00F2 3 2 0 5 7 0\n";

        [Fact]
        public void J1_OneHubIsTakenSilentlyAndNamesTheWindow()
        {
            using (Bus bus = new Bus(Hubs.str_Twins))
            {
                // With exactly one hub, no dialog appears and the title carries the article number
                // and the port.
                Assert.True(bus.Form.DeviceIsFind);
                Assert.Matches(@"^Соната-ИП3  \(арт\. 30301\)\[/dev/ttyUSB\d+\]$", bus.Form.Text);
                Assert.Empty(Ui.Seen);
                // Две записи подряд: каждый поток записи передаёт свою строку
                ConcurrentQueue<string> sent = new ConcurrentQueue<string>();
                // The handler runs once per transmitted string; each write goes out on its own
                // thread, so the order is not fixed and the strings are sorted before comparison.
                KamertonForm.commPort_This.event_DataTransmitted += (port, str) => sent.Enqueue(str);
                KamertonForm.commPort_This.AsyncWriteLine("!0130");
                KamertonForm.commPort_This.AsyncWriteLine("!0120");
                // Waits up to about 2 s (100 × 20 ms) for both strings to arrive.
                for (int i = 0; i < 100 && sent.Count < 2; i++) { Thread.Sleep(20); }
                Assert.Equal(new[] { "!0120", "!0130" }, sent.OrderBy(str => str));
            }
        }

        [Fact]
        public void J1_SeveralHubsAskWhichOneAndNoHubEndsTheProgram()
        {
            // Picks the line of the device choice list that contains this article number.
            Ui.Answers.Enqueue("30302");
            using (Bus bus = new Bus(Hubs.str_Twins, str_Lockable))
            {
                string str_Choice = Assert.Single(Ui.Seen.Where(s => s.StartsWith("ValtevikDevices|")));
                // Ui.Answer joins the list items with ';', so two parts mean both hubs were
                // offered.
                Assert.Equal(2, str_Choice.Split('|')[2].Split(';').Length);
                Assert.StartsWith("Соната-ИП3  (арт. 30302)[/dev/ttyUSB", bus.Form.Text);
            }
            // With no hubs, the choice dialog reports that none was found, the form records no
            // device and the title stays empty.
            using (Bus bus = new Bus())
            {
                Assert.StartsWith("ValtevikDevices|Не обнаружено подходящего изделия", Assert.Single(Ui.Seen));
                Assert.False(bus.Form.DeviceIsFind);
                Assert.Equal("", bus.Form.Text);
            }
        }

        [Fact]
        public void J2_LockedHubIsUnlockedAndItsSerialNumberEndsTheTitle()
        {
            using (Bus bus = new Bus(str_Lockable))
            {
                Assert.EndsWith(" SN=30302-0042", bus.Form.Text);
                Assert.Equal("ok,4", bus.Ask("8"));
                Assert.Empty(Ui.Seen);
            }
        }

        [Fact]
        public void J2_RefusedUnlockAsksToRetryAndReadsNoSerial()
        {
            // Consumed in order: OK to the first failure box, "Да" to retry, OK to the second
            // failure, "Нет" to stop, giving two failures and two retry prompts.
            Ui.Answers.Enqueue("OK");
            Ui.Answers.Enqueue("Да");
            Ui.Answers.Enqueue("OK");
            Ui.Answers.Enqueue("Нет");
            // The changed password makes the hub refuse the unlock.
            using (Bus bus = new Bus(Hubs.str_All.Replace("password pass", "password other")))
            {
                Assert.Equal(2, Ui.Seen.Count(s => s.StartsWith("Неудача|Блокировка НЕ снята")));
                Assert.Equal(2, Ui.Seen.Count(s => s.Contains("Повторить попытку?")));
                Assert.DoesNotContain("SN=", bus.Form.Text);
                Assert.Equal("ok,0", bus.Ask("22"));
            }
        }

        [Fact]
        public void J12_CloseIsRefusedDuringTheScanThenLocksTheHubAndClosesThePort()
        {
            using (Bus bus = new Bus(Hubs.str_All))
            {
                Ui.Run(() =>
                {
                    // While the information window is visible, Close is refused with a single
                    // sequence warning and the form stays alive.
                    bus.Form.information.Show();
                    bus.Form.Close();
                    Assert.False(bus.Form.IsDisposed);
                    Assert.StartsWith("Нарушена правильная последовательность выполнения команд.|", Assert.Single(Ui.Seen));

                    bus.Form.information.Hide();
                    bus.Form.Close();
                    Assert.True(bus.Form.IsDisposed);
                    // PortOnOff is called once before the hub is queried and once after, because
                    // closing the form shut the port.
                    Assert.False(KamertonForm.commPort_This.IsOpen);
                    KamertonForm.commPort_This.PortOnOff();
                });
                Assert.Equal("ok,0", bus.Ask("22"));
                Ui.Run(() => KamertonForm.commPort_This.PortOnOff());
            }
            // Первая блокировка не удалась: согласие повторить снова пробует заблокировать
            Ui.Answers.Enqueue("OK");
            Ui.Answers.Enqueue("Да");
            // The hub refuses the first lock; "OK" and "Да" accept one retry, and the close still
            // finishes with exactly one retry prompt.
            using (Bus bus = new Bus(Hubs.str_All + "lockrefusals 1\n"))
            {
                Ui.Run(() =>
                {
                    bus.Form.Close();
                    Assert.True(bus.Form.IsDisposed);
                    Assert.Single(Ui.Seen, s => s.Contains("Повторить попытку снять блокировку?"));
                    KamertonForm.commPort_This.PortOnOff();
                });
                Assert.Equal("ok,0", bus.Ask("22"));
                Ui.Run(() => KamertonForm.commPort_This.PortOnOff());
            }
        }
    }
    //------------------------------------------------------------------------
}
