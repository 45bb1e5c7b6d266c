/*
 * Checks the form's address, counting, naming and reply-format rules by calling its private
 * methods through reflection on the UI thread. It also checks the configuration journal directly
 * on a standalone instance. Every RuleTests test shares one Bus built over Hubs.str_Twins through
 * the class fixture, so each test rewrites the form's journal with Journal(...) before it calls a
 * rule. Modal warnings raised during a call are recorded in Ui.Seen and inspected after Ui.Run
 * returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Kamerton.Tests
{
    //------------------------------------------------------------------------
    /// <summary>Одна форма на все правила: они меняют только журнал.</summary>
    public class RuleFixture : IDisposable
    {
        /// <summary>
        /// Created once for the whole test class; xUnit calls Dispose after the class's last test.
        /// </summary>
        internal readonly Bus bus = new Bus(Hubs.str_Twins);

        public void Dispose()
        {
            bus.Dispose();
        }
    }
    //------------------------------------------------------------------------
    /// <summary>
    /// Правила, на которых стоят работы: свободный адрес, счёт адресов, имена по ID,
    /// проверка формы ответа, журнал.
    /// </summary>
    public class RuleTests : IClassFixture<RuleFixture>
    {
        private readonly Bus bus;

        public RuleTests(RuleFixture fixture)
        {
            bus = fixture.bus;
            // Ui.Seen is static and shared by all tests, and xUnit builds a new instance per test,
            // so clearing it here makes each test's window count start from zero.
            Ui.Seen.Clear();
        }

        private void Journal(params int[] addresses)
        {
            // Clearing first makes each call replace the journal rather than append to it;
            // addresses become two uppercase hex digits, e.g. 10 is written as "0A".
            bus.Form.pwrSrcDataSet.SystemContent.Clear();
            foreach (int a in addresses) { bus.Form.pwrSrcDataSet.AddNewRow(a.ToString("X2")); }
        }

        [Fact]
        public void GetMinFreeAddress_FirstGapOrPastTheLastAnd255WhenFull()
        {
            Ui.Run(() =>
            {
                // The lowest unused address from 1 up: {05,01,02} gives 3, {01,02,03} gives 4, and
                // {03,04} gives 1, so 0 is never offered here.
                Journal(0x05, 0x01, 0x02);
                Assert.Equal(3, Ui.Call(bus.Form, "GetMinFreeAddress"));
                Journal(0x01, 0x02, 0x03);
                Assert.Equal(4, Ui.Call(bus.Form, "GetMinFreeAddress"));
                Journal(0x03, 0x04);
                Assert.Equal(1, Ui.Call(bus.Form, "GetMinFreeAddress"));
                // Range(1, 0xFE) fills addresses 1 to 254, and 255 is then the expected answer.
                Journal(Enumerable.Range(1, 0xFE).ToArray());
                Assert.Equal(255, Ui.Call(bus.Form, "GetMinFreeAddress"));
            });
        }

        [Fact]
        public void ShowRowsCount_RussianFormOfTheCount()
        {
            Ui.Run(() =>
            {
                // 1, 3 and 11 or 12 hit the singular, the 2–4 form and the many form; 11 and 12
                // check that the teens take the many form although they end in 1 and 2.
                foreach (int n in new[] { 1, 3, 11, 12 })
                {
                    Journal(Enumerable.Range(1, n).ToArray());
                    Ui.Call(bus.Form, "ShowRowsCount");
                    Assert.Equal(n == 1 ? "Занят 1 адрес" : n == 3 ? "Занято 3 адреса" : "Занято " + n + " адресов",
                        DeviceTests.F<ToolStripStatusLabel>(bus, "toolStripStatusLabel_AddressBusyCount").Text);
                }
            });
        }

        [Fact]
        public void ShortProgramIDsArePaddedToFourDigits()
        {
            Ui.Run(() =>
            {
                // Short IDs are expected to read as their four-digit form ("F1" as "00F1", "2C0"
                // as "02C0"), and an empty ID gives the no-device text.
                Assert.Equal("Генератор-излучатель АВ2Б-", Ui.Call(bus.Form, "CreateClassDescriptionByID", "F1"));
                Assert.Equal("Защищённый транслятор ИК-команд", Ui.Call(bus.Form, "CreateClassDescriptionByID", "2C0"));
                Assert.Equal("По этому адресу нет устройств.", Ui.Call(bus.Form, "CreateClassDescriptionByID", ""));
                // The modification number comes first and the program ID second.
                Assert.Equal("СА-65М", Ui.Call(bus.Form, "ConvertModNum2ModName", "5", "F4"));
                Assert.Equal("Соната-РС1", Ui.Call(bus.Form, "ConvertModNum2ModName", "2", "2C0"));
            });
        }

        [Fact]
        public void RepliesOfTheWrongFormAreWarnedAbout()
        {
            Ui.Run(() =>
            {
                // AnswerCmd's second parameter is by reference, so passing the array itself lets
                // reflection write the received reply back into args[1].
                object[] args = { "22", null };
                // "ok,0\r" matches neither expected form, so the call returns false and raises a
                // warning box.
                Assert.Equal(false, Ui.Call(bus.Form, "AnswerCmd", args));
                Assert.Equal("ok,0\r", args[1]);
                // The reply to this command does not match '*<cr>', yet the call is expected to
                // return true; it only warns.
                Assert.Equal(true, Ui.Call(bus.Form, "NoAnswerCmd", "!0100"));
            });
            // Both boxes were answered by the UI timer inside the call, so they are already
            // recorded once Run returns.
            Assert.Equal(2, Ui.Seen.Count);
            Assert.StartsWith("Задумайся над этим...|Получена строка\nok,0\r\nне имеющая ожидаемого формата (ждали: '*HHHH<cr>' или '*H<cr>')", Ui.Seen[0]);
            Assert.StartsWith("Задумайся над этим...|Получена строка\n*2\r\nне имеющая ожидаемого формата (ждали: '*<cr>')", Ui.Seen[1]);
        }

        [Fact]
        public void Journal_DuplicateAddressIsReportedAndAMissingDeviceReadsAsNone()
        {
            // A separate journal not tied to the form, so this test needs no UI thread.
            PwrSrcDataSet journal = new PwrSrcDataSet();
            journal.AddNewRow("05");
            journal.AddNewRow("05");
            journal.AddNewRow("07");
            // An address held by two rows sets the row count to 2 and fills ErrorMessage; a unique
            // address clears the message.
            journal.CurrAddress = "05";
            Assert.Equal(2, journal.ThisAddressRowCount);
            Assert.Equal("Адрес 05 занят 2 строками журнала конфигурации.", journal.ErrorMessage);
            journal.CurrAddress = "07";
            Assert.NotNull(journal.CurrRow);
            Assert.Equal("", journal.ErrorMessage);

            // With no row at 09, the setter changes nothing, the getters return the defaults "0"
            // and "0000", and no row is added.
            journal.CurrAddress = "09";
            journal.CurrState = "2";
            Assert.Null(journal.CurrRow);
            Assert.Equal("0", journal.CurrState);
            Assert.Equal("0000", journal.CurrProgramID);
            Assert.Equal(3, journal.AllRows.Count);

            Assert.False(journal.IsOnLine("07"));
            journal.CurrAddress = "07";
            journal.CurrState = "A";
            journal.CurrProgramID = "00F4";
            Assert.True(journal.IsOnLine("07"));
            Assert.True(journal.IsOnLineAndProgramID("07", "00F4"));
            Assert.False(journal.IsOnLineAndAlarm("07"));
            journal.CurrAlarm = "1";
            Assert.True(journal.IsOnLineAndAlarm("07"));

            // The current row moves to the new address together with its state and alarm, so 07
            // goes offline and 0A is online with an alarm.
            journal.ChangeCurrAddress("0A");
            Assert.Equal("0A", journal.CurrAddress);
            Assert.False(journal.IsOnLine("07"));
            Assert.True(journal.IsOnLineAndAlarm("0A"));
        }
    }
    //------------------------------------------------------------------------
}
