/*
 * Tests for changing a device's address on the bus and for separating devices that share an
 * address, all driven through the main window's controls. Each test builds a Bus over stub hub
 * files, acts inside Ui.Run, then checks the result two ways: by sending raw commands with
 * bus.Ask, and by reading the journal rows in pwrSrcDataSet. The message boxes recorded in Ui.Seen
 * are checked by their leading "caption|text" part. Queued Ui.Answers supply the replies to
 * questions the program asks along the way.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Kamerton.Tests
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Смена адресов и расселение устройств с одинаковыми адресами.
    /// </summary>
    public class AddressTests
    {
        /// <summary>Служебный ряд занят: 93 и 95.</summary>
        private const string str_RowNine = "id !01SN01B1\nserial 1\npassword pass\n" +
            "device 21 0241 3 2 0 5 7 0\ndevice 93 00F1 3 2 0 5 7 0\ndevice 95 00F2 3 2 0 5 7 0\n";

        /// <summary>
        /// Acts the way a user would: it selects the old address, enters the new one and presses
        /// the change button. It has to run inside Ui.Run because it touches form controls
        /// directly.
        /// </summary>
        private static void ChangeAddress(Bus bus, int int_Old, int int_New)
        {
            DeviceTests.Select(bus, int_Old);
            DeviceTests.F<NumericUpDown>(bus, "numericUpDown_NewAddress").Value = int_New;
            DeviceTests.F<Button>(bus, "button_ChangeAddress").PerformClick();
        }

        /// <summary>
        /// Returns the addresses of every journal row, sorted and joined by spaces. The row strings
        /// are two hex digits, so they sort the same way the numbers do. For example, with rows 03,
        /// 01 and 02 it returns "01 02 03".
        /// </summary>
        private static string Addresses(Bus bus)
        {
            return Ui.Get(() => string.Join(" ", bus.Form.pwrSrcDataSet.AllRows.Select(r => r.Address).OrderBy(a => a)));
        }

        [Fact]
        public void J9_AddressChangeMovesTheDeviceAndItsJournalRow()
        {
            using (Bus bus = new Bus(Hubs.str_All))
            {
                Ui.Run(() => ChangeAddress(bus, 0x01, 0x06));
                // The ID that the hub file gives device 01 now answers from 06, and 01 replies
                // with zeros.
                Assert.Equal("*00F1", bus.Ask("!0641"));
                Assert.Equal("*0000", bus.Ask("!0141"));
                // Обе цифры меняются: через служебный ряд (06 -> 96 -> 91 -> 31)
                Ui.Run(() => ChangeAddress(bus, 0x06, 0x31));
                Assert.Equal("*00F1", bus.Ask("!3141"));
                Assert.Equal("*0000", bus.Ask("!9031"));
                // The journal has the same ten addresses as before, with 01 gone and 31 added. So
                // the row moved with the device instead of a second row being created.
                Assert.Equal("02 03 04 05 08 10 12 13 20 31", Addresses(bus));
                Ui.Run(() =>
                {
                    // Ten addresses are busy because str_All puts two devices on 20, which counts
                    // as one address.
                    Assert.Equal("Занято 10 адресов", DeviceTests.F<ToolStripStatusLabel>(bus, "toolStripStatusLabel_AddressBusyCount").Text);
                    // Right-clicking a free cell copies its address into the new-address box.
                    DeviceTests.Click(bus, 0x07, MouseButtons.Right);
                    Assert.Equal(7, DeviceTests.F<NumericUpDown>(bus, "numericUpDown_NewAddress").Value);
                    // Right-clicking an occupied cell brings up the duplicate-address box, which
                    // must be the only box raised during the whole test.
                    DeviceTests.Click(bus, 0x02, MouseButtons.Right);
                });
                Assert.StartsWith("Защита от дублирования адресов|Адрес занят!", Assert.Single(Ui.Seen));
            }
        }

        [Fact]
        public void J9_BusyAddressAndBrokenGroupBaseAreRefused()
        {
            using (Bus bus = new Bus(Hubs.str_All))
            {
                // Both moves are refused: 02 is already taken, and 0A (10) is not a multiple of 8,
                // while device 08 heads an IR address group.
                Ui.Run(() => ChangeAddress(bus, 0x01, 0x02));
                Ui.Run(() => ChangeAddress(bus, 0x08, 0x0A));
                Assert.Equal(2, Ui.Seen.Count);
                Assert.StartsWith("Защита от дублирования адресов|Проверено - адрес 02 занят!", Ui.Seen[0]);
                Assert.StartsWith("Защита от \"разрыва\" группы ИК-адресов|Новый базовый адрес группы ИК-адресов\nдолжен быть кратен 8!", Ui.Seen[1]);
                // Neither device moved, and 0A still gives the empty reply.
                Assert.Equal("*00F1", bus.Ask("!0141"));
                Assert.Equal("*0200", bus.Ask("!0841"));
                Assert.Equal("*0000", bus.Ask("!0A41"));
            }
        }

        [Fact]
        public void J9_OccupiedRowNineRefusesAndAMoveOutOfItParksTheDeviceInTheWay()
        {
            using (Bus bus = new Bus(str_RowNine))
            {
                // With 93 and 95 already occupied in the service row, a move that needs that row
                // is refused, and device 21 stays where it is.
                Ui.Run(() => ChangeAddress(bus, 0x21, 0x06));
                Assert.StartsWith("Недопустимое состояние системы|В служебном ряду заняты адреса!", Assert.Single(Ui.Seen));
                Assert.Equal("*0241", bus.Ask("!2141"));

                // 93 -> 95 -> 45, а устройство с 95 на это время уходит на 90 и возвращается
                Ui.Run(() => ChangeAddress(bus, 0x93, 0x45));
                Assert.Equal("*00F1", bus.Ask("!4541"));
                Assert.Equal("*00F2", bus.Ask("!9541"));
                Assert.Equal("*0020", bus.Ask("!9031"));
                // Only 93 has left the journal. Device 95 is back at its own address, and the
                // single box is still the earlier refusal.
                Assert.Equal("21 45 95", Addresses(bus));
                Assert.Single(Ui.Seen);
            }
        }

        [Fact]
        public void J10_RandomizeWithCtrlSeparatesDevicesSharingAnAddress()
        {
            using (Bus bus = new Bus(Hubs.str_Twins))
            {
                Ui.Run(() =>
                {
                    DeviceTests.Select(bus, 0x20);
                    // Ctrl is held only while the button is pressed. The twins on 20 end up on 02
                    // and 03, and no box is shown.
                    Ui.Hold(bus.Form, "ctrl", Keys.Control, () => DeviceTests.F<Button>(bus, "button_Randomize").PerformClick());
                    Assert.Equal("Занято 3 адреса", DeviceTests.F<ToolStripStatusLabel>(bus, "toolStripStatusLabel_AddressBusyCount").Text);
                });
                Assert.Equal("*0000", bus.Ask("!2041"));
                Assert.Equal("*0000", bus.Ask("!9031"));
                // The two replies are sorted before comparing because the test does not fix which
                // twin goes to 02 and which to 03.
                Assert.Equal(new[] { "*00F1", "*00F2" }, new[] { bus.Ask("!0241"), bus.Ask("!0341") }.OrderBy(s => s));
                Assert.Equal("01 02 03", Addresses(bus));
                Assert.Empty(Ui.Seen);
            }
        }

        [Fact]
        public void J10_ShiftRepeatsDeDuplicationDroppingVanishedRowsUntilTheUserStops()
        {
            using (Bus bus = new Bus(Hubs.str_Twins))
            {
                // Set by the OnVisible hook when a NonDuplication window shows up during the
                // repeated de-duplication.
                bool bool_Window = false;
                // The queue ends with "Нет", so the repeat loop stops when the user refuses to go
                // on.
                Ui.Answers.Enqueue("Да");
                Ui.Answers.Enqueue("Да");
                Ui.Answers.Enqueue("Нет");
                Ui.Run(() =>
                {
                    Ui.OnVisible = f => bool_Window = f is NonDuplication;
                    // Строка журнала устройства, которого на шине уже нет
                    bus.Form.pwrSrcDataSet.AddNewRow("77");
                    DeviceTests.Select(bus, 0x20);
                    Ui.Hold(bus.Form, "shift", Keys.Shift, () => DeviceTests.F<Button>(bus, "button_Randomize").PerformClick());
                });
                Assert.True(bool_Window);
                Assert.Equal(3, Ui.Seen.Count);
                Assert.StartsWith("Нужно подтверждение|", Ui.Seen[0]);
                // Row 77 has no device behind it, so it produces a "did not respond" box instead
                // of an error.
                Assert.StartsWith("Необходимо обновить отображение системы|Устройство с адресом\n77\nне ответило", Ui.Seen[1]);
                Assert.StartsWith("Надо принять решение|Число занятых адресов равно\n3", Ui.Seen[2]);
                Assert.Equal("*000E", bus.Ask("!0031"));
                Assert.Equal("01 02 03", Addresses(bus));
            }
        }
    }
    //------------------------------------------------------------------------
}
