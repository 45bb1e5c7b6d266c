/*
 * Tests for scanning the bus, showing the selected device and sending commands to it, all through
 * the controls of the main window. F, Select, Style and Click are helpers that AddressTests also
 * uses: they reach form members by name and raise grid events the way a user's actions would. The
 * grid maps an address to a cell with the low hex digit as the column and the high one as the row.
 * The hub files in Hubs set the starting values that each test expects to read back.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using Xunit;

namespace Kamerton.Tests
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Опрос шины, устройство на экране и команды ему - через элементы главного окна.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// Gets a form member by name through Ui.Field. The caller names the type it expects.
        /// </summary>
        internal static T F<T>(Bus bus, string str_Name)
        {
            return Ui.Field<T>(bus.Form, str_Name);
        }

        /// <summary>Адрес в окошке текущего адреса (как набирает пользователь).</summary>
        internal static void Select(Bus bus, int int_Address)
        {
            // Setting the value raises the box's own change handling, as if a user typed it.
            F<NumericUpDown>(bus, "numericUpDown_OldAddress").Value = int_Address;
        }

        /// <summary>Оформление ячейки адреса таблицы (событие CellFormatting).</summary>
        internal static DataGridViewCellStyle Style(Bus bus, int int_Address)
        {
            // Address to cell: column = address % 16 and row = address / 16. So 0x05 is column 5,
            // row 0, and 0x12 is column 2, row 1. The formatting event gets a fresh style, and
            // whatever the handler sets on it is returned.
            DataGridViewCellFormattingEventArgs e = new DataGridViewCellFormattingEventArgs(int_Address % 16, int_Address / 16,
                int_Address.ToString("X2"), typeof(string), new DataGridViewCellStyle());
            Ui.Call(F<DataGridView>(bus, "dataGridView_CustAddresses"), "OnCellFormatting", e);
            return e.CellStyle;
        }

        /// <summary>Щелчок мышью по ячейке адреса таблицы.</summary>
        internal static void Click(Bus bus, int int_Address, MouseButtons button)
        {
            DataGridView grid = F<DataGridView>(bus, "dataGridView_CustAddresses");
            // Only a left click moves the current cell first. A right click leaves the selection
            // as it is, which is how AddressTests' right-clicks behave.
            if (button == MouseButtons.Left) { grid.CurrentCell = grid[int_Address % 16, int_Address / 16]; }
            Ui.Call(grid, "OnCellMouseUp", new DataGridViewCellMouseEventArgs(int_Address % 16, int_Address / 16, 5, 5,
                new MouseEventArgs(button, 1, 5, 5, 0)));
        }

        private static PwrSrcDataSet.SystemContentRow Row(Bus bus, string str_Address)
        {
            // Single throws if a test leaves no row, or more than one row, for the address.
            return bus.Form.pwrSrcDataSet.AllRows.Single(r => r.Address == str_Address);
        }

        [Fact]
        public void J3_DiagnosticFillsOneJournalRowPerOccupiedAddress()
        {
            using (Bus bus = new Bus(Hubs.str_All))
            {
                Ui.Run(() =>
                {
                    // A journal row for 77, where no device exists. The expected list below shows
                    // the scan removes it.
                    bus.Form.pwrSrcDataSet.AddNewRow("77");
                    F<ToolStripButton>(bus, "toolStripButton_Diagnostic").PerformClick();

                    // One row for each distinct hub address: ten, with 20 counted once.
                    Assert.Equal(new[] { "01", "02", "03", "04", "05", "08", "10", "12", "13", "20" },
                        bus.Form.pwrSrcDataSet.AllRows.Select(r => r.Address).OrderBy(a => a));
                    PwrSrcDataSet.SystemContentRow row = Row(bus, "05");
                    Assert.Equal("0242 8 2 0 A 5 3", string.Join(" ", row.ProgramID, row.Model, row.State, row.Alarm, row.Volume, row.Timbre, row.Profile));
                    // Shared address 20 keeps one row whose ID is neither twin's ID taken alone.
                    Assert.Equal("00F3", Row(bus, "20").ProgramID);
                    Assert.Equal("10", bus.Form.information.label_AllOccupyAddress.Text);
                    Assert.Equal("10", bus.Form.information.label_Count.Text);
                    Assert.False(bus.Form.information.Visible);
                    Assert.Equal("Занято 10 адресов", F<ToolStripStatusLabel>(bus, "toolStripStatusLabel_AddressBusyCount").Text);
                    // The suggested new address is 6, right after the occupied run 01–05.
                    Assert.Equal(6, F<NumericUpDown>(bus, "numericUpDown_NewAddress").Value);
                    Assert.Equal(Color.LightGreen, Style(bus, 0x01).BackColor);
                    // Device 04 is the only line in str_All with a nonzero alarm field, and it is
                    // the one expected in pink.
                    Assert.Equal(Color.Pink, Style(bus, 0x04).BackColor);
                    Assert.Equal(Color.LightBlue, Style(bus, 0x08).BackColor);
                });
                Assert.Empty(Ui.Seen);
            }
        }

        [Fact]
        public void J3_StopButtonEndsTheScanEarly()
        {
            using (Bus bus = new Bus(Hubs.str_All))
            {
                Ui.Run(() =>
                {
                    // Waits for the information window to show a count of 2, then ticks its stop
                    // box.
                    Ui.OnVisible = f =>
                    {
                        Information info = f as Information;
                        if (info == null || info.label_Count.Text != "2") { return false; }
                        info.checkBox_Stop.Checked = true;
                        return true;
                    };
                    // A stopped scan returns false and leaves only part of the journal filled: at
                    // least the two rows counted so far, and fewer than all ten.
                    Assert.False(bus.Form.AllSystemDiagnostic());
                    Assert.InRange(bus.Form.pwrSrcDataSet.AllRows.Count, 2, 9);
                    Assert.False(bus.Form.information.Visible);
                });
            }
        }

        [Fact]
        public void J4_SelectedDeviceIsShownWithItsKindControls()
        {
            using (Bus bus = new Bus(Hubs.str_All))
            {
                Ui.Run(() =>
                {
                    // Device 05's hub line gives volume A, timbre 5 and profile 3, which is what
                    // the three labels should show.
                    Select(bus, 0x05);
                    Assert.Equal("Генератор-излучатель АВ3Б", F<Label>(bus, "label_DeviceClass").Text);
                    Assert.Equal("СА-3Б", F<Label>(bus, "label_Model").Text);
                    Assert.Equal("A 5 3", string.Join(" ", F<Label>(bus, "label_Volume").Text, F<Label>(bus, "label_Timbre").Text, F<Label>(bus, "label_Profile").Text));
                    Assert.Equal("Генерация шума", F<TextBox>(bus, "textBox_State").Text);
                    Assert.True(F<TrackBar>(bus, "trackBar_Profile").Visible);
                    // Called only for its side effect: formatting the cell builds the row's
                    // description and puts it in the cell's tooltip.
                    Style(bus, 0x05);
                    Assert.StartsWith("Класс: Генератор-излучатель АВ3Б (0242);", Row(bus, "05").Description);
                    Assert.Equal(Row(bus, "05").Description, F<DataGridView>(bus, "dataGridView_CustAddresses")[5, 0].ToolTipText);

                    Click(bus, 0x04, MouseButtons.Left);
                    Assert.Equal(4, F<NumericUpDown>(bus, "numericUpDown_OldAddress").Value);
                    Assert.Equal("Пауза", F<TextBox>(bus, "textBox_State").Text);
                    Assert.Equal("Технологическое состояние", F<TextBox>(bus, "textBox_Alarm").Text);
                    Assert.False(F<TrackBar>(bus, "trackBar_Profile").Visible);
                    // Наведение на ячейку в состоянии тревоги включает звук тревоги
                    Ui.Call(F<DataGridView>(bus, "dataGridView_CustAddresses"), "OnCellMouseMove",
                        new DataGridViewCellMouseEventArgs(4, 0, 5, 5, new MouseEventArgs(MouseButtons.None, 0, 5, 5, 0)));
                    // The mouse-move handler records the hovered address as the current one.
                    Assert.Equal("04", bus.Form.pwrSrcDataSet.CurrAddress);
                    // SoundPlayer.Load throws if the resource is not a usable wave file. This
                    // checks the sound the alarm hover plays.
                    using (SoundPlayer player = new SoundPlayer(Properties.Resources.alarm)) { player.Load(); }

                    F<NumericUpDown>(bus, "numericUpDown_OldAddress").Value = 0x12;
                    Assert.Equal("Защищённый транслятор ИК-команд", F<Label>(bus, "label_DeviceClass").Text);
                    Assert.Equal("Соната-РС2", F<Label>(bus, "label_Model").Text);
                    // Device 12 is a different kind, and its volume button is hidden.
                    Assert.False(F<Button>(bus, "button_Volume").Visible);
                });
                Assert.Empty(Ui.Seen);
            }
            // Ответ неверной формы (тревога из двух цифр) - предупреждение, в журнал не пишется
            using (Bus bus = new Bus("id !01SN01B1\nserial 1\npassword pass\ndevice 01 00F1 3 3 12 5 7 0\n"))
            {
                // The constructor has already run the scan, so the bad reply is checked straight
                // after construction, outside Ui.Run.
                Assert.Equal("0", Ui.Get(() => Row(bus, "01").Alarm));
                Assert.Equal("Пауза", Ui.Get(() => F<TextBox>(bus, "textBox_State").Text));
                Assert.Contains(Ui.Seen, s => s.StartsWith("Задумайся над этим...|Получена строка\n*12\r\n"));
            }
        }

        [Fact]
        public void J5_StopAndStartChangeTheDevicesStates()
        {
            using (Bus bus = new Bus(Hubs.str_All))
            {
                Ui.Run(() => F<ToolStripButton>(bus, "toolStripButton_AllStop").PerformClick());
                // After the global stop, 01, 03 and 12 are queried directly. 01 replies
                // differently from the other two.
                Assert.Equal(new[] { "*3", "*A", "*A" }, new[] { bus.Ask("!0100"), bus.Ask("!0300"), bus.Ask("!1200") });
                Ui.Run(() =>
                {
                    Assert.Equal("A", Row(bus, "03").State);
                    // A stopped device is drawn in the default grey, ARGB 255,240,240,240, and
                    // goes back to green after the global start.
                    Assert.Equal(Color.FromArgb(255, 240, 240, 240), Style(bus, 0x03).BackColor);
                    F<ToolStripButton>(bus, "toolStripButton_AllStart").PerformClick();
                    Assert.Equal("2", Row(bus, "03").State);
                    Assert.Equal(Color.LightGreen, Style(bus, 0x03).BackColor);

                    Select(bus, 0x12);
                    // NnStop and NnStart act only on the selected address 12.
                    F<ToolStripButton>(bus, "toolStripButton_NnStop").PerformClick();
                    Assert.Equal("Пауза", F<TextBox>(bus, "textBox_State").Text);
                });
                Assert.Equal("*A", bus.Ask("!1200"));
                Ui.Run(() =>
                {
                    F<ToolStripButton>(bus, "toolStripButton_NnStart").PerformClick();
                    Assert.Equal("Генерация шума", F<TextBox>(bus, "textBox_State").Text);
                });
                Assert.Equal("*2", bus.Ask("!1200"));
                Assert.Empty(Ui.Seen);
            }
        }

        [Fact]
        public void J6_BeaconAndTonesReachTheSelectedDevice()
        {
            using (Bus bus = new Bus(Hubs.str_All))
            {
                Ui.Run(() =>
                {
                    Select(bus, 0x03);
                    F<ToolStripButton>(bus, "toolStripButton_Dot4kHz").PerformClick();
                    Assert.Equal("Маяк", F<TextBox>(bus, "textBox_State").Text);
                });
                // The beacon changes 03 only. Device 01 still reports its starting state.
                Assert.Equal("*A", bus.Ask("!0300"));
                Assert.Equal("*2", bus.Ask("!0100"));
                Ui.Run(() =>
                {
                    F<ToolStripButton>(bus, "toolStripButton_1000").PerformClick();
                    Assert.Equal("Тон", F<TextBox>(bus, "textBox_State").Text);
                    // The tone up and down buttons are enabled once a tone is running. Clicking
                    // them must not raise any box.
                    Assert.True(F<ToolStripButton>(bus, "toolStripButton_ToneUp").Enabled);
                    F<ToolStripButton>(bus, "toolStripButton_ToneUp").PerformClick();
                    F<ToolStripButton>(bus, "toolStripButton_ToneDown").PerformClick();
                });
                Assert.Empty(Ui.Seen);
            }
        }

        [Fact]
        public void J7_VolumeTimbreAndProfileAreSetAndReadBack()
        {
            using (Bus bus = new Bus(Hubs.str_All))
            {
                Ui.Run(() =>
                {
                    Select(bus, 0x05);
                    F<NumericUpDown>(bus, "numericUpDown_Volume").Value = 3;
                    F<Button>(bus, "button_Volume").PerformClick();
                    Assert.Equal("3", F<Label>(bus, "label_Volume").Text);
                    Assert.Equal(3, F<TrackBar>(bus, "trackBar_Volume").Value);
                    Assert.Equal("3", Row(bus, "05").Volume);

                    // With Shift held, the timbre reaches more than the selected device: 01, 05
                    // and 12 all answer 9 afterwards.
                    Ui.Hold(bus.Form, "shift", Keys.Shift, () =>
                    {
                        F<NumericUpDown>(bus, "numericUpDown_Timbre").Value = 9;
                        F<Button>(bus, "button_Timbre").PerformClick();
                    });
                    F<NumericUpDown>(bus, "numericUpDown_Profile").Value = 6;
                    // Ctrl+Return in the profile box sends the value without a button press.
                    Ui.Hold(bus.Form, "ctrl", Keys.Control, () =>
                        Ui.Call(F<NumericUpDown>(bus, "numericUpDown_Profile"), "OnKeyDown", new KeyEventArgs(Keys.Return)));
                    Assert.Equal("6", F<Label>(bus, "label_Profile").Text);
                    Assert.Equal("6", Row(bus, "05").Profile);
                });
                Assert.Equal("*3", bus.Ask("!0530"));
                Assert.Equal(new[] { "*9", "*9", "*9" }, new[] { bus.Ask("!0120"), bus.Ask("!0520"), bus.Ask("!1220") });
                Assert.Equal("*6", bus.Ask("!05A0"));

                // Двойной щелчок по метке перечитывает значение из устройства
                Assert.Equal("*", bus.Ask("!0573"));
                Ui.Run(() =>
                {
                    Ui.Call(F<Label>(bus, "label_Volume"), "OnDoubleClick", EventArgs.Empty);
                    Assert.Equal("7", F<Label>(bus, "label_Volume").Text);
                    Assert.Equal("7", Row(bus, "05").Volume);
                });
                Assert.Empty(Ui.Seen);
            }
        }

        [Fact]
        public void J8_ModelIsSetAfterTheFactoryModelQuestion()
        {
            using (Bus bus = new Bus(Hubs.str_All))
            {
                Ui.Run(() =>
                {
                    Select(bus, 0x05);
                    F<TrackBar>(bus, "trackBar_Model").Value = 5;
                    // Moving the slider changes only the model label. The device is written later,
                    // through the numeric box.
                    Ui.Call(F<TrackBar>(bus, "trackBar_Model"), "OnScroll", EventArgs.Empty);
                    Assert.Equal("СА-65М", F<Label>(bus, "label_Model").Text);

                    F<NumericUpDown>(bus, "numericUpDown_Model").Value = 3;
                    // "Нет" answers the factory-model question. The model is then written, and
                    // both the row and the device read 3.
                    Ui.Answers.Enqueue("Нет");
                    Ui.Hold(bus.Form, "ctrl", Keys.Control, () => Ui.Call(F<NumericUpDown>(bus, "numericUpDown_Model"), "OnDoubleClick", EventArgs.Empty));
                    Assert.Equal("СВ-45М", F<Label>(bus, "label_Model").Text);
                    Assert.Equal("3", Row(bus, "05").Model);
                });
                Assert.Equal("*3", bus.Ask("!0540"));
                Ui.Run(() =>
                {
                    F<NumericUpDown>(bus, "numericUpDown_Model").Value = 4;
                    // This time "Да" is given, and the device still reads 3, so that answer does
                    // not write model 4.
                    Ui.Answers.Enqueue("Да");
                    Ui.Hold(bus.Form, "ctrl", Keys.Control, () => Ui.Call(F<NumericUpDown>(bus, "numericUpDown_Model"), "OnDoubleClick", EventArgs.Empty));
                });
                Assert.Equal("*3", bus.Ask("!0540"));
                // Each of the two attempts produces one incorrect-operation warning.
                Assert.Equal(2, Ui.Seen.Count(s => s.StartsWith("Предупреждение о некорректной операции|")));
            }
        }

        [Fact]
        public void J11_GuideWarnsWhenMissingAndAboutBoxOpens()
        {
            using (Bus bus = new Bus(Hubs.str_Twins))
            {
                Ui.Run(() =>
                {
                    // A precondition: the guide must be absent from the start-up folder, or the
                    // warning would not appear.
                    Assert.False(System.IO.File.Exists(System.IO.Path.Combine(Application.StartupPath, "KamertonGuide.pdf")));
                    F<ToolStripButton>(bus, "toolStripButton_Guide").PerformClick();
                    F<ToolStripButton>(bus, "helpToolStripButton").PerformClick();
                });
                Assert.Equal(2, Ui.Seen.Count);
                Assert.StartsWith("Нештатное поведение|Файл с именем \"KamertonGuide.pdf\"", Ui.Seen[0]);
                // The about box entry carries the form's own caption, so the expected text is
                // built from bus.Form.Text.
                Assert.Equal("AboutBoxPwrSrc|Программа Kamerton и " + bus.Form.Text, Ui.Seen[1]);
            }
        }
    }
    //------------------------------------------------------------------------
}
