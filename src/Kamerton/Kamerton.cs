/*
 * Finds, watches and configures devices on a bus behind a serial port, each device sitting at a
 * one-byte address shown as a 16×16 grid of hex cells. Every device operation is a text command
 * "!" + two-digit hex address + code, sent through NoAnswerCmd or AnswerCmd. Replies are written
 * into the pwrSrcDataSet journal, whose CurrAddress picks the row that CurrRow, CurrState and the
 * other Curr properties then refer to. UpdateIsOnline reads the selected address's program ID and
 * shows the control set for it, while the grid's CellFormatting paints every cell from the
 * journal. Exchanges are wrapped in ReBusEnabled(false)…ReBusEnabled(true), and address moves
 * stage devices in row 9 (90–9F).
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text;
using System.IO;
using System.Data;
using System.Collections.Specialized; //для BitVector32
using System.Collections.Generic; //для List<T> и т.п. обобщённых коллекций
using System.ComponentModel; //для Component
using System.Drawing; //для Font в числе прочего

using System.Threading; //для thread.sleep()
using System.Diagnostics; //для запуска на выполнение внешней программы/файла - класс Process
using System.Media; //для класса SoundPlayer
using System.Globalization; //для класса NumberStyles

namespace Kamerton
{
    public partial class Kamerton : Form
    {
        internal static Boolean ConfigurationIsChanged = false;
        private static String str_FontName = "Microsoft Sans Serif";
        private static float flt_FontSize = 6.4f;
        private static float flt_LargeFontSize = 8.1f;
        /// <summary>
        /// Created once and reused by CellFormatting on every repaint. font_Old is the plain cell
        /// font, font_New marks the proposed new address, and the three large bold variants mark
        /// occupied addresses according to their state and alarm.
        /// </summary>
        private static Font font_Old = new Font("Arial", flt_FontSize, FontStyle.Regular);
        private static Font font_New = new Font(str_FontName, flt_FontSize, FontStyle.Bold | FontStyle.Italic);
        private static Font fontBold = new Font(str_FontName, flt_LargeFontSize, FontStyle.Bold);
        private static Font fontBoldUnderline = new Font(str_FontName, flt_LargeFontSize, FontStyle.Bold | FontStyle.Underline);
        private static Font fontBoldStrikeout = new Font(str_FontName, flt_LargeFontSize, FontStyle.Bold | FontStyle.Strikeout);

        /// <summary>
        /// Static, so every part of the program shares this one serial connection. It is created in
        /// the constructor before any command is sent, and NoAnswerCmd and AnswerCmd check it for
        /// null and for being open before each transmission.
        /// </summary>
        public static CommPort commPort_This;
        StartInfo startInfo = new StartInfo();
        internal Information information = new Information();
        /// <summary>
        /// Program ID last read for the selected address by UpdateIsOnline, as four hex digits, or
        /// "0000" when nothing answered. Most handlers branch on it to pick waits, visible controls
        /// and state wording, so it is only valid after a poll of the current address.
        /// </summary>
        String ProgID = ""; 
        /// <summary>
        /// Last address the mouse hovered over in the grid. The alarm sound in CellMouseMove plays
        /// only when the pointer reaches a different address, not on every mouse move inside the
        /// same cell.
        /// </summary>
        private int int_MouseMoveAddress;
        /// <summary>
        /// Sixteen single-bit masks, 0x0001 up to 0x8000, indexed by hex digit 0..F. They are used
        /// to test the BitVector32 presence masks returned by the row and column queries
        /// (HowManyRows, HowManyInRow).
        /// </summary>
        private readonly int[] intArr_Bits;

        /// <summary>
        /// Set in the constructor when port selection produced a non-empty device description. Only
        /// then are the address table built, exclusive access requested and the first full
        /// diagnostic run.
        /// </summary>
        internal bool DeviceIsFind;
        /// <summary>
        /// UpdateIsOnline returns at once while this is true and sets it true when it finishes, so
        /// any caller that needs a fresh poll clears it first.
        /// </summary>
        internal bool bool_IsSweet;//true - все опрошено и обработано; false - определение присутствия в системе устройств
        /// <summary>
        /// True while the duplicate-address loop in Randomize runs. ChangeAddress,
        /// SetAddressInWinControls and the old-address handler then skip UpdateIsOnline, so the
        /// loop is not slowed by a UI poll after each moved device.
        /// </summary>
        private bool IsNonDblAddress;
        /// <summary>
        /// Also chooses the busy text in ShowReBusStateEnabled: "all addresses" during a scan,
        /// otherwise the number of the selected address.
        /// </summary>
        private bool IsConfigDetermination;//признак физического опроса всех адресов
        /// <summary>
        /// Cleared at the start of every NonDblAddressCore pass and checked after each address.
        /// Once it is true, both that pass and the enclosing loop in Randomize stop.
        /// </summary>
        internal bool NonDuplicationIsCancel;

        /// <summary>
        /// Display texts for states, alarms and model names. ShowAlarm compares label_Model.Text
        /// against str_UnknowModel and str_SonataRS2IRName, so editing one of these texts also
        /// changes which alarm branch is taken.
        /// </summary>
        private readonly String str_3Q = "?";
        private readonly String str_UnknowModel = "Вид ТСЗИ не установлен";
        private readonly String str_NoiseState = "Генерация шума";
        private readonly String str_PauseState = "Пауза";
        private readonly String str_BeaconState = "Маяк";
        private readonly String str_ToneState = "Тон";
        private readonly String str_UnknowState = "Не определено";
        private readonly String str_ReadyState = "Готова к приёму ИК-команд";
        private readonly String str_NoConnectState = "Нет ИК-связи";
        private readonly String str_NoOnLineState = "НЕТ на линии";
        private readonly String str_OnWaitAlarm = "Ждёт включения";
        private readonly String str_OffWaitAlarm = "Ждёт выключения";
        private readonly String str_TechnologyAlarm = "Технологическое состояние";
        private readonly String str_CrashAlarm = "АВАРИЯ!";
        private readonly String str_NoConnectionAlarmMess = "Нет ИК-связи с устройством";
        private readonly String str_SonataR2Name = "Соната-Р2";
        private readonly String str_SonataRS1IRName = "Соната-РС1";
        private readonly String str_SonataRS2IRName = "Соната-РС2";
        private readonly String str_AccessPointName = "Точка доступа ИК-команд";

        /// <summary>
        /// Configuration journal with one SystemContent row per occupied address. Each row holds
        /// program ID, state, alarm, model, volume, timbre, profile, sub-state index and
        /// description, and almost every method here reads or writes it through CurrAddress and
        /// CurrRow.
        /// </summary>
        internal PwrSrcDataSet pwrSrcDataSet = new PwrSrcDataSet();
        /// <summary>
        /// Grid source: 16 columns named "0".."F" and 16 rows whose cells hold their own address
        /// text, "00".."FF". Cell values never change after construction; all styling comes from
        /// CellFormatting.
        /// </summary>
        private System.Data.DataTable dataTable_Addresses = new System.Data.DataTable("Addresses");

        //буфер занятых адресов
        private List<String> listString_OccupyAddresses = new List<String>();
        private List<String> listString_3YAddresses = new List<String>();

    #region Основная форма
        /// <summary>
        /// Startup order: show the splash, build controls, open the port chosen by
        /// SelectionCommPort, then, if a device was described, build the address table, obtain
        /// exclusive control where the title requires it, read the serial number, run a full
        /// diagnostic and propose the lowest free address. The diagnostic and GetMinFreeAddress
        /// need both the open port and the filled table, so they come last.
        /// </summary>
        public Kamerton()
        {
            startInfo.Show(this);
            InitializeComponent();
            startInfo.Focus();

            // Built before any presence query, because WhichAddressIsBusy and the row-9 checks
            // index into it.
            intArr_Bits = CreateBitsIntArr();

            commPort_This = new CommPort();
            // Centres the device-selection window horizontally over the splash and puts it 10
            // pixels below the splash's top edge.
            commPort_This.valtevikDevices.Location = new Point(
                startInfo.Location.X+ (startInfo.Width-commPort_This.valtevikDevices.Width)/2, 
                startInfo.Location.Y+10); 
            toolStripStatusLabel_WorkRegime.Visible = false;
            commPort_This.SelectionCommPort();
            information.Owner = this;
            // The window title becomes the device description reported by port selection. An empty
            // title means no device was found, and all bus setup below is skipped.
            this.Text = CommPort.str_DeviceDescription;

            if (this.Text != "") 
            {
                DeviceIsFind = true;
                commPort_This.PortOnOff();
                // Columns are named by one hex digit and each cell holds row digit + column digit,
                // so row 2, column "A" holds "2A". Other handlers rely on address = row × 16 +
                // column.
                for (int column = 0; column < 16; column++)
                { dataTable_Addresses.Columns.Add(column.ToString("X1")); }
                for (int row = 0; row < 16; row++)
                {
                    System.Data.DataRow dataRow = dataTable_Addresses.NewRow();
                    string s1 = row.ToString("X1");
                    for (int column = 0; column < 16; column++)
                    {
                        string s = column.ToString("X1");
                        dataRow[s] = s1 + s;
                    }
                    dataTable_Addresses.Rows.Add(dataRow);
                }
                this.dataGridView_CustAddresses.DataSource = this.dataTable_Addresses;

                // Starts at address 01, because this code uses 00 as the group address that
                // reaches every device at once.
                this.numericUpDown_OldAddress.Value = 1;
                // For these title markers the unit must be unlocked before use. If IsDeviceEnabled
                // reports no access, TrySetUnBlockState is retried while it fails and the user
                // confirms another attempt. The serial number is read only once access is
                // confirmed. The 30303) marker reads the serial number without the unlock step.
                if (this.Text.Contains("30302)") ||
                    this.Text.Contains("30304)") ||
                    this.Text.Contains("30500)") ||
                    this.Text.Contains("30501)") ||
                    this.Text.Contains("30502)"))
                {
                    if (!IsDeviceEnabled())
                    {
                        // The loop body is empty; the work is in the condition. TrySetUnBlockState
                        // runs first, and the confirmation question is asked only when it failed,
                        // because && short-circuits on success.
                        do
                        {
                        } while (!TrySetUnBlockState(false) &&
                            (Valtevik.Forms.ValtevikMsgBoxCall.ShowConfirm(
                        "Не удаётся получить \nмонопольный доступ к управлению изделием.\nПовторить попытку?\n\n" +
                        "В противном случае надо:\n" +
                        "1)Закрыть программу.\n" +
                        "2)Выключить и снова включить изделие \"Соната-ИП3\".\n" +
                        "3)Вновь запустить эту программу."
                        , "Нештатное поведение")));
                    }
                    if (IsDeviceEnabled())
                    { SynchronWithPS(); }
                }
                else
                    if (this.Text.Contains("30303)"))
                    { SynchronWithPS(); }

                // Progress counter in the diagnostic window starts from zero before the first
                // scan.
                information.label_Count.Text = "0";
            }
            // The splash is hidden before the diagnostic, so the progress window shown by
            // AllSystemDiagnostic is not covered.
            startInfo.Hide();

            if (DeviceIsFind)
            {
                // The "searching devices" label is shown only for this first scan and hidden again
                // right after it.
                information.label_DeviceFind.Visible = true;
                AllSystemDiagnostic();
                information.label_DeviceFind.Visible = false;

                // GetMinFreeAddress returns max + 1 after a gapless run of addresses, so 255 means
                // that 01..FE are all taken. The new-address box then falls back to 1, and the
                // constructor returns after warning.
                int minFreeAddress = GetMinFreeAddress();
                if (minFreeAddress==255)
                {
                    Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning(
                            "В системе нет свободных адресов!\n"+
                            "В этом состоянии невозможны операции смены адреса.\n"+
                            "Для выполнения операций смены адреса отключите от системы (от питания)\n"+
                            "устройства с адресами от 90 до 9F\n"+
                            "После смены адресов снова подключите эти устройства к системе (к питанию).", 
                            "Критическое состояние системы");
                    numericUpDown_NewAddress.Value = 1;
                    return;
                }
            numericUpDown_NewAddress.Value = minFreeAddress;
            }
        }

        /// <summary>
        /// Polls the selected address once the window exists, then centres the window in the
        /// working area. It selects grid cell [1,0], which is address 01, matching the value put in
        /// the old-address box by the constructor.
        /// </summary>
        private void Kamerton_Load(object sender, EventArgs e)
        {
            UpdateIsOnline();
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new System.Drawing.Point(
                (SystemInformation.WorkingArea.Width - this.Width) / 2,
                (SystemInformation.WorkingArea.Height - this.Height) / 2);

            this.dataGridView_CustAddresses.CurrentCell =
                this.dataGridView_CustAddresses[1,0];

        }

        /// <summary>
        /// Refuses to close while the diagnostic window is visible, because its scan is still using
        /// the port. For the marked titles it locks the unit again before the port is closed.
        /// </summary>
        private void Kamerton_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (information.Visible)
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("Для завершения работы программы нужно:\n" +
                    "1. В окне\n" +
                    "\t\"Информация о ходе исполнения диагностики системы\"\n" +
                    "нажать кнопку \n" +
                    "\t\"Прекратить определение конфигурации\".\n" +
                    "2. Дождаться исчезновения этого окна.\n" +
                    "3. Закрыть окно основной программы.",
                    "Нарушена правильная последовательность выполнения команд."
                    );
                e.Cancel = true;
                return;
            }
            if (this.Text.Contains("30302)") ||
                this.Text.Contains("30304)") ||
                this.Text.Contains("30500)") ||
                this.Text.Contains("30501)") ||
                this.Text.Contains("30502)"))
            {
                if (IsDeviceEnabled())
                {
                    if (!TrySetBlockState())
                    {
                        // Retries TrySetBlockState only while the user confirms. The loop ends
                        // when the user declines or an attempt succeeds.
                        do { }
                        while (Valtevik.Forms.ValtevikMsgBoxCall.ShowConfirm(
                            "При завершении работы программы \"Камертон\"\n" +
                            "по неизвестной причине не снялась \n" +
                            "блокировка управления ИК-брелком изделия \"Соната-ИП3\"!\n" +
                            "\n" +
                            "Повторить попытку снять блокировку?\n" +
                            "\n" +
                            "Если попытки неудачны (нет смысла делать более 2 попыток), то \n" +
                            "откажитесь от повторных попыток и,\n" +
                            "после закрытия программы,\n" +
                            "выключите и снова включите изделие \"Соната-ИП3\".\n" +
                            "После этой \"перезагрузки\" \n" +
                            "блокировка управления ИК-брелком будет снята.",
                            "Нештатное поведение") && !TrySetBlockState());
                    }
                }
            }
            // The port is closed last, after any lock command has been sent through it.
            if (commPort_This.IsOpen) { commPort_This.Close(); }
        }


        #region панель ToolStrip
        /// <summary>
        /// Shared by the toolbar button and the Ctrl+R menu item; runs a full rescan.
        /// </summary>
        private void toolStripButton_Diagnostic_Click(object sender, EventArgs e)
        { AllSystemDiagnostic(); }
        /// <summary>
        /// Ignored while the port is busy. Sends the stop command to address 00, re-reads every
        /// journal row, then redraws the selected device. If its class label shows the
        /// undetermined-class text, the state picture and alarm box are hidden.
        /// </summary>
        private void toolStripButton_AllStop_Click(object sender, EventArgs e)
        {
            if (commPort_This.bool_IsBusy) {return;}
            ReBusEnabled(false);
            AllStopCore();
            ShowStateAndAlarm();
            HideIfDeviceIsUnknown();
            ReBusEnabled(true);
        }

        /// <summary>
        /// Compares the class label text literally, so it depends on the exact wording put there
        /// elsewhere.
        /// </summary>
        private void HideIfDeviceIsUnknown()
        {
            if (this.label_DeviceClass.Text == "Класс устройства не определён")
            {
                this.pictureBox_State.Visible = false;
                this.textBox_Alarm.Visible = false;
            }
        }

        /// <summary>
        /// Returns false without refreshing when AllStop could not send because the port is not
        /// open. On success, States() re-reads every journal row so the grid shows the new states.
        /// </summary>
        internal bool AllStopCore()
        {
            if (this.AllStop())
            {
                States();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same sequence as the stop button, but sends the group start command.
        /// </summary>
        private void toolStripButton_AllStart_Click(object sender, EventArgs e)
        {
            if (commPort_This.bool_IsBusy) {return;}
            ReBusEnabled(false);
            AllStartCore();
            ShowStateAndAlarm();
            HideIfDeviceIsUnknown();
            ReBusEnabled(true);
        }

        /// <summary>
        /// Mirror of AllStopCore for the group start command.
        /// </summary>
        internal bool AllStartCore()
        {
            if (this.AllStart())
            {
                States();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stops the selected device, then waits 350 ms for program ID 02C0 or 500 ms for 0310
        /// before reading the state back, so the reply shows the change. Those two IDs also get a
        /// full UpdateIsOnline. CurrAddress is set again after ShowStateAndAlarm, because reading a
        /// state refreshes the grid, and grid formatting moves the journal cursor.
        /// </summary>
        private void toolStripButton_NnStop_Click(object sender, EventArgs e)
        {
            if (commPort_This.bool_IsBusy) { return; }
            ReBusEnabled(false);
            String str_Nn = this.GetActualAddress();
            this.pwrSrcDataSet.CurrAddress = str_Nn;
            String str_PrebState = pwrSrcDataSet.CurrState;

            this.NnStop(str_Nn);
            if ((ProgID == "02C0")) { Wait(350); }
            if ((ProgID == "0310")) { Wait(500); }

            ShowStateAndAlarm();
            this.pwrSrcDataSet.CurrAddress = str_Nn;
            if ((ProgID == "02C0") ||
                (ProgID == "0310"))
            { UpdateIsOnline(); }
            ReBusEnabled(true);
        }

        /// <summary>
        /// Starts the selected device. For 0310 it sends one extra command ending in "B2" between
        /// two 500 ms waits before the state is read back. The cursor is reset and the class is
        /// re-polled exactly as in the stop handler.
        /// </summary>
        private void toolStripButton_NnStart_Click(object sender, EventArgs e)
        {
            if (commPort_This.bool_IsBusy) { return; }
            ReBusEnabled(false);
            String str_Nn = this.GetActualAddress();
            this.pwrSrcDataSet.CurrAddress = str_Nn;
            String str_PrebState = pwrSrcDataSet.CurrState;

            this.NnStart(str_Nn);
            if (ProgID == "02C0")
            { Wait(350); }
            if (ProgID == "0310")
            {
                Wait(500);
                this.NoAnswerCmd("!" + GetActualAddress() + "B2");
                Wait(500);
            }

            ShowStateAndAlarm();
            this.pwrSrcDataSet.CurrAddress = str_Nn;
            if ((ProgID == "02C0") ||
                (ProgID == "0310"))
            { UpdateIsOnline(); }
            ReBusEnabled(true);
        }

        /// <summary>
        /// Shared by the four tone buttons. The sender chooses the tone type: 0 for the pulsed
        /// button, then 1, 2 and 3 for the other three. Dot4kHz turns these into command codes 1,
        /// 6, 7 and 8.
        /// </summary>
        private void toolStripButton_Dot4kHz_Click(object sender, EventArgs e)
        {
            if (commPort_This.bool_IsBusy) { return; }
            ReBusEnabled(false);
            ToolStripButton toolStripButton_This = (ToolStripButton)sender;
            String str_Address = this.GetActualAddress();
            if (sender==toolStripButton_Dot4kHz)
            { Dot4kHz(str_Address, 0); }
            else if (sender == toolStripButton_0250)
            { Dot4kHz(str_Address, 1); }
            else if (sender == toolStripButton_1000)
            { Dot4kHz(str_Address, 2); }
            else if (sender == toolStripButton_4000)
            { Dot4kHz(str_Address, 3); }

            ShowStateAndAlarm();
            ReBusEnabled(true);
        }

        /// <summary>
        /// +1 sends code 5F and any other value sends 4F. Unlike the other tool buttons, this
        /// handler neither locks the bus controls nor reads the state back.
        /// </summary>
        private void toolStripButton_ToneUpDown_Click(object sender, EventArgs e)
        {
            if (commPort_This.bool_IsBusy) { return; }
            ToolStripButton toolStripButton_This = (ToolStripButton)sender;
            if (sender == toolStripButton_ToneUp)
            { this.ToneUpDown(this.GetActualAddress() , +1); }
            else
            { this.ToneUpDown(this.GetActualAddress() , -1); }
        }

        /// <summary>
        /// Switches the working directory to the program folder first, so the relative file name
        /// resolves there. The guide opens in its associated application through Process.Start; if
        /// the file is missing, a warning names the folder it is expected in.
        /// </summary>
        private void toolStripButton_Guide_Click(object sender, EventArgs e)
        {
            const string nameFileGuide = "KamertonGuide.pdf";
            string curDir = Directory.GetCurrentDirectory();
            if (curDir != Application.StartupPath)
            { Directory.SetCurrentDirectory(Application.StartupPath); }
            if (System.IO.File.Exists(nameFileGuide))
            {
                System.Diagnostics.Process.Start(nameFileGuide);
            }
            else
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning(
                "Файл с именем \"" + nameFileGuide + "\"\n(Руководство по эксплуатации)\nбыл удалён, переименован или перемещён.\n" +
                "Для штатной работы необходимо скопировать файл \"" + nameFileGuide + "\"\n" +
                "с сайта http:\\\\www.devices.example\n" +
                "и разместить его в папке приложения Kamerton.exe\n" +
                "Путь к этой папке:\n" + Application.StartupPath,
                "Нештатное поведение");
            }
        }
        #endregion

        #region Помощь и элементы управления

        /// <summary>
        /// The dialog title combines the program name with the current window title, which includes
        /// the device description and serial number.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBoxPwrSrc ab = new AboutBoxPwrSrc();
            ab.Text = "Программа Kamerton и " + this.Text;
            ab.labelProductName.Text = "Программа Kamerton.";
            ab.ShowDialog(this);
        }

        /// <summary>
        /// Moves keyboard focus to the form whenever the pointer enters the tab control, the tab
        /// page or the grid.
        /// </summary>
        private void PowerSource_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        /// <summary>
        /// Moves the grid selection to the typed address and clears the busy status text if it is
        /// shown. It then polls the new address, unless duplicate removal is running.
        /// SetAddressInNumUpDown detaches this handler when the grid sets the value, so this path
        /// runs for typing and spinning only.
        /// </summary>
        private void numericUpDown_OldAddress_ValueChanged(object sender, EventArgs e)
        {
            SyncOldTargetAndDGs(sender);
            if (this.toolStripStatusLabel_WorkRegime.Visible)
            { ShowReBusStateEnabled(!this.toolStripStatusLabel_WorkRegime.Visible); }
            if (!IsNonDblAddress)
            { UpdateIsOnline(); }
        }

        /// <summary>
        /// Writes the slider value as one hex digit, then reads the model back and displays it.
        /// Unlike the volume and timbre sliders, it does not lock the bus controls.
        /// </summary>
        private void trackBar_ModelNum_Scroll(object sender, EventArgs e)
        {
            this.numericUpDown_Model.Value = trackBar_Model.Value;
            string Address = GetActualAddress();
            this.WriteModelNum(Address , this.trackBar_Model.Value.ToString("X1"));
            this.ShowModel(this.ReadModel(Address), ProgID);
        }

        /// <summary>
        /// Sends the slider value as one hex digit (0..F) and reads it back to show what the device
        /// accepted. State and alarm are refreshed too, except for program IDs 0241 and 0242. Focus
        /// is put back on the slider after the tab page, disabled during the exchange, is
        /// re-enabled.
        /// </summary>
        private void trackBar_Volume_Scroll(object sender, EventArgs e)
        {
            ReBusEnabled(false);
            this.numericUpDown_Volume.Value = trackBar_Volume.Value;
            string Address = GetActualAddress();
            this.Volume(Address, this.trackBar_Volume.Value.ToString("X1"));
            this.ShowVolume(this.ReadVolume(Address));
            if ((ProgID != "0241")&&(ProgID != "0242"))
            {
                this.ShowStateAndAlarm();
            }
            ReBusEnabled(true);
            this.trackBar_Volume.Focus();
        }

        /// <summary>
        /// Same sequence as the volume slider, using the timbre commands.
        /// </summary>
        private void trackBar_Timbre_Scroll(object sender, EventArgs e)
        {
            ReBusEnabled(false);
            this.numericUpDown_Timbre.Value = trackBar_Timbre.Value;
            string Address = GetActualAddress();
            this.Timbre(Address, this.trackBar_Timbre.Value.ToString("X1"));
            this.ShowTimbre(this.ReadTimbre(Address));
            if ((ProgID != "0241") && (ProgID != "0242"))
            {
                this.ShowStateAndAlarm();
            }
            ReBusEnabled(true);
            this.trackBar_Timbre.Focus();
        }

        /// <summary>
        /// After the profile write, profile, volume and timbre are all read back and shown, and the
        /// current row's description is rebuilt from the updated journal values.
        /// </summary>
        private void trackBar_Profile_Scroll(object sender, EventArgs e)
        {
            ReBusEnabled(false);
            this.numericUpDown_Profile.Value = trackBar_Profile.Value;
            string str_Address = GetActualAddress();
            this.Profile(str_Address, this.trackBar_Profile.Value.ToString("X1"));
            this.ShowProfile(this.ReadProfile(str_Address));
            this.ShowVolume(this.ReadVolume(str_Address));
            this.ShowTimbre(this.ReadTimbre(str_Address));
            this.CreateFullDescription(pwrSrcDataSet.CurrRow);
            ReBusEnabled(true);
            this.trackBar_Profile.Focus();
        }

        /// <summary>
        /// Acts only when Ctrl alone is held. For program IDs other than 0001 and 0002, the user
        /// must first answer the factory-setting warning, where confirming cancels. For those two
        /// IDs the value is sent with code 4 instead of B, and nothing is read back.
        /// </summary>
        private void numericUpDown_ModelNum_DblClick(object sender, EventArgs e)
        {
            if (Control.ModifierKeys != Keys.Control) { return; }
            if (!(ProgID == "0001" || ProgID == "0002"))
            {
                if
                (Valtevik.Forms.ValtevikMsgBoxCall.ShowConfirm(
                    "Номер модели устанавливается в заводских условиях.\n" +
                    "Смена номера модели может нарушить нормальную работу системы.\n" +
                    "\n" +
                    "Отказаться от смены номера модели?",
                    "Предупреждение о некорректной операции"))
                { return; }
            }
            ReBusEnabled(false);
            this.trackBar_Model.Value = (int)(this.numericUpDown_Model.Value);
            String str_Address = GetActualAddress();
            if (!(ProgID == "0001" || ProgID == "0002"))
            {
                this.WriteModelNum(str_Address, this.trackBar_Model.Value.ToString("X1"));
                this.ShowModel(this.ReadModel(str_Address), ProgID);
            }
            else
            {
                this.NoAnswerCmd("!" + str_Address + this.trackBar_Model.Value.ToString("X1") + "4");
            }
            ReBusEnabled(true);
        }

        /// <summary>
        /// Requires Ctrl. SetVolume itself checks Shift to choose between the selected address and
        /// the group address 00.
        /// </summary>
        private void numericUpDown_Volume_DblClick(object sender, EventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control) { return; }
            this.SetVolume();
            this.numericUpDown_Volume.Focus();
        }

        /// <summary>
        /// Requires Ctrl. Adds an outer lock around SetTimbre, which locks and unlocks on its own
        /// as well.
        /// </summary>
        private void numericUpDown_Timbre_DblClick(object sender, EventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control) { return; }
            ReBusEnabled(false);
            this.SetTimbre();
            ReBusEnabled(true);
        }

        /// <summary>
        /// Requires Ctrl, and, like volume, Shift inside SetProfile selects group address 00.
        /// </summary>
        private void numericUpDown_Profile_DoubleClick(object sender, EventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control) { return; }
            this.SetProfile();
            this.numericUpDown_Profile.Focus();
        }

        /// <summary>
        /// Enter in any of the value boxes is routed to that box's double-click handler. Those
        /// handlers still check for Ctrl, so plain Enter does nothing. KeyData text for Ctrl+Enter,
        /// "Return, Control", still contains "Return".
        /// </summary>
        private void numericUpDown_NewValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData.ToString().Contains(Keys.Return.ToString()))
            {
                ReBusEnabled(false);
                if (sender == numericUpDown_NewAddress)
                { numericUpDown_NewAddress_DblClick(sender, e); }
                else if (sender == numericUpDown_Volume)
                { numericUpDown_Volume_DblClick(sender, e); }
                else if (sender == numericUpDown_Timbre)
                { numericUpDown_Timbre_DblClick(sender, e); }
                else if (sender == numericUpDown_Model)
                { numericUpDown_ModelNum_DblClick(sender, e); }
                else if (sender == numericUpDown_Profile)
                { numericUpDown_Profile_DoubleClick(sender, e); }
                ReBusEnabled(true);
            }
        }

        /// <summary>
        /// Re-reads state and alarm of the selected device on demand.
        /// </summary>
        private void textBox_OnLineState_DoubleClick(object sender, EventArgs e)
        {
            ReBusEnabled(false);
            ShowStateAndAlarm();
            ReBusEnabled(true);
        }

        /// <summary>
        /// Re-reads the model register of the selected address and redraws the label from the
        /// updated journal row.
        /// </summary>
        private void label_Model_DblClick(object sender, EventArgs e)
        {
            ReBusEnabled(false);
            String str_Address = GetActualAddress();
            this.ShowModel(this.ReadModel(str_Address), ProgID);
            ReBusEnabled(true);
        }

        /// <summary>
        /// Reads volume, which also updates the journal row, then shows the reply.
        /// </summary>
        private void label_Volume_DblClick(object sender, EventArgs e)
        {
            ReBusEnabled(false);
            String str_Address = GetActualAddress();
            String str_Response = this.ReadVolume(str_Address);
            this.ShowVolume(str_Response);
            ReBusEnabled(true);
        }

        /// <summary>
        /// Reads timbre, which also updates the journal row, then shows the reply.
        /// </summary>
        private void label_Timbre_DblClick(object sender, EventArgs e)
        {
            ReBusEnabled(false);
            string str_Address = GetActualAddress();
            string str_Response = this.ReadTimbre(str_Address);
            this.ShowTimbre(str_Response);
            ReBusEnabled(true);
        }

        /// <summary>
        /// Reads profile, which also updates the journal row, then shows the reply.
        /// </summary>
        private void label_Profile_DoubleClick(object sender, EventArgs e)
        {
            ReBusEnabled(false);
            string str_Address = GetActualAddress();
            string str_Response = this.ReadProfile(str_Address);
            this.ShowProfile(str_Response);
            ReBusEnabled(true);
        }

        private void button_Volume_Click(object sender, EventArgs e)
        { this.SetVolume(); }

        private void button_Timbre_Click(object sender, EventArgs e)
        { this.SetTimbre(); }

        private void button_Profile_Click(object sender, EventArgs e)
        { this.SetProfile(); }

        /// <summary>
        /// Without modifiers this moves the selected device to the proposed address. With Shift,
        /// ChangeAddressOrAddresses instead gives every device the same address after confirmation.
        /// </summary>
        private void button_ChangeAddress_Click(object sender, EventArgs e)
        { this.ChangeAddressOrAddresses();}

        /// <summary>
        /// Requires Ctrl; otherwise the same action as the change-address button.
        /// </summary>
        private void numericUpDown_NewAddress_DblClick(object sender, EventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control) { return; }
            this.ChangeAddressOrAddresses();
        }

        /// <summary>
        /// Repaints the grid so the highlighted proposed-address cell follows the box.
        /// </summary>
        private void numericUpDown_NewAddress_ValueChanged(object sender, EventArgs e)
        { dataGridView_CustAddresses.Refresh(); }

        /// <summary>
        /// Randomize reads the held modifier keys itself to choose its mode. Afterwards the lowest
        /// free address is proposed again and the grid is repainted to show the moved devices.
        /// </summary>
        private void button_Randomize_Click(object sender, EventArgs e)
        {
            this.Randomize(this.GetActualAddress());
            this.numericUpDown_NewAddress.Value = this.GetMinFreeAddress();
            this.dataGridView_CustAddresses.Refresh();
        }

        /// <summary>
        /// Plays the alarm sound once for each newly hovered address when the device's state code
        /// has bit 0 set (for example 3 or B) and its program ID does not end in F1 or F2. Cell
        /// [0,0], address 00, is skipped.
        /// </summary>
        void dataGridView_CustAddresses_CellMouseMove(object sender, 
            DataGridViewCellMouseEventArgs e)
        {
            DataGridViewCell dataGridViewCell = 
            this.dataGridView_CustAddresses[e.ColumnIndex, e.RowIndex];
            if ((e.ColumnIndex == 0) && (e.RowIndex == 0)) { return; }
            string str_Address = dataGridViewCell.Value.ToString();
            int int_Address = int.Parse(str_Address, NumberStyles.HexNumber);
            if (int_Address != int_MouseMoveAddress)
            {
                int_MouseMoveAddress = int_Address;
                pwrSrcDataSet.CurrAddress = str_Address;
                int Alarm = int.Parse(pwrSrcDataSet.CurrState, NumberStyles.HexNumber);
                if (((Alarm & 0x01) == 0x01) && 
                (!pwrSrcDataSet.CurrProgramID.EndsWith("F1")) &&
                (!pwrSrcDataSet.CurrProgramID.EndsWith("F2")))
                {
                    SoundPlayer sp = new SoundPlayer(global::Kamerton.Properties.Resources.alarm);
                    sp.Play();
                }
            }
        }

        /// <summary>
        /// Styles each cell from the journal on every paint. Row 9 (90–9F) gets a pink background
        /// with dark red text. The proposed new address is green bold italic. Occupied addresses
        /// get a bold font and colours by alarm, state and program ID. Setting CurrAddress here
        /// moves the journal's shared cursor, which is why callers set CurrAddress again after any
        /// Refresh.
        /// </summary>
        private void dataGridView_CustAddresses_CellFormatting(object sender, 
            DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex ==9)
            {
                e.CellStyle.BackColor = Color.FromArgb((int)255, (int)255, (int)230, (int)230);
                e.CellStyle.ForeColor = Color.DarkRed;
            }
            else { e.CellStyle.ForeColor = Color.DarkBlue; }
            e.CellStyle.Font = font_Old;

            Color Hive = Color.FromArgb(255, 240, 240, 240);
            string str_Address = e.Value.ToString();
            pwrSrcDataSet.CurrAddress = str_Address;
            DataGridViewCell dataGridViewCell = dataGridView_CustAddresses[e.ColumnIndex, e.RowIndex];
            dataGridViewCell.ToolTipText = "Нет устройств";
            // Example: with 0x2A in the new-address box, the cell holding "2A" gets the green
            // highlight. A later occupied-address style can still override it.
            if (int.Parse(str_Address, NumberStyles.HexNumber) == (int)numericUpDown_NewAddress.Value)
            { e.CellStyle.ForeColor = Color.FromArgb(255, 0, 200, 00); e.CellStyle.Font = font_New; }
            // The default tooltip says no device; an occupied address shows its row's Description
            // instead.
            if (this.pwrSrcDataSet.IsOnLine(str_Address))
            {
                String str_DeviceState = pwrSrcDataSet.CurrState;
                String ProgramID = pwrSrcDataSet.CurrProgramID;
                String state = "";
                if (pwrSrcDataSet.CurrRow!=null)
                {
                    if (!pwrSrcDataSet.CurrRow.IsDescriptionNull())
                    {state = pwrSrcDataSet.CurrRow.Description;}
                }
                dataGridViewCell.ToolTipText = state;

                // With an alarm, program IDs 00F1, 00F2 and 00F4 get the milder underlined grey
                // style. Every other ID gets strikeout on pink.
                if (pwrSrcDataSet.IsOnLineAndAlarm(str_Address))
                {
                    if ((this.pwrSrcDataSet.IsOnLineAndProgramID(str_Address, "00F1")) ||
                    (this.pwrSrcDataSet.IsOnLineAndProgramID(str_Address, "00F2")) ||
                    (this.pwrSrcDataSet.IsOnLineAndProgramID(str_Address, "00F4")))
                    {
                        e.CellStyle.Font = fontBoldUnderline;
                        e.CellStyle.ForeColor = Color.Maroon;
                        e.CellStyle.BackColor = Hive;
                    }
                    else
                    {
                        e.CellStyle.Font = fontBoldStrikeout;
                        e.CellStyle.ForeColor = Color.Crimson;
                        e.CellStyle.BackColor = Color.Pink;
                    }
                }
                else
                {

                // Without an alarm the state code decides: "2" green, "A" underlined on grey, "B"
                // strikeout on light pink, and any other code crimson underlined.
                if (str_DeviceState == "2")
                {
                    e.CellStyle.Font = fontBold;
                    e.CellStyle.ForeColor = Color.DarkGreen;
                    e.CellStyle.BackColor = Color.LightGreen;
                }
                else if (str_DeviceState == "A")
                {
                        e.CellStyle.Font = fontBoldUnderline;
                        e.CellStyle.ForeColor = Color.Maroon;
                        e.CellStyle.BackColor = Hive;
                }
                else if (str_DeviceState == "B")
                {
                    e.CellStyle.Font = fontBoldStrikeout;
                    e.CellStyle.ForeColor = Color.Crimson;
                    e.CellStyle.BackColor = Color.LightPink;
                }
                else
                {
                        e.CellStyle.Font = fontBoldUnderline;
                        e.CellStyle.ForeColor = Color.Crimson;
                }
                // Program ID background overrides the state colour chosen just above for IDs 0200,
                // 0001 and 0002.
                if (pwrSrcDataSet.IsOnLineAndProgramID(str_Address, "0200"))
                {
                    e.CellStyle.BackColor = Color.LightBlue;
                }
                if (pwrSrcDataSet.IsOnLineAndProgramID(str_Address, "0001"))
                {
                    e.CellStyle.BackColor = Color.LightGray;
                }
                if (pwrSrcDataSet.IsOnLineAndProgramID(str_Address, "0002"))
                {
                    e.CellStyle.BackColor = Color.LightGreen;
                }

            }   }
        }

        private void dataGridView_CustAddresses_CellMouseUp(object sender, 
            DataGridViewCellMouseEventArgs e)
        {
            // Address is row × 16 + column; for example row 3, column 11 gives 59, formatted as
            // "3B".
            int int_Address = e.RowIndex * 16 + e.ColumnIndex;
            String str_Address = int_Address.ToString("X").PadLeft(2, '0');

            // Address 00 is ignored in both directions.
            if (int_Address == 0)
            {
                return;
            }
            // Right click proposes the cell as the new address, but only after a live bus check
            // that nothing answers there.
            if (e.Button == MouseButtons.Right)
            {
                    if (this.AddressIsRealBusy(str_Address))
                    { Valtevik.Forms.ValtevikMsgBoxCall.ShowMessage("Адрес занят!", "Защита от дублирования адресов"); }
                    else
                    {
                        this.numericUpDown_NewAddress.Value = int_Address;
                    }
            }
            // Left click makes the cell the selected device and polls it.
            if (e.Button == MouseButtons.Left)
            {
                this.Waiting();
                this.SetAddressInWinControls((DataGridView)sender);
            }
            this.dataGridView_CustAddresses.Refresh();
            this.dataGridView_CustAddresses.Focus();
        }

        /// <summary>
        /// Arrow keys move the grid's current cell, so the newly reached cell becomes the selected
        /// device, exactly as a left click would.
        /// </summary>
        private void dataGridView_CustAddresses_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == Keys.Right.ToString() ||
                e.KeyCode.ToString() == Keys.Left.ToString()  ||
                e.KeyCode.ToString() == Keys.Up.ToString()    ||
                e.KeyCode.ToString() == Keys.Down.ToString())
            {
                this.Waiting();
                this.SetAddressInWinControls((DataGridView)sender);
                this.dataGridView_CustAddresses.Focus();
            }
        }
        #endregion
        #endregion

        #region опрос присутствия в системе устройств и опрос их конфигурации
        /// <summary>
        /// Full rescan. It clears the journal, rebuilds it from the presence masks through
        /// WhichAddressIsBusy while the progress window is open, re-enables controls and proposes
        /// the lowest free address. Clearing bool_IsSweet then forces a fresh poll of the selected
        /// address. Returns false if the scan failed, was stopped from the progress window, or the
        /// form is being disposed.
        /// </summary>
        internal bool AllSystemDiagnostic()
        {
            bool bool_All = true;
            this.IsConfigDetermination = true;
            this.toolStripStatusLabel_Message.Text = "Какие адреса заняты?";
            this.toolStripStatusLabel_Message.Visible = true;// showing of the error messages

            //Информация о диагностике системы
            string fontName = "Microsoft Sans Serif";

            Font f = new Font(fontName, 8.0f, FontStyle.Regular);
            Font fB = new Font(fontName, 9.0f, FontStyle.Bold);

            // Cleared before the window is shown, because WhichAddressIsBusy stops at the first
            // device read after the box is checked.
            information.checkBox_Stop.Checked = false;
            ReBusEnabled(false);
            information.Show();
            //информация о состоянии системы
            this.toolStripStatusLabel_Message.ToolTipText = "Идёт определение конфигурации системы";
            //инициализация системного журнала
            pwrSrcDataSet.SystemContent.Clear();
            // Count labels stay visible during this step, because WhichAddressIsBusy updates them
            // for each address it registers.
            ShowInfoAboutDiagnosticStep("Определяются занятые адреса.",true);
            //ищем занятые адреса
            if (!(this.WhichAddressIsBusy()) || this.Disposing)
            { bool_All = false; }

            toolStripStatusLabel_Message.Visible = false;
            information.Hide();
            ReBusEnabled(true);
            numericUpDown_NewAddress.Value = GetMinFreeAddress();
            IsConfigDetermination = false;
            bool_IsSweet = false;
            UpdateIsOnline();
            return bool_All;
        }

        /// <summary>
        /// Marks a finished diagnostic step by checking its box and setting it in the bold font
        /// passed in.
        /// </summary>
        private void SetDiagnosticStepFinStyle(CheckBox checkBox_Step, Font font_LocalBold)
        {
            checkBox_Step.Checked = true;
            checkBox_Step.Font = font_LocalBold;
        }

        /// <summary>
        /// Puts the step text in the status bar and shows or hides the count labels of the progress
        /// window.
        /// </summary>
        private void ShowInfoAboutDiagnosticStep(String Message,bool CountIsVisible)
        {
            toolStripStatusLabel_Message.Text = Message;
            information.label_DeviceCount.Visible = CountIsVisible;
            information.label_Count.Visible = CountIsVisible;
        }
        #endregion

        #region Методы формы
        /// <summary>
        /// The slider takes the box value. The value then goes to the selected address, or with
        /// Shift held to 00 so every device receives it. After a group write, States() re-reads all
        /// rows. Otherwise only the selected device's volume, and its state except for 0241 and
        /// 0242, are read back.
        /// </summary>
        private void SetVolume()
        {
            ReBusEnabled(false);
            this.trackBar_Volume.Value = (int)this.numericUpDown_Volume.Value;
            string str_Nn = GetActualAddress();
            string Address;
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            { Address = "00"; }
            else
            { Address = str_Nn; }
            pwrSrcDataSet.CurrAddress = Address;
            string preState = pwrSrcDataSet.CurrState;
            this.Volume(Address, this.trackBar_Volume.Value.ToString("X1"));
            if (Address == "00")
            { this.States(); }
            else
            {
                this.ShowVolume(this.ReadVolume(str_Nn));
                if ((ProgID != "0241")&&(ProgID != "0242"))
                {
                    this.ShowStateAndAlarm();
                }
            }
            ReBusEnabled(true);
        }

        /// <summary>
        /// Same address choice and read-back rules as SetVolume, using the timbre commands.
        /// </summary>
        private void SetTimbre()
        {
            ReBusEnabled(false);
            this.trackBar_Timbre.Value = (int)this.numericUpDown_Timbre.Value;
            string str_Nn = GetActualAddress();
            string Address;
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            { Address = "00"; }
            else
            { Address = str_Nn; }
            pwrSrcDataSet.CurrAddress = Address;
            string preState = pwrSrcDataSet.CurrState;

            this.Timbre(Address , this.trackBar_Timbre.Value.ToString("X1"));
            if (Address == "00")
            { this.States(); }
            else
            {
                this.ShowTimbre(this.ReadTimbre(str_Nn));
                if ((ProgID != "0241")&&(ProgID != "0242"))
                {
                    this.ShowStateAndAlarm();
                }
            }
            ReBusEnabled(true);
        }

        /// <summary>
        /// With Shift the write goes to 00, but the read-back is still from the selected device.
        /// Descriptions are then rebuilt only for rows with program ID 0242, the only class whose
        /// description includes a profile line.
        /// </summary>
        private void SetProfile()
        {
            ReBusEnabled(false);
            this.trackBar_Profile.Value = (int)this.numericUpDown_Profile.Value;
            string str_Nn = GetActualAddress();
            string Address;
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            { Address = "00"; }
            else
            { Address = str_Nn; }
            pwrSrcDataSet.CurrAddress = Address;
            string preState = pwrSrcDataSet.CurrState;

            this.Profile(Address, this.trackBar_Profile.Value.ToString("X1"));
            this.ShowProfile(this.ReadProfile(str_Nn));
            this.ShowVolume(this.ReadVolume(str_Nn));
            this.ShowTimbre(this.ReadTimbre(str_Nn));
            if (Address == "00")
            {
                foreach (PwrSrcDataSet.SystemContentRow scrow in pwrSrcDataSet.AllRows)
                { if (scrow.ProgramID == "0242") { this.CreateFullDescription(scrow); } }
            }
            else
            { this.CreateFullDescription(pwrSrcDataSet.CurrRow); }
            ReBusEnabled(true);
        }

        /// <summary>
        /// Refuses when any device sits in 90–9F while the device being moved is outside that row,
        /// because ChangeAddress parks devices in row 9 during a move. Example: devices at 93 and
        /// 1A; moving 1A is refused, moving 93 is allowed. The row-9 count is queried live on the
        /// bus.
        /// </summary>
        bool ChangeAddressOperationIsInvalid(String str_OldAddress)
        {
            bool b = (HowMany9xAddress() > 0) & (!(str_OldAddress[0] == "9"[0]));
            if (b)
            { Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("В служебном ряду заняты адреса!\nДо выполнения операции смените служебные адреса устройств на свободные.", "Недопустимое состояние системы"); }
            return b;
        }

        /// <summary>
        /// Guards run in this order: row-9 conflict, port busy, target occupied (checked live on
        /// the bus). Only after all three is the bus locked, so the early returns leave the
        /// controls enabled.
        /// </summary>
        private void ChangeAddressOrAddresses()
        {
            String str_NewAddress = ((int)(this.numericUpDown_NewAddress.Value)).ToString("X2");
            String str_OldAddress = GetActualAddress();
            if (ChangeAddressOperationIsInvalid(str_OldAddress)) { return; }
            if (commPort_This.bool_IsBusy) { return; }
            if (this.NewAddressIsBusy()) { return; }
            ReBusEnabled(false);

            // Program ID 0200 uses a group of eight consecutive addresses starting at its base.
            // The new base must be a multiple of 8: 0x28 = 40 passes, 0x2A = 42 leaves 2 and is
            // refused. Base+1..base+7 must also be free.
            if (ProgID == "0200")
            {
                int modulo8;
                Math.DivRem((int)(this.numericUpDown_NewAddress.Value), 8, out modulo8);
                if (modulo8 != 0)
                {
                    Valtevik.Forms.ValtevikMsgBoxCall.ShowMessage("Новый базовый адрес группы ИК-адресов\n" +
                    "должен быть кратен 8!\n" +
                    "\n" +
                    "Команда смены адреса не будет исполнена!",
                    "Защита от \"разрыва\" группы ИК-адресов");
                    goto exit;
                }
                // Checks base+1 to base+7 live on the bus; the first occupied one aborts through
                // the exit label.
                for (int i = 1; i < 8; i++)
                {
                    int j = (int)(this.numericUpDown_NewAddress.Value) + i;
                    if (this.AddressIsRealBusy(j.ToString("X2")))
                    {
                        Valtevik.Forms.ValtevikMsgBoxCall.ShowMessage("Новый базовый адрес группы ИК-адресов\n" +
                        "должен иметь справа не менее 7 свободных адресов!\n" +
                        "\n" +
                        "Команда смены адреса не будет исполнена!",
                        "Защита от дублирования адресов");
                        goto exit;
                    }
                }
                int oldAddr = int.Parse(str_OldAddress, NumberStyles.HexNumber);
                int newAddr = int.Parse(str_NewAddress, NumberStyles.HexNumber);
                // Renames the journal rows of old+1..old+7 to new+1..new+7. The base row itself is
                // moved by ChangeAddress below, like any other device.
                for (int i = 1; i < 8; i++)
                {
 
                    String s_oldAddress = (oldAddr + i).ToString("X2");
                    String s_newAddress = (newAddr + i).ToString("X2");
                    pwrSrcDataSet.CurrAddress = s_oldAddress;
                    pwrSrcDataSet.ChangeCurrAddress(s_newAddress);
                }
            }

            // Shift gives every device the proposed address with command 0E after confirmation,
            // then rescans, because the journal no longer matches the bus.
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                if (ConfirmAllNn())
                {
                    AllSystemDiagnostic();
                    bool_IsSweet = false;
                }
            }
            else
            {
                ChangeAddress(str_OldAddress, str_NewAddress);
            }
            this.numericUpDown_NewAddress.Value = GetMinFreeAddress();

            
            
            // Both the normal path and the 0200 refusals end here. The error status, poll, unlock
            // and grid refresh therefore run after every case in which the bus was locked.
            exit:

            if (pwrSrcDataSet.ErrorMessage!="")
            {
            toolStripStatusLabel_MultyRowMess.ToolTipText=pwrSrcDataSet.ErrorMessage;
            toolStripStatusLabel_MultyRowMess.Visible = true;
            }
            else
            {toolStripStatusLabel_MultyRowMess.Visible = false;}
            UpdateIsOnline();
            ReBusEnabled(true);
            dataGridView_CustAddresses.Refresh();
            ShowRowsCount();

            numericUpDown_NewAddress.Focus();
        }

        /// <summary>
        /// Reads the selected device's state; a state of "0" (nothing there) leaves the display
        /// unchanged. For states 3 and B the alarm register is read and, after 50 ms, the state is
        /// read again, so the shown state follows the alarm read. Other states are shown with alarm
        /// 0.
        /// </summary>
        private void ShowStateAndAlarm()
        {
            String str_Nn = GetActualAddress();
            String str_Response = ReadState(str_Nn);
            String localAlarm = "0";
            if (str_Response == "0") { return; }
            if ((str_Response == "3") || (str_Response == "B"))
            {
                localAlarm = ReadAlarm(str_Nn);
                Wait(50);
                str_Response = ReadState(str_Nn);
            }
            ShowAlarm(localAlarm);
            ShowState(str_Response);
        }

        /// <summary>
        /// Same read sequence as ShowStateAndAlarm, but it only updates the journal. The cursor is
        /// set back to the address at the end, because each read refreshes the grid and moves it.
        /// </summary>
        private void ReadStateAndAlarm(String str_Nn)
        {
            String str_Response = ReadState(str_Nn);
            if ((str_Response == "3") || (str_Response == "B"))
            {
                ReadAlarm(str_Nn);
                Wait(50);
                str_Response = ReadState(str_Nn);
            }
            pwrSrcDataSet.CurrAddress = str_Nn;
        }

        /// <summary>
        /// метод получения строки таблицы по адресу...
        /// </summary>
        /// <returns></returns>
        private PwrSrcDataSet.SystemContentRow GetActualRow()
        {
            pwrSrcDataSet.CurrAddress = this.GetActualAddress();
            return pwrSrcDataSet.CurrRow;
        }

        /// метод доступа к свой-ву
        private void ShowReBusStateEnabled(bool Enabled)
        {
            string str_Message = "Выполняется опрос всех адресов.";
            if (!IsConfigDetermination)
            { str_Message = "Выполняется опрос адреса № " + ((int)(this.numericUpDown_OldAddress.Value)).ToString("X2") + "."; }
            toolStripStatusLabel_WorkRegime.Text = str_Message;
            toolStripStatusLabel_WorkRegime.Visible = !Enabled;
        }

        /// <summary>
        /// A valid reply is one hex digit, for example "C" gives slider 12. Any other reply shows
        /// "?" and 0, including an empty one or four digits. The box is set from the slider last,
        /// so both always agree.
        /// </summary>
        private void ShowVolume(String str_Response)
        {
            if (str_Response.Length == 1)
            {
                this.label_Volume.Text = str_Response;
                int i = int.Parse(str_Response, NumberStyles.HexNumber);
                this.trackBar_Volume.Value = i;
            }
            else
            {
                this.label_Volume.Text = this.str_3Q;
                this.trackBar_Volume.Value = 0;
            }
            this.numericUpDown_Volume.Value = this.trackBar_Volume.Value;
        }

        /// <summary>
        /// Same rules as ShowVolume, for the timbre controls.
        /// </summary>
        private void ShowTimbre(String str_Response)
        {
            if (str_Response.Length == 1)
            {
                this.label_Timbre.Text = str_Response;
                int i = int.Parse(str_Response, NumberStyles.HexNumber);
                this.trackBar_Timbre.Value = i;
            }
            else
            {
                this.label_Timbre.Text = this.str_3Q;
                this.trackBar_Timbre.Value = 0;
            }
            this.numericUpDown_Timbre.Value = this.trackBar_Timbre.Value;
        }

        /// <summary>
        /// Same rules as ShowVolume, for the profile controls.
        /// </summary>
        private void ShowProfile(String str_Response)
        {
            if (str_Response.Length == 1)
            {
                this.label_Profile.Text = str_Response;
                int i = int.Parse(str_Response, NumberStyles.HexNumber);
                this.trackBar_Profile.Value = i;
            }
            else
            {
                this.label_Profile.Text = this.str_3Q;
                this.trackBar_Profile.Value = 0;
            }
            this.numericUpDown_Profile.Value = this.trackBar_Profile.Value;
       }

        /// <summary>
        /// Formats the box as two hex digits (42 becomes "2A") and asks the device there for its
        /// state. If the address is occupied, it warns and replaces the box value with the lowest
        /// free address known to the journal.
        /// </summary>
        private bool NewAddressIsBusy()
        {
            String str_NewAddress = ((int)(numericUpDown_NewAddress.Value)).ToString("X2");
            bool b = AddressIsRealBusy(str_NewAddress);
            if (b)
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowMessage("Проверено - адрес " + str_NewAddress + " занят!\n" +
                    "Команда смены адреса не будет выполнена!",
                    "Защита от дублирования адресов");
                numericUpDown_NewAddress.Value = GetMinFreeAddress();
            }
            return b;
        }

        /// <summary>
        /// Live check on the bus. State "0" or an empty reply counts as free; any other state text
        /// counts as occupied.
        /// </summary>
        private bool AddressIsRealBusy(String str_Nn)
        {
            String str_State = ReadState(str_Nn);
            return !((str_State == "0") || (str_State == ""));
        }

        /// <summary>
        /// метод обеспечивает попытку опроса устройства по текущему адресу
        /// вывод результата в CheckBox
        /// </summary>
        /// <returns></returns>
        internal void UpdateIsOnline()
        {
            if ((commPort_This.bool_IsBusy) || (bool_IsSweet)) { return; }
            if (!(this.numericUpDown_OldAddress.Visible && this.dataGridView_CustAddresses.Visible))
            { return; }
            String str_Nn = GetActualAddress();
            ReBusEnabled(false);
            Cursor.Current = Cursors.WaitCursor;
            ProgID = ReadProgramID(str_Nn);
            ShowRowsCount();
            this.label_DeviceClass.Text = CreateClassDescriptionByID(ProgID);
            // IDs 02C0 and 0310 use event images on the stop/start buttons; all others use the
            // audio images.
            if ((ProgID == "02C0")||(ProgID == "0310"))
            {
                this.toolStripButton_NnStart.Image = global::Kamerton.Properties.Resources.Event;
                this.toolStripButton_NnStop.Image = global::Kamerton.Properties.Resources.NoEvent;
            }
            else
            {
                this.toolStripButton_NnStart.Image = global::Kamerton.Properties.Resources.Audio;
                this.toolStripButton_NnStop.Image = global::Kamerton.Properties.Resources.AudioNo;
            }
            switch (ProgID)
            {
                // "0000" means no device answered, so the per-device controls are hidden and the
                // value labels show "?".
                case "0000":
                    this.label_Volume.Text = str_3Q;
                    this.label_Timbre.Text = str_3Q;
                    this.label_Model.Text = str_3Q;
                    NnCtrlsVisible(false);
                    break;

                // Generator classes. Tone-choice buttons are disabled only for 00F1. Tone up/down
                // are enabled only when the row's sub-state index is above 2, which is set after a
                // tone command (SetSubStateIndex with 3).
                case "00F1":
                case "00F2":
                case "00F4":
                case "0241":
                case "0242":
                    NnCtrlsEnabled(true);
                    NnCtrlsVisible(true);
                    ToneEnabled((ProgID != "00F1"));
                    ShowStateAndAlarm();
                    ShowVolume(ReadVolume(str_Nn));
                    ShowTimbre(ReadTimbre(str_Nn));
                    ShowModel(ReadModel(str_Nn), ProgID);
                    if (ProgID == "0242")
                    {
                        ProfileCtrlsVisible(true);
                        ShowProfile(ReadProfile(str_Nn));
                    }
                    pwrSrcDataSet.CurrAddress = str_Nn;
                    if (pwrSrcDataSet.CurrRow != null)
                    {
                        if (!pwrSrcDataSet.CurrRow.IsSubStateIndexNull())
                        { ToneUpDownEnabled(pwrSrcDataSet.CurrRow.SubStateIndex > 2); }
                        CreateFullDescription(pwrSrcDataSet.CurrRow);
                    }
                    break;
                // Access-point classes show only the class, the address-change controls and the
                // description. State controls stay hidden, although the state is still read.
                case "0221":
                case "0320":
                    ShowStateAndAlarm();
                    NnCtrlsVisible(false);
                    AddressCtrlsVisible(true);
                    label_ClassTitle.Visible = true;
                    StateAndAlarmCtrlsVisible(false);
                    pwrSrcDataSet.CurrAddress = str_Nn;
                    if (pwrSrcDataSet.CurrRow != null)
                    { CreateFullDescription(pwrSrcDataSet.CurrRow); }
                    break;
                // No tone, volume, timbre or profile controls here. For 0310 the model is shown as
                // "0" without a read. Stop/start buttons are shown and enabled only when the title
                // contains the 30500) marker.
                case "02C0":
                case "0310":
                    TonesVisible(false);
                    label_ClassTitle.Visible = true;
                    label_ModelTitle.Visible = true;
                    label_Model.Visible = true;
                    StateAndAlarmCtrlsVisible(true);
                    VolumeCtrlsVisible(false);
                    TimbreCtrlsVisible(false);
                    ProfileCtrlsVisible(false);
                    AddressCtrlsVisible(true);
                    if (ProgID == "0310")
                    {ShowModel("0", "0310");}
                    else
                    { ShowModel(ReadModel(str_Nn), ProgID); }
                    ShowStateAndAlarm();
                    pwrSrcDataSet.CurrAddress = str_Nn;
                    if (pwrSrcDataSet.CurrRow != null)
                    { CreateFullDescription(pwrSrcDataSet.CurrRow); }
                    StopStartEnabled(this.Text.Contains("30500)"));
                    StopStartVisible(this.Text.Contains("30500)"));
                    break;
                // Unknown program IDs keep the address-change controls, so the device can still be
                // moved, but get no value controls.
                default:
                        NnCtrlsVisible(false);

                        label_ClassTitle.Visible = true;
                        StateAndAlarmCtrlsVisible(false);
                        AddressCtrlsVisible(true);
                    break;

            }
            numericUpDown_NewAddress.Value = GetMinFreeAddress();
            Cursor.Current = Cursors.Default;
            // Marks the poll as current; the next call returns at once until some caller clears
            // the flag.
            bool_IsSweet = true;
            ReBusEnabled(true);
        }

        /// <summary>
        /// метод доступа к свойству
        /// </summary>
        /// <param name="Enabled"> =true - устройства "в эфире"; =false - опрос системы</param>
        internal void ReBusEnabled(bool Enabled)
        {
            ShowReBusStateEnabled(Enabled);
            toolStripMenuItem_Diagnostic.Enabled = Enabled;
            toolStrip_PS.Enabled = Enabled;
            tabPage_Customize.Enabled = Enabled;
        }

        /// <summary>
        /// метод разрешает отдельно кнопки остановки и возобновления
        /// генерации выбранного устройства
        /// </summary>
        /// <param name="Enabled"></param>
        private void StopStartEnabled(bool Enabled)
        {
            this.toolStripButton_NnStop.Enabled = Enabled;
            this.toolStripButton_NnStart.Enabled = Enabled;
        }

        /// <summary>
        /// метод разрешает отдельно кнопки выбора частот тонального сигнала
        /// </summary>
        /// <param name="Enabled"></param>
        private void ToneEnabled(bool Enabled)
        {
            this.toolStripButton_0250.Enabled = Enabled;
            this.toolStripButton_1000.Enabled = Enabled;
            this.toolStripButton_4000.Enabled = Enabled;
        }

        /// <summary>
        /// метод разрешает отдельно кнопки повышения-понижения тонального сигнала
        /// </summary>
        /// <param name="IsEnabled"></param>
        private void ToneUpDownEnabled(bool IsEnabled)
        {
            this.toolStripButton_ToneUp.Enabled = IsEnabled;
            this.toolStripButton_ToneDown.Enabled = IsEnabled;
        }

        /// <summary>
        /// метод разрешает/запрещает НЕ видимые для пользователя элементы управления
        /// </summary>
        /// <param name="Enabled"></param>
        private void NnCtrlsEnabled(bool Enabled)
        {
            this.toolStripButton_NnStop.Enabled = Enabled;
            this.toolStripButton_NnStart.Enabled = Enabled;
            this.toolStripButton_Dot4kHz.Enabled = Enabled;
            this.ToneEnabled(Enabled);
            this.ToneUpDownEnabled(Enabled);
            this.trackBar_Model.Enabled = Enabled;
            this.numericUpDown_Model.Enabled = Enabled;
            this.label_Model.Enabled = Enabled;
            this.numericUpDown_Model.Value = 0;
            this.trackBar_Model.Value = 0;
            // Громкость
            this.button_Volume.Enabled = Enabled;
            this.trackBar_Volume.Enabled = Enabled;
            this.numericUpDown_Volume.Enabled = Enabled;
            this.label_Volume.Enabled = Enabled;
            this.numericUpDown_Volume.Value = 0;
            this.trackBar_Volume.Value = 0;
            // Тембр
            this.trackBar_Timbre.Enabled = Enabled;
            this.numericUpDown_Timbre.Enabled = Enabled;
            this.label_Timbre.Enabled = Enabled;
            this.numericUpDown_Timbre.Value = 0;
            this.trackBar_Timbre.Value = 0;
            // Профиль
            if (ProgID == "0242")
            {
                this.numericUpDown_Profile.Enabled = Enabled;
                this.trackBar_Profile.Enabled = Enabled;
                this.label_Profile.Enabled = Enabled;
                this.numericUpDown_Profile.Value = 0;
                this.trackBar_Profile.Value = 0;
            }
        }

        /// <summary>
        /// Used by the lock and unlock paths to disable or enable every control that can send a
        /// command, including the per-device controls through NnCtrlsEnabled.
        /// </summary>
        private void SetCtrlEnable(bool Enabled)
        {
            ShowReBusStateEnabled(Enabled);
            tabPage_Customize.Enabled = Enabled;
            toolStripButton_Diagnostic.Enabled = Enabled;
            toolStripButton_AllStop.Enabled = Enabled;
            toolStripButton_AllStart.Enabled = Enabled;
            NnCtrlsEnabled(Enabled);
            numericUpDown_OldAddress.Enabled = Enabled;
            button_ChangeAddress.Enabled = Enabled;
            numericUpDown_NewAddress.Enabled = Enabled;
            button_Randomize.Enabled = Enabled;
        }

        /// <summary>
        /// Blocks the UI thread for ms milliseconds, then processes pending window messages so the
        /// form can repaint before the next step.
        /// </summary>
        internal static void Wait(int ms)
        {
            Thread.Sleep(ms);
            Application.DoEvents();
        }

        private void StopStartVisible(bool Visible)
        {
            toolStripButton_NnStop.Visible = Visible;
            toolStripButton_NnStart.Visible = Visible;
        }
        private void TonesVisible(bool Visible)
        {
            toolStripButton_Dot4kHz.Visible = Visible;
            toolStripButton_0250.Visible = Visible;
            toolStripButton_1000.Visible = Visible;
            toolStripButton_4000.Visible = Visible;
            toolStripButton_ToneUp.Visible = Visible;
            toolStripButton_ToneDown.Visible = Visible;
        }
        private void StateAndAlarmCtrlsVisible(bool Visible)
        {
            label_StateTitle.Visible = Visible;
            pictureBox_State.Visible = Visible;
            textBox_State.Visible = Visible;
            textBox_Alarm.Visible = Visible;
        }
        /// <summary>
        /// Visible affects only the two labels; the slider and box are reset to 0 in both cases.
        /// </summary>
        private void ModelCtrlsVisible(bool Visible)
        {
            this.label_ModelTitle.Visible = Visible;
            this.label_Model.Visible = Visible;
            this.trackBar_Model.Value = 0;
            this.numericUpDown_Model.Value = 0;
        }
        /// <summary>
        /// Hiding also resets the slider and box to 0, so stale values are not shown when the group
        /// reappears.
        /// </summary>
        private void VolumeCtrlsVisible(bool Visible)
        {
            this.button_Volume.Visible = Visible;
            this.trackBar_Volume.Visible = Visible;
            this.numericUpDown_Volume.Visible = Visible;
            this.label_Volume.Visible = Visible;
            this.trackBar_Volume.Value = 0;
            this.numericUpDown_Volume.Value = 0;
        }
        private void TimbreCtrlsVisible(bool Visible)
        {
            this.button_Timbre.Visible = Visible;
            this.trackBar_Timbre.Visible = Visible;
            this.numericUpDown_Timbre.Visible = Visible;
            this.label_Timbre.Visible = Visible;
            this.trackBar_Timbre.Value = 0;
            this.numericUpDown_Timbre.Value = 0;
        }
        private void ProfileCtrlsVisible(bool Visible)
        {
            this.button_Profile.Visible = Visible;
            this.trackBar_Profile.Visible = Visible;
            this.numericUpDown_Profile.Visible = Visible;
            this.label_Profile.Visible = Visible;
        }
        /// <summary>
        /// The address rules text is shown and hidden together with the address-change controls.
        /// </summary>
        private void AddressCtrlsVisible(bool Visible)
        {
            label_Separator1.Visible = Visible;
            button_ChangeAddress.Visible = Visible;
            label_ForFastSelectNewAddress.Visible = Visible;
            label_InWindow.Visible = Visible;
            numericUpDown_NewAddress.Visible = Visible;
            button_Randomize.Visible = Visible;
            AddressRulesVisible(Visible);
        }
        private void AddressRulesVisible(bool Visible)
        {
            this.label_NoUse90_99.Visible = Visible;
            this.label_NoSameAddress.Visible = Visible;
        }
        /// <summary>
        /// Shows or hides the whole per-device control set at once. Profile controls appear only
        /// for 0242. The helpers also reset the model, volume and timbre values.
        /// </summary>
        private void NnCtrlsVisible(bool LocalVisible)
        {
            StopStartVisible(LocalVisible);
            ToneEnabled(LocalVisible);
            ToneUpDownEnabled(LocalVisible);
            TonesVisible(LocalVisible);

            label_ClassTitle.Visible = LocalVisible;
            StateAndAlarmCtrlsVisible(LocalVisible);
            ModelCtrlsVisible(LocalVisible);
            VolumeCtrlsVisible(LocalVisible);
            TimbreCtrlsVisible(LocalVisible);
            ProfileCtrlsVisible(LocalVisible && ProgID == "0242");
            AddressCtrlsVisible(LocalVisible);
        }

        /// <summary>
        /// Turns a one-hex-digit state plus the journal's SubStateIndex and Alarm for the selected
        /// address into picture, state text and alarm text. For a nonzero state the address must
        /// match exactly one journal row, otherwise nothing is shown. Sub-state 0 or 1 means pause,
        /// 2 beacon, 3 tone, as stored by SetSubStateIndex.
        /// </summary>
        private void ShowState(string str_Response)    //0,2,3,B,A
        {
            int int_Res;
            int SubStateIndex = 0;
            int int_Alarm = 0;

            if (str_Response.Length == 1)
            {
                DataRow[] FilteredRows;
                String str_Nn = GetActualAddress();
                int_Res = int.Parse(str_Response, NumberStyles.HexNumber);
                if (int_Res != 0)
                {
                    // DataTable filter such as Address='2A'. Two matching rows mean a duplicated
                    // address in the journal, and the method then leaves the display as it is.
                    FilteredRows = pwrSrcDataSet.SystemContent.Select("Address='" + str_Nn + "'");
                    if (FilteredRows.Length == 1)
                    {
                        SubStateIndex = (int)FilteredRows[0]["SubStateIndex"];
                        int_Alarm = int.Parse((String)FilteredRows[0]["Alarm"], NumberStyles.HexNumber);
                    }
                    else { return; }
                }
                pictureBox_State.SizeMode = PictureBoxSizeMode.CenterImage;
                // State 0 shows the no-network picture with the not-on-line text.
                if (int_Res==0)
                {
                    this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoNet;
                    this.pictureBox_State.Visible = true;
                    this.textBox_State.Text = str_NoOnLineState;
                }
                else if (int_Res == 2)
                {
                    // State 2 hides the alarm box; 02C0 and 0310 use the event picture, all others
                    // the audio picture.
                    if ((ProgID=="02C0")||(ProgID == "0310"))
                    {this.pictureBox_State.Image = global::Kamerton.Properties.Resources.Event;}
                    else
                    {this.pictureBox_State.Image = global::Kamerton.Properties.Resources.Audio;}
                    this.pictureBox_State.Visible = true;
                    this.textBox_State.Text = str_NoiseState;
                    this.textBox_Alarm.Visible = false;
                }
                else if (int_Res == 3)
                {
                    pictureBox_State.Visible = true;

                    // Generator IDs in pause also show the technology alarm text.
                    if (SubStateIndex == 0 | SubStateIndex == 1)
                    {
                        this.textBox_State.Text = str_PauseState;
                            if ((ProgID == "00F1") ||
                                (ProgID == "00F2") ||
                                (ProgID == "00F4") ||
                                (ProgID == "0241") ||
                                (ProgID == "0242"))
                            {   
                                this.pictureBox_State.Image = global::Kamerton.Properties.Resources.AudioNo;
                                this.textBox_State.Text = str_PauseState;
                                this.textBox_Alarm.Text = str_TechnologyAlarm;
                                this.textBox_Alarm.Visible = true;
                            }
                    }
                    else if (SubStateIndex == 2)
                    {
                        this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NOTE;
                        this.pictureBox_State.Visible = true;
                        this.textBox_State.Text = str_BeaconState;
                        this.textBox_Alarm.Text = str_TechnologyAlarm;
                        this.textBox_Alarm.Visible = true;
                    }
                    else if (SubStateIndex == 3)
                    {
                        this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NOTE1000;
                        this.pictureBox_State.Visible = true;
                        this.textBox_State.Text = str_ToneState;
                        this.textBox_Alarm.Text = str_TechnologyAlarm;
                        this.textBox_Alarm.Visible = true;
                    }

                    // For 02C0 and 0310, alarm 1 in state 3 turns the display into "waiting to
                    // switch on" with the crash alarm. Without it the state is shown as a pause.
                    if (ProgID == "02C0")
                    {
                        if (int_Alarm == 1)
                        {
                            this.textBox_State.Text = str_OnWaitAlarm;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoNet;
                            this.textBox_Alarm.Text = str_CrashAlarm;
                        }
                        else
                        {
                            this.textBox_State.Text = str_PauseState;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoEvent;
                        }
                    }
                    if (ProgID == "0310")
                    {
                        if (int_Alarm == 1)
                        {
                            this.textBox_State.Text = str_OnWaitAlarm;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoNet;
                            this.textBox_Alarm.Text = str_CrashAlarm;
                        }
                        else
                        {
                            this.textBox_State.Text = str_PauseState;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoEvent;
                            this.label_Model.Text = str_SonataR2Name;
                        }
                    }
                }
                else if (int_Res == 10) //"стабильный режим" - тесная связь с основным
                {
                    // State A (10): pause, beacon or tone by sub-state, all with the technology
                    // alarm. For 02C0 and 0310, alarm 1 means "waiting to switch off". Otherwise
                    // 0310 rebuilds model and alarm texts from its journal row.
                    pictureBox_State.Visible = true;

                    if (SubStateIndex == 0 | SubStateIndex == 1)
                    {
                                this.pictureBox_State.Image = global::Kamerton.Properties.Resources.AudioNo;
                                this.pictureBox_State.Visible = true;
                                this.textBox_State.Text = str_PauseState;
                                this.textBox_Alarm.Text = str_TechnologyAlarm;
                                this.textBox_Alarm.Visible = true;
                    }
                    else if (SubStateIndex == 2)
                    {
                        this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NOTE;
                        this.pictureBox_State.Visible = true;
                        this.textBox_State.Text = str_BeaconState;
                        this.textBox_Alarm.Text = str_TechnologyAlarm;
                        this.textBox_Alarm.Visible = true;
                    }
                    else if (SubStateIndex == 3)
                    {
                        this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NOTE1000;
                        this.pictureBox_State.Visible = true;
                        this.textBox_State.Text = str_ToneState;
                        this.textBox_Alarm.Text = str_TechnologyAlarm;
                        this.textBox_Alarm.Visible = true;
                    }

                    if (ProgID == "02C0")
                    {
                        if (int_Alarm==1)
                        {
                            this.textBox_State.Text = str_OffWaitAlarm;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoNet;
                            this.textBox_Alarm.Text = str_CrashAlarm;
                        }
                        else
                        {
                            this.textBox_State.Text = str_PauseState;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoEvent;
                        }
                    }
                    if (ProgID == "0310")
                    {
                        if (int_Alarm == 1)
                        {
                            this.textBox_State.Text = str_OffWaitAlarm;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoNet;
                            this.textBox_Alarm.Text = str_CrashAlarm;
                            this.label_Model.Text = str_UnknowModel;
                        }
                        else
                        {
                            this.textBox_State.Text = str_PauseState;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoEvent;
                            this.label_Model.Text = CreateModelDescription(GetActualRow());
                            this.textBox_Alarm.Text = CreateAlarmDescription(GetActualRow());
                        }
                    }
                }
                else if (int_Res == 11) //"стабильный режим" - тесная связь с основным
                {
                    // State B (11) starts as a pause with the technology alarm, then gets the same
                    // 02C0/0310 overrides as state A.
                    this.pictureBox_State.Image = global::Kamerton.Properties.Resources.AudioNo;
                    this.pictureBox_State.Visible = true;
                    this.textBox_State.Text = str_PauseState;
                    this.textBox_Alarm.Text = str_TechnologyAlarm;
                    this.textBox_Alarm.Visible = true;
                    if (ProgID == "02C0")
                    {
                        if (int_Alarm==1)
                        {
                            this.textBox_State.Text = str_OffWaitAlarm;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoNet;
                            this.textBox_Alarm.Text = str_CrashAlarm;
                        }
                        else
                        {
                            this.textBox_State.Text = str_PauseState;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoEvent;
                        }
                    }
                    if (ProgID == "0310")
                    {
                        if (int_Alarm == 1)
                        {
                            this.textBox_State.Text = str_OffWaitAlarm;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoNet;
                            this.textBox_Alarm.Text = str_CrashAlarm;
                            this.label_Model.Text = str_UnknowModel;
                        }
                        else
                        {
                            this.textBox_State.Text = str_PauseState;
                            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoEvent;
                            this.label_Model.Text = CreateModelDescription(GetActualRow());
                            this.textBox_Alarm.Text = CreateAlarmDescription(GetActualRow());
                        }
                    }
                }
                else
                {
                    // Any other single-digit state, for example "5", shows "Код=5" with the crash
                    // alarm.
                    this.pictureBox_State.Image = global::Kamerton.Properties.Resources.Null;
                    this.pictureBox_State.Visible = true;
                    this.textBox_State.Text = "Код=" + str_Response;
                    this.textBox_Alarm.Text = str_CrashAlarm;
                    this.textBox_Alarm.Visible = true;
                }
            }
            else
            {
                // A reply that is not a single digit, for example an empty one after a failed
                // read, shows the raw code with the crash alarm.
                this.pictureBox_State.Image = global::Kamerton.Properties.Resources.Unknow;
                this.pictureBox_State.Visible = true;
                this.textBox_State.Text = "Код=" + str_Response;
                this.textBox_Alarm.Text = str_CrashAlarm;
                this.textBox_Alarm.Visible = true;
            }
        }

        /// <summary>
        /// Code 1 means crash for 02C0/0310 and technology for other classes; 2 and 3 have fixed
        /// texts. For 02C0/0310 the text is then replaced. Codes 2, 4 and 8 each name one fault for
        /// the model whose display name is str_SonataRS2IRName, and 6, 10, 12, 14 combine those
        /// messages like bit flags (6 = 2 + 4). Other models get the crash text, and any other
        /// code, such as 3, gets the unknown-alarm text.
        /// </summary>
        private void ShowAlarm(string str_Response)    //0,1,2,3
        {
            if (str_Response.Length == 1)
            {
                textBox_Alarm.Visible = true;
                textBox_Alarm.ForeColor = Color.Maroon;
                int i = int.Parse(str_Response, NumberStyles.HexNumber);
                if (i == 0)
                {
                    // Code 0 hides the alarm box only while the state shown is noise generation
                    // (each resource read gives a new image, so the picture can't be compared).
                    textBox_Alarm.Visible = !(textBox_State.Text == str_NoiseState);
                }
                else if (i == 1)
                {
                    if ((ProgID == "02C0")||(ProgID == "0310"))
                    { textBox_Alarm.Text = str_CrashAlarm;
                        textBox_Alarm.ForeColor = Color.Red;
                    }
                    else
                    {textBox_Alarm.Text = str_TechnologyAlarm;}
                }
                else if (i == 2)
                    { textBox_Alarm.Text = "Режим тревоги"; }
                else if (i == 3)
                    { textBox_Alarm.Text = "Возможен сбой"; }
                else
                {
                    textBox_Alarm.Text = "Код=" + str_Response;
                }
                // For 02C0 and 0310, reading an alarm also makes the stop and start buttons
                // visible.
                if ((ProgID == "02C0") || (ProgID == "0310"))
                {
                    toolStripButton_NnStop.Visible = true;
                    toolStripButton_NnStart.Visible = true;
                    if (i == 0) { textBox_Alarm.Visible = false; }
                    else if (i == 1)
                    {
                        if (label_Model.Text == str_UnknowModel)
                        {
                            textBox_Alarm.Text = str_NoConnectionAlarmMess;
                        }
                        else
                        {
                            textBox_Alarm.Text = str_CrashAlarm;
                        }
                    }
                    else if (i == 2)
                    {
                        if (label_Model.Text == str_SonataRS2IRName)
                        { textBox_Alarm.Text = "Неисправен генератор"; }
                        else { textBox_Alarm.Text = str_CrashAlarm; }
                    }
                    else if (i == 4)
                    {
                        if (label_Model.Text == str_SonataRS2IRName)
                        { textBox_Alarm.Text = "Неисправен вентилятор"; }
                        else { textBox_Alarm.Text = str_CrashAlarm; }
                    }
                    else if (i == 6)
                    {
                        if (label_Model.Text == str_SonataRS2IRName)
                        { textBox_Alarm.Text = "Неисправны генератор и вентилятор"; }
                        else { textBox_Alarm.Text = str_CrashAlarm; }
                    }
                    else if (i == 8)
                    {
                        if (label_Model.Text == str_SonataRS2IRName)
                        { textBox_Alarm.Text = "Перегрев устройства"; }
                        else { textBox_Alarm.Text = str_CrashAlarm; }
                    }
                    else if (i == 10)
                    {
                        if (label_Model.Text == str_SonataRS2IRName)
                        { textBox_Alarm.Text = "Неисправен генератор, перегрев"; }
                        else { textBox_Alarm.Text = str_CrashAlarm; }
                    }
                    else if (i == 12)
                    {
                        if (label_Model.Text == str_SonataRS2IRName)
                        { textBox_Alarm.Text = "Неисправен вентилятор, перегрев"; }
                        else { textBox_Alarm.Text = str_CrashAlarm; }
                    }
                    else if (i == 14)
                    {
                        if (label_Model.Text == str_SonataRS2IRName)
                        { textBox_Alarm.Text = "Неисправны генератор и вентилятор, перегрев"; }
                        else { textBox_Alarm.Text = str_CrashAlarm; }
                    }
                    else
                    {
                        textBox_Alarm.Text = "Неизвестное аварийное состояние!";
                    }
                }
            }
            else
            {
                textBox_Alarm.Text = "Код=" + str_Response;
            }
        }

        private void ShowModel(String str_Response, String str_ProgramID)
        {
            // A one-digit reply is parsed as hex. A non-hex digit shows an error and falls back to
            // 0, while longer replies leave the slider unchanged.
            if (str_Response.Length == 1)
            {
                try
                {
                    this.trackBar_Model.Value = int.Parse(str_Response, NumberStyles.HexNumber);
                }
                catch (Exception e)
                {
                    Valtevik.Forms.ValtevikMsgBoxCall.ShowError("Недопустимый номер модели\n"+
                        str_Response+"\nДолжно быть 16-ричное число.\n" +
                    "Системное сообщение:\n" + e.Message, "Ошибка обмена данными");
                    trackBar_Model.Value = 0;
                }
            }
            // The label text comes from the journal row, not from the reply, so ReadModel must
            // have stored the model before this is called.
            numericUpDown_Model.Value = this.trackBar_Model.Value;
            pwrSrcDataSet.CurrAddress = GetActualAddress();
            label_Model.Text = CreateModelDescription(pwrSrcDataSet.CurrRow);
        }

        /// <summary>
        /// Pads the ID to four digits ("F1" becomes "00F1") and maps the model digit to a name per
        /// class. Unmapped digits are shown as the digit itself, 0320 always shows the access-point
        /// name, and 0310 maps only "0".
        /// </summary>
        private String ConvertModNum2ModName(String Mod, String ID)
        {
            String str = str_3Q;
            if (ID.Length == 3) { ID = '0' + ID; }
            else if (ID.Length == 2) { ID = "00" + ID; }
            else if (ID.Length == 1) { ID = "000" + ID; }

            if (ID == "02C0")
            {
                if (Mod == "0") { str = str_UnknowModel; }
                else if (Mod == "1") { str = str_SonataRS2IRName; }
                else if (Mod == "2") { str = str_SonataRS1IRName; }
                else
                { str = Mod; }
            }
            else if (ID == "0310")
            {
                if (Mod == "0") { str = str_SonataR2Name; }
                else
                { str = Mod; }
            }
            else if (ID == "0320")
            { str = str_AccessPointName; }
            else
            if (ID == "0221")
            { str = Mod; }
            else if (ID == "00F1"
            || ID == "00F2" 
            || ID == "00F4" 
            || ID == "0241" 
            || ID == "0242")
            {
                if (Mod == "0") { str = str_UnknowModel; }
                else if (Mod == "3") { str = "СВ-45М"; }
                else if (Mod == "4") { str = "СП-45М"; }
                else if (Mod == "5") { str = "СА-65М"; }
                else if (Mod == "6") { str = "СВ-3Б"; }
                else if (Mod == "7") { str = "СП-3Б"; }
                else if (Mod == "8") { str = "СА-3Б"; }
                else
                { str = Mod; }
            }
            else
            {
                str = Mod;
            }
            return str;
        }

        /// <summary>
        /// AcceptChanges first, so rows deleted earlier drop out of the Select. Rows are sorted by
        /// two-digit hex address text. Examples: 01, 02, 05 give 03 (first gap); 01..03 give 04
        /// (max + 1); a first row of 04 gives 01; an empty journal gives 01.
        /// </summary>
        private int GetMinFreeAddress()
        {
            this.pwrSrcDataSet.SystemContent.AcceptChanges();
            int int_GetMinFreeAddress = 1;
            DataRow[] FilteredRows = pwrSrcDataSet.SystemContent.Select("", "Address");
            if (FilteredRows.Length != 0)
            {
                // Only 254 addresses (01..FE) exist for devices, so more rows than that mean the
                // journal holds duplicates. The method warns but still computes a result.
                if (FilteredRows.Length > 254)
                {
                    Valtevik.Forms.ValtevikMsgBoxCall.ShowError("В журнале состояния зарегистрировано "+FilteredRows.Length+ " занятых адресов!",
                    "Критическое состояние системы");
                }
                int first = int.Parse(FilteredRows[0]["Address"].ToString(), NumberStyles.HexNumber);
                if (first <= int_GetMinFreeAddress)
                {
                    int before = 0;
                    int max = 0;
                    foreach (DataRow dr in FilteredRows)
                    {
                        int res = int.Parse(dr["Address"].ToString(), NumberStyles.HexNumber);
                        if (max < res) { max = res; }
                        if (res > before + 1)
                        {
                            int_GetMinFreeAddress = before + 1;
                            return int_GetMinFreeAddress;
                        }
                        before = res;
                    }
                    int_GetMinFreeAddress = max + 1;
                }
            }
            return int_GetMinFreeAddress;
        }


        /// <summary>
        /// One pass of duplicate removal. It rescans presence, copies all journal addresses into a
        /// list because each randomization changes the table, then randomizes each address and
        /// moves the row-9 results back to free addresses. The pass stops at the first failure or
        /// when cancelled.
        /// </summary>
        private void NonDblAddressCore()
        {
            NonDuplicationIsCancel = false;
            NonDuplication nonD = new NonDuplication();
            nonD.Show(this);
            this.WhichAddressIsBusy();
            List<String> allAddrList = new List<String>(pwrSrcDataSet.SystemContent.Rows.Count);
            foreach (PwrSrcDataSet.SystemContentRow scRow in pwrSrcDataSet.SystemContent.Rows)
            {allAddrList.Add(scRow.Address);}
            foreach (String s in allAddrList)
            {
                if (!RandomizeWithShiftingAddressesToFree(s, true) || NonDuplicationIsCancel) {break;}
                dataGridView_CustAddresses.Refresh();
            }
            pwrSrcDataSet.SystemContent.AcceptChanges();
            pwrSrcDataSet.AcceptChanges();
            nonD.Close();
        }

        /// <summary>
        /// Uses the grid's current cell, for example row 2, column 10 gives 42. Cell [0,0], address
        /// 00, is left out and the box keeps its value. Clearing bool_IsSweet makes the following
        /// UpdateIsOnline poll the new address.
        /// </summary>
        private void SetAddressInWinControls(DataGridView dGV)
        {
            if (!dGV.Visible) {return;}
            bool_IsSweet = false;
            int i, j;
            if (dGV.CurrentCellAddress.Y > 0 || dGV.CurrentCellAddress.X > 0)
            {
                i = dGV.CurrentCellAddress.Y;
                j = dGV.CurrentCellAddress.X;
                    int itmp = j + 16 * i;
                    SetAddressInNumUpDown(itmp);
            }
            if (!IsNonDblAddress)
            { UpdateIsOnline(); }
        }

        /// <summary>
        /// Detaches ValueChanged while setting the value, so SyncOldTargetAndDGs does not move the
        /// grid again and UpdateIsOnline does not run in addition to the caller's own poll.
        /// </summary>
        private void SetAddressInNumUpDown(int int_Address)
        {
            this.numericUpDown_OldAddress.ValueChanged -= new EventHandler(this.numericUpDown_OldAddress_ValueChanged);
            this.numericUpDown_OldAddress.Value = int_Address;
            this.numericUpDown_OldAddress.ValueChanged += new EventHandler(this.numericUpDown_OldAddress_ValueChanged);
        }

        /// <summary>
        /// Does nothing when the grid has no current cell or is hidden.
        /// </summary>
        private void SetCurrentCell(DataGridView dGV, int int_Col, int int_Row)
        {
            if (dGV.CurrentCell != null )
            {
                if (dGV.Visible == true)
                { dGV.CurrentCell = dGV.Rows[int_Row].Cells[int_Col]; }
            }
        }

        /// <summary>
        /// Pads the ID to four digits: "" becomes "0000", "F1" becomes "00F1". Unknown IDs produce
        /// a text that includes the padded ID.
        /// </summary>
        private String CreateClassDescriptionByID(String DeviceID)
        {
            String temp;
            if (DeviceID.Length == 0) { DeviceID = "0000"; }
            else if (DeviceID.Length == 1) { DeviceID = "000" + DeviceID; }
            else if (DeviceID.Length == 2) { DeviceID = "00" + DeviceID; }
            else if (DeviceID.Length == 3) { DeviceID = "0" + DeviceID; }
            switch (DeviceID)
            {
                case "0000":
                    temp = "По этому адресу нет устройств.";
                    break;
                case "00F1":
                    temp = "Генератор-излучатель АВ2Б-";
                    break;
                case "00F2":
                    temp = "Генератор-излучатель АВ2Б";
                    break;
                case "00F3":
                    temp = "Генераторы АВ2Б и АВ2Б-";
                    break;
                case "00F4":
                    temp = "Генератор-излучатель АВ2Б+";
                    break;
                case "00F5":
                    temp = "Генераторы АВ2Б+ и АВ2Б-";
                    break;
                case "00F6":
                    temp = "Генераторы АВ2Б+ и АВ2Б";
                    break;
                case "00F7":
                    temp = "АВ2Б+, АВ2Б и АВ2Б-";
                    break;
                case "0221":
                case "0320":
                    temp = str_AccessPointName;
                    break;
                case "0241":
                    temp = "Генератор-излучатель АВ3Б-";
                    break;
                case "0242":
                    temp = "Генератор-излучатель АВ3Б";
                    break;
                case "02C0":
                    temp = "Защищённый транслятор ИК-команд";
                    break;
                case "02F6":
                    temp = "Генераторы АВ2Б+ и АВ3Б";
                    break;
                case "0310":
                    temp = "Адаптивный транслятор ИК-команд";
                    break;
                default:
                    temp = "Не определён! ID=" + DeviceID.ToString();
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Получение состояния устройства по команде "состояние устройства".
        /// </summary>
        /// <returns></returns>
        private String ReadState(String str_Nn)
        {
            String str_Response = "";
            if (AnswerCmd("!" + str_Nn + "00", out str_Response))       //получить ответ на состояние устройства
            {
                pwrSrcDataSet.CurrAddress = str_Nn;
                if (str_Response == "0")
                {
                    if (pwrSrcDataSet.CurrRow != null)
                    {
                        Valtevik.Forms.ValtevikMsgBoxCall.ShowError("По адресу\n" + str_Nn + "\nустройства нет, а строка в журнале состояния есть.\n" +
                        "Необходимо обновить отображение системы.",
                        "Необходимо обновить отображение системы");
                    }
                }
                else
                {
                    pwrSrcDataSet.CurrAddress = str_Nn;
                    if (pwrSrcDataSet.CurrRow != null)
                    { pwrSrcDataSet.CurrState = str_Response;
                      CreateFullDescription(pwrSrcDataSet.CurrRow); }
                    else
                    { Valtevik.Forms.ValtevikMsgBoxCall.ShowError("По адресу\n" + str_Nn + "\nустройство есть (ответило на запрос регистра состояния),\n" +
                        "а строка в журнале конфигурации отсутствует.\n" +
                        "Необходимо обновить отображение системы.",
                        "Необходимо обновить отображение системы");
                    }
                }
                dataGridView_CustAddresses.Refresh();
            }
            return str_Response;
        }

        /// <summary>
        /// Получение значения регистра сообщений о причине тревоги.
        /// </summary>
        /// <returns></returns>
        private String ReadAlarm(String str_Nn)
        {
            String str_res_temp;
            bool bool_Answered = AnswerCmd("!" + str_Nn + "10", out str_res_temp);
            if (str_res_temp!="0") { bool_Answered = AnswerCmd("!" + str_Nn + "10", out str_res_temp); }
            pwrSrcDataSet.CurrAddress = str_Nn;
            if (bool_Answered && pwrSrcDataSet.CurrRow != null)
                { pwrSrcDataSet.CurrAlarm = str_res_temp; }
            return str_res_temp;
        }

        /// <summary>
        /// Command 20. The description is rebuilt only when the stored timbre actually changed.
        /// </summary>
        internal String ReadTimbre(String str_Nn)
        {
            String str_Response;
            if (AnswerCmd("!" + str_Nn + "20", out str_Response))
            {
                pwrSrcDataSet.CurrAddress = str_Nn;
                if (pwrSrcDataSet.CurrRow != null)
                { if (pwrSrcDataSet.CurrTimbre != str_Response)
                  { pwrSrcDataSet.CurrTimbre = str_Response;
                    CreateFullDescription(pwrSrcDataSet.CurrRow); }
                }
            }
            return str_Response;
        }

        /// <summary>
        /// Command 30. The description is rebuilt only when the stored volume actually changed.
        /// </summary>
        internal String ReadVolume(String str_Nn)
        {
            pwrSrcDataSet.CurrAddress = str_Nn;
            String str_Res="";
            if (AnswerCmd("!" + str_Nn + "30", out str_Res))
            {
                pwrSrcDataSet.CurrAddress = str_Nn;
                if (pwrSrcDataSet.CurrRow != null)
                { if (pwrSrcDataSet.CurrVolume != str_Res)
                  { pwrSrcDataSet.CurrVolume = str_Res;
                    CreateFullDescription(pwrSrcDataSet.CurrRow); }
                }
            }
            return str_Res;
        }

        /// <summary>
        /// Command A0. The description is rebuilt only when the stored profile actually changed.
        /// </summary>
        private String ReadProfile(String str_Nn)
        {
            pwrSrcDataSet.CurrAddress = str_Nn;
            String str_Response= "";
            if (AnswerCmd("!" + str_Nn + "A0", out str_Response))
            {
                pwrSrcDataSet.CurrAddress = str_Nn;
                if (pwrSrcDataSet.CurrRow != null)
                { if (pwrSrcDataSet.CurrProfile != str_Response)
                  { pwrSrcDataSet.CurrProfile = str_Response;
                    this.CreateFullDescription(pwrSrcDataSet.CurrRow); }
                }
            }
            return str_Response;
        }

        /// <summary>
        /// Command 40. The model is stored, but the description is not rebuilt here; callers that
        /// need it rebuild it themselves.
        /// </summary>
        private String ReadModel(String str_Nn)
        {
            String str_Response;
            bool bool_Answered = AnswerCmd("!" + str_Nn + "40", out str_Response);
            pwrSrcDataSet.CurrAddress = str_Nn;
            if (bool_Answered && pwrSrcDataSet.CurrRow != null)
            { if (pwrSrcDataSet.CurrModel != str_Response)
              { pwrSrcDataSet.CurrModel = str_Response; } }
            return str_Response;
        }

        /// <summary>
        /// Group query 0001; returns the hex reply as a number, or -1 when no valid reply arrived.
        /// </summary>
        private int HowManyAlarmRows()
        {
            String str_Res;
            if (AnswerCmd("!0001", out str_Res))
            { return int.Parse(str_Res, NumberStyles.HexNumber); }
            else { return -1;}
        }

        /// <summary>
        /// Row query "!X011" for row digit X; the reply is parsed as hex without checking whether
        /// the exchange succeeded.
        /// </summary>
        private int HowManyAlarmInRow(int int_RowNum)
        {
            String str_Num = int_RowNum.ToString("X1");
            String str_Res;
            AnswerCmd("!" + str_Num + "011", out str_Res);
            return int.Parse(str_Res, NumberStyles.HexNumber);
        }

        /// <summary>
        /// Group query 0021. The reply is a 16-bit mask of occupied rows, for example "0005" means
        /// rows 0 and 2. Returns -1 when no valid reply arrived.
        /// </summary>
        private int HowManyRows()
        {
            String str_Res;
            if (AnswerCmd("!0021", out str_Res))
            {return int.Parse(str_Res, NumberStyles.HexNumber);}
            else { return -1;}
        }

        /// <summary>
        /// Query "!X031" for row X. The reply is a 16-bit mask of occupied columns in that row, for
        /// example row 2 with "0402" means columns 1 and A, i.e. addresses 21 and 2A.
        /// </summary>
        private int HowManyInRow(int int_RowNum)
        {
            String str_Num = int_RowNum.ToString("X1");
            String str_Res;
            if (AnswerCmd("!" + str_Num + "031", out str_Res))
                {return int.Parse(str_Res, NumberStyles.HexNumber);}
            else { return -1; }
        }

        /// <summary>
        /// Command 41. Returns "0000" when the exchange fails. A mismatch between the reply and the
        /// journal (device without row, or row without device) raises an error asking for a rescan
        /// instead of changing the journal.
        /// </summary>
        internal String ReadProgramID(String str_Nn)
        {
            pwrSrcDataSet.CurrAddress = str_Nn;
            String str_Response;
            if (AnswerCmd("!" + str_Nn + "41", out str_Response))
            {
                pwrSrcDataSet.CurrAddress = str_Nn;
                if (pwrSrcDataSet.CurrRow == null)
                {
                    if (str_Response !="0000")
                    Valtevik.Forms.ValtevikMsgBoxCall.ShowError("По адресу\n" + str_Nn + "\nустройство есть (получен ответ на запрос ID прошивки),\n" +
                        "а строка в конфигурационном журнале отсутствует.\n" +
                        "Необходимо обновить отображение системы.",
                        "Необходимо обновить отображение системы");
                        
                }
                else
                {
                    if (str_Response == "0000")
                        Valtevik.Forms.ValtevikMsgBoxCall.ShowError("По адресу\n" + str_Nn + "\nустройства нет (не получен ответ на запрос ID прошивки), \n" +
                        "а строка в конфигурационном журнале есть.\n" +
                        "Необходимо обновить отображение системы.",
                        "Необходимо обновить отображение системы");
                    else
                    { pwrSrcDataSet.CurrProgramID = str_Response; }
                }            
            }
            else
            { str_Response = "0000"; }
            return str_Response;
        }

        /// <summary>
        /// Write commands put the value digit before the operation code; for example, timbre 7 for
        /// address 2A is sent as "!2A72".
        /// </summary>
        internal bool Timbre(String str_Nn, String str_Timbre)
        { return NoAnswerCmd("!" + str_Nn + str_Timbre + "2"); }

        private bool Profile(String str_AppNn, String str_Profile)
        { return NoAnswerCmd("!" + str_AppNn + str_Profile + "A"); }

        /// <summary>
        /// Volume 7 for address 2A becomes "!2A73".
        /// </summary>
        internal bool Volume(String str_Nn, String str_Volume)
        { return NoAnswerCmd("!" + str_Nn + str_Volume + "3"); }

        internal bool WriteModelNum(String str_Nn, String str_Model)
        { return NoAnswerCmd("!" + str_Nn + str_Model + "B"); }

        /// <summary>
        /// Moving "1A" to "1C" sends "!1ACC". The device keeps its first digit and takes the new
        /// second one.
        /// </summary>
        private bool ChangeSecondDigit(String str_Nn, String str_SecondDigit)
        { return NoAnswerCmd("!" + str_Nn + str_SecondDigit + "C"); }

        /// <summary>
        /// Moving "1A" to "3A" sends "!1A3D". The device keeps its second digit and takes the new
        /// first one.
        /// </summary>
        private bool ChangeFirstDigit(String str_Nn, String str_FirstDigit)
        { return NoAnswerCmd("!" + str_Nn + str_FirstDigit + "D"); }

        /// <summary>
        /// Command 0E carries the new address in place of a device address. ConfirmAllNn uses it to
        /// give every device the same address.
        /// </summary>
        private bool AllNn(String str_Nn)
        { return NoAnswerCmd("!" + str_Nn + "0E"); }

        /// <summary>
        /// Modifier keys choose the mode. No modifier randomizes the selected address and keeps the
        /// result in row 9. Ctrl also moves each row-9 result to a free address. Shift runs the
        /// confirmed duplicate-removal loop. Ctrl+Shift does nothing and returns false. The loop is
        /// followed by a full rescan.
        /// </summary>
        private bool Randomize(String str_Nn)
        {
            ReBusEnabled(false);
            bool b = true;

            bool bool_Asynchron = ((Control.ModifierKeys & Keys.Control) == Keys.Control);
            bool bool_Loop = ((Control.ModifierKeys & Keys.Shift) == Keys.Shift);
            //------
            if (bool_Loop)
            {
                // Ctrl+Shift clears both modes and skips straight to the exit with false, so no
                // command is sent.
                if (bool_Asynchron) //Ctrl+Shift
                {
                    b = false;
                    bool_Loop = false;
                    bool_Asynchron = false;
                    goto randomize_exit;
                }
                else   //Shift
                {
                    if (!Valtevik.Forms.ValtevikMsgBoxCall.ShowConfirm(
                        "Вы набрали комбинацию клавиш которая запускает\n" +
                        "непрерывную процедуру устранения одинаковых адресов устройств.\n" +
                        "Это может занять несколько минут \n" +
                        "(время пропорционально числу устройств в системе).\n" +
                        "\n" +
                        "Вы подтверждаете запуск названной процедуры?",
                        "Нужно подтверждение")) { bool_Loop = false; }
                }
            }

            //------
            int oldAddrRowCount = pwrSrcDataSet.SystemContent.Rows.Count;
            int int_LoopCount = 0;
            // Repeats whole passes until the user cancels, or until the number of journal rows
            // stays the same and the user declines another pass.
            if (bool_Loop)
            {
                IsNonDblAddress = true;
                while (true)
                {
                    NonDblAddressCore();
                    if (NonDuplicationIsCancel)
                    {
                        IsNonDblAddress = false;
                        break;
                    }

                    // int_LoopCount counts passes that left the row count unchanged; it is never
                    // reset, so from the second such pass on the user is asked after every
                    // unchanged pass.
                    if (oldAddrRowCount == pwrSrcDataSet.SystemContent.Rows.Count)
                    {
                        int_LoopCount++;
                        if (int_LoopCount >= 2)
                        {
                            if (Valtevik.Forms.ValtevikMsgBoxCall.ShowConfirm(
                           "Число занятых адресов равно\n" + oldAddrRowCount +
                           " после " + int_LoopCount +
                           "\nпроцедур устранения дублирования адресов устройств.\n" +
                           "Выполнить ещё раз эту процедуру?",
                           "Надо принять решение"))
                            {
                                continue;
                            }
                            else
                            {
                                IsNonDblAddress = false;
                                break;
                            }
                        }
                        else
                        {
                            oldAddrRowCount = pwrSrcDataSet.SystemContent.Rows.Count; }
                    }
                    else
                    { oldAddrRowCount = pwrSrcDataSet.SystemContent.Rows.Count;}
                }
            }
            else
            {
                // Single randomization; with Ctrl held, the row-9 results are moved to free
                // addresses.
                b = RandomizeWithShiftingAddressesToFree(str_Nn, bool_Asynchron);
            }
        // Both the Ctrl+Shift exit and the normal paths arrive here; only a successful run forces
        // a fresh poll.
        randomize_exit:
            if (b)
            {
                bool_IsSweet = false;
                UpdateIsOnline();
            }

            if (bool_Loop) { AllSystemDiagnostic(); }
            ReBusEnabled(true);
            return b;
        }

        /// <summary>
        /// Requires row 9 to be empty and the address to have exactly one journal row. Sends
        /// command 1E, then reads row 9's mask to see where the device or devices went. The first
        /// occupied 9x address takes over the existing row, and each further one gets a new row
        /// read from the bus. More than one means several devices shared the address.
        /// </summary>
        private bool RandomizeWithShiftingAddressesToFree(String str_Nn, bool bool_Free9xIsNeeded)
        {
            if (HowMany9xAddress() > 0)
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("В служебном ряду заняты адреса!\nДо выполнения операции смените служебные адреса устройств на свободные.", "Недопустимое состояние системы");
                return false;
            }
            pwrSrcDataSet.CurrAddress = str_Nn;
            int int_FilteredAddrCount = pwrSrcDataSet.ThisAddressRowCount;
            // Example: two rows for "2A" give "имеется 2 записи"; five or more switch to the
            // "записей" word form.
            if (int_FilteredAddrCount > 1)
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("С адресом " + str_Nn + " имеется " + int_FilteredAddrCount + ((int_FilteredAddrCount < 5) ? " записи" : " записей") + " в журнале конфигурации.\n" +
                                "До выполнения операции устраните дубликаты.\n" +
                                "Удаление дубликатов происходит в процессе опроса конфигурации.", "Недопустимое состояние системы");
                return false;
            }
            bool b = true;

            b = NoAnswerCmd("!" + str_Nn + "1E");
            List<string> list_FreedAddresses = new List<string>();
            //определим, что освободилось (а оно может быть в любом месте)
            int int_BitVector = HowManyInRow(9);
            BitVector32 bitVector = new BitVector32(int_BitVector);
            int count = 0;
            for (int i = 0; i < 16; i++)
            {
                if (bitVector[intArr_Bits[i]])
                {
                    count++;
                    string taddress = "9" + i.ToString("X1");
                    list_FreedAddresses.Add(taddress);
                    if (count == 1)
                    {
                            this.pwrSrcDataSet.ChangeCurrAddress(taddress);
                            RefreshRowWithAddress(taddress);
                    }
                    else
                    {
                        AddRowIfNeed(taddress, true);
                    }
                }
            }
            // With the flag set, each 9x address is moved to the lowest free address, recomputed
            // after every move. The first failed move stops the loop.
            if (bool_Free9xIsNeeded)
            {
                foreach (String s in list_FreedAddresses)
                {
                    String str_NewAddress =  this.GetMinFreeAddress().ToString("X2");
                    if (!this.ChangeAddress(s, str_NewAddress))
                    {break;}
                }
            }
            pwrSrcDataSet.SystemContent.AcceptChanges();
            pwrSrcDataSet.AcceptChanges();
            return b;
        }

        /// <summary>
        /// Sub-state 0 is stored in the journal before command FE is sent.
        /// </summary>
        private bool Break(String str_Nn)
        {
            SetSubStateIndex(str_Nn, 0);
            return NoAnswerCmd("!" + str_Nn + "FE"); 
        }
        private bool TestRegime(String str_Nn)
        { return NoAnswerCmd("!" + str_Nn + "0F"); }

        /// <summary>
        /// Tone type 0 sends code 1 and stores sub-state 2 (beacon). Types 1, 2 and 3 send codes 6,
        /// 7 and 8 and store sub-state 3 (tone). The command is "!" + address + code + "F".
        /// </summary>
        private bool Dot4kHz(String str_Nn, int int_ToneType)
        {
            String str_ToneCode;

            if (int_ToneType==1)
            {
                str_ToneCode = "6";
                this.SetSubStateIndex(str_Nn, 3);
            }
            else if (int_ToneType == 2)
            {
                str_ToneCode = "7";
                this.SetSubStateIndex(str_Nn, 3);
            }
            else if (int_ToneType == 3)
            {
                str_ToneCode = "8";
                this.SetSubStateIndex(str_Nn, 3);
            }
            else
            {
                str_ToneCode = "1";
                this.SetSubStateIndex(str_Nn, 2);
            }
            return NoAnswerCmd("!" + str_Nn + str_ToneCode + "F");
        }

        /// <summary>
        /// Stores sub-state 1 (pause) for every occupied row, then sends the group stop "!002F".
        /// </summary>
        internal bool AllStop()
        {
            SetSubStateIndex("00", 1);
            return NoAnswerCmd("!002F");
        }

        /// <summary>
        /// Stores sub-state 1 for this address, then sends "!" + address + "2F".
        /// </summary>
        internal bool NnStop(String str_Nn)
        {
            SetSubStateIndex(str_Nn, 1);
            return NoAnswerCmd("!" + str_Nn + "2F"); 
        }

        /// <summary>
        /// Stores sub-state 0 for every occupied row, then sends the group start "!003F".
        /// </summary>
        internal bool AllStart()
        {
            SetSubStateIndex("00", 0);
            return NoAnswerCmd("!003F");
        }

        /// <summary>
        /// Stores sub-state 0 for this address, then sends "!" + address + "3F".
        /// </summary>
        private bool NnStart(String str_Nn)
        {
            SetSubStateIndex(str_Nn, 0);
            return NoAnswerCmd("!" + str_Nn + "3F");
        }

        /// <summary>
        /// Positive values send "5F", anything else "4F". No journal sub-state is changed.
        /// </summary>
        private bool ToneUpDown(String str_Nn, int UpPositive)
        {
            String str_ToneCommand;
            if (UpPositive> 0)
            { str_ToneCommand = "5"; }
            else
                { str_ToneCommand = "4"; }
            return NoAnswerCmd("!" + str_Nn + str_ToneCommand + "F");
        }

        /// <summary>
        /// cодержательный метод формирования и вывода одной строки в ИК-порт.
        /// Получение ответа не предполагается
        /// </summary>
        /// <param name="str_CmdText">строка в формате послед.порта</param>
        /// <returns>true-порт открыт и команда передана; false-порт не открыт</returns>
        private bool NoAnswerCmd(String str_CmdText)
        {
            if (commPort_This != null && commPort_This.IsOpen)
            {
                commPort_This.TransmitTX(str_CmdText, 1000);
                this.Waiting();
                if (commPort_This.str_Received!="*\r")
                {
                    Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("Получена строка\n" + commPort_This.str_Received +
                        "\nне имеющая ожидаемого формата (ждали: '*<cr>')", "Задумайся над этим...");
                }
                this.Enabled = true;
                return true;
            }
            else
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("Не открыт порт связи с системой излучателей и других устройств!",
                    "Нарушена последовательность операций");
                return false;
            }
        }

        /// <summary>
        /// cодержательный метод формирования и вывода одной строки в ИК-порт.
        /// получение ответа предполагается
        /// </summary>
        /// <param name="str_CmdText">строка в формате послед.порта</param>
        /// <param name="str_Response">полученный ответ</param>
        /// <returns>true-ответ получен; false-ответ не получен или не имеет ожидаемого формата</returns>
        private bool AnswerCmd(String str_CmdText, out String str_Response)
        {
            if (commPort_This != null && commPort_This.IsOpen)
            {
                commPort_This.TransmitTX(str_CmdText, 1000);
                this.Waiting();
                str_Response = commPort_This.str_Received;
                if (str_Response.StartsWith("*") && str_Response.EndsWith("\r"))
                { 
                    if (str_Response.Length == 3 || str_Response.Length == 6) 
                    {
                        str_Response = str_Response.Remove(0, 1);
                        str_Response = str_Response.Remove(str_Response.Length - 1, 1);
                    } 
                    else
                    {Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("Получена строка\n" + str_Response +
                        "\nне имеющая ожидаемого формата (ждали: '*HHHH<cr>' или '*H<cr>')", "Задумайся над этим...");
                     return false;}
                }
                else 
                {
                    Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("Получена строка\n" + str_Response +
                        "\nне имеющая ожидаемого формата (ждали: '*HHHH<cr>' или '*H<cr>')", "Задумайся над этим...");
                    return false;
                }
                return true;
            }
            else
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("Не открыт порт связи с системой излучателей и других устройств!",
                    "Нарушена последовательность операций");
                str_Response = "";
                return false;
            }
        }

        /// <summary>
        /// On confirmation sends command 0E with the proposed address, so every device takes it;
        /// returns whether the user confirmed.
        /// </summary>
        private bool ConfirmAllNn()
        {
            if (Valtevik.Forms.ValtevikMsgBoxCall.ShowConfirm("Вы уверены, что необходимо присвоить \n" +
                "всем управляемым устройствам одинаковый адрес?",
                "Операция безопасна, если в системе только ОДНО устройство."))
            {
                this.AllNn(((int)numericUpDown_NewAddress.Value).ToString("X2"));
                return true;
            }
            else
            { return false; }
        }

        /// <summary>
        /// метод обеспечивает задержку
        /// при обращении к последовательному порту
        /// </summary>
        internal void Waiting() { commPort_This.Waiting(4000); }

        /// <summary>
        /// CreateMask() gives 1, and each chained call doubles the previous mask, so index i holds
        /// 1 &lt;&lt; i (bit_A = 0x400, bit_F = 0x8000).
        /// </summary>
        private int[] CreateBitsIntArr()
        {
            int[] intArr_Bits;
            int bit_0 = BitVector32.CreateMask();
            int bit_1 = BitVector32.CreateMask(bit_0);
            int bit_2 = BitVector32.CreateMask(bit_1);
            int bit_3 = BitVector32.CreateMask(bit_2);
            int bit_4 = BitVector32.CreateMask(bit_3);
            int bit_5 = BitVector32.CreateMask(bit_4);
            int bit_6 = BitVector32.CreateMask(bit_5);
            int bit_7 = BitVector32.CreateMask(bit_6);
            int bit_8 = BitVector32.CreateMask(bit_7);
            int bit_9 = BitVector32.CreateMask(bit_8);
            int bit_A = BitVector32.CreateMask(bit_9);
            int bit_B = BitVector32.CreateMask(bit_A);
            int bit_C = BitVector32.CreateMask(bit_B);
            int bit_D = BitVector32.CreateMask(bit_C);
            int bit_E = BitVector32.CreateMask(bit_D);
            int bit_F = BitVector32.CreateMask(bit_E);
            //кол-во элементов в массиве intArr_Bits регламентировано размером таблицы адресов 16х16
            intArr_Bits = new int[] { bit_0, bit_1, bit_2, bit_3, bit_4, bit_5, bit_6, bit_7, bit_8, bit_9, bit_A, bit_B, bit_C, bit_D, bit_E, bit_F };// Длина массива равна 16 =(0...F)
            return intArr_Bits;
        }

        /// <summary>
        /// Two uppercase hex digits from the old-address box; 10 gives "0A".
        /// </summary>
        private String GetActualAddress()
        {
            return (((int)numericUpDown_OldAddress.Value).ToString("X2"));
        }

        /// <summary>
        /// Sends the access query, "8" for the 30302) marker and "22" otherwise, through the port
        /// without the "!" framing. A reply containing ",4\r" or ",1\r" respectively counts as
        /// access granted.
        /// </summary>
        internal bool IsDeviceEnabled()
        {
            String CmdText = "22";
            String str = ",1\r";
            if (this.Text.Contains("30302)"))
            {
                CmdText = "8";
                str = ",4\r";
            }
            commPort_This.TransmitTX(CmdText, 3000);
            this.Waiting();
            String str_Response = commPort_This.str_Received;
            return (commPort_This.str_Received.Contains(str));
        }

        /// <summary>
        /// Sends lock command 23 and verifies it with IsDeviceEnabled. Still having access means
        /// the lock failed, so the UI stays unlocked and false is returned. Otherwise the command
        /// controls are disabled to match the locked unit.
        /// </summary>
        internal bool TrySetBlockState()
        {
            commPort_This.TransmitTX("23", 3000);
            this.Waiting();
            if (IsDeviceEnabled())
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("Блокировка не установлена", "Неудача");
                SetUnBlockState();
                return false;
            }
            else
            {
                SetBlockState();
                return true;
            }
        }

        /// <summary>
        /// Sends the unlock command and verifies it. On success the UI is unlocked and, when
        /// requested, rescanned. On failure it warns and keeps the UI locked.
        /// </summary>
        internal bool TrySetUnBlockState(bool NeedRefresh)
        {
            commPort_This.TransmitTX("23,pass", 3000);
            this.Waiting();
            if (IsDeviceEnabled())
            {
                SetUnBlockState();
                if (NeedRefresh)
                { AllSystemDiagnostic(); }
                return true;
            }
            else
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("Блокировка НЕ снята", "Неудача");
                SetBlockState();
                return false;
            }
        }

        /// <summary>
        /// Toggles exclusive access: locks when access is currently granted, otherwise unlocks with
        /// a rescan.
        /// </summary>
        internal void OnOffDeviceAccess()
        {
            if (IsDeviceEnabled())
            { TrySetBlockState(); }
            else
            { TrySetUnBlockState(true); }
        }

        private void SetBlockState()
        {
            SetCtrlEnable(false);
        }

        private void SetUnBlockState()
        {
            SetCtrlEnable(true);
        }

        /// <summary>
        /// Returns true without sending anything when the two addresses are equal. If they share
        /// one digit, a single command changes the other digit. Otherwise the device is parked in
        /// row 9 and moved in steps; see the trace below. The journal row is then renamed and the
        /// new address checked live.
        /// </summary>
        private bool ChangeAddress(String str_OldAddress, String str_NewAddress)
        {
            bool b = true;
            if (str_NewAddress == str_OldAddress)
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowWarning("Новый адрес должен отличаться от текущего!", "Ошибка входных данных");
                return b;
            }
            String str_FreeReserve, str_FreeAdress, str_EntryAdress;
            bool bool_entryBusy;
            if (str_NewAddress[0] == str_OldAddress[0]) //NewX2==OldX1
            {
                b = ChangeSecondDigit(str_OldAddress, str_NewAddress[1].ToString());
            }
            else if (str_NewAddress[1] == str_OldAddress[1]) //X1N==X1O
            {
                // Same second digit, so only the first digit changes, for example "1A" to "3A".
                b = ChangeFirstDigit(str_OldAddress, str_NewAddress[0].ToString());
            }
            else
            {
                // Example: old "1A", new "3C". "!1A9D" first parks the device at "9A". A device
                // already in row 9 skips this step.
                if (str_OldAddress[0] != '9') //O<>9
                { b = ChangeFirstDigit(str_OldAddress, "9"); }
                //теперь адрес имеет вид: 9X2O
                if (b)
                {
                    // The reserve is row 9 with the new second digit, "9C" in the example. The
                    // parked device must pass through it.
                    str_FreeReserve = "9" + str_NewAddress[1].ToString();

                    str_FreeAdress = "9F";
                    str_EntryAdress = "";

                    // If "9C" is already occupied, that device is moved to the first free 9x, for
                    // example "90", and moved back afterwards. If no 9x is free an error is shown,
                    // but the move continues.
                    bool_entryBusy = AddressIsRealBusy(str_FreeReserve);
                    if (bool_entryBusy)
                    {
                        for (int i = 0; i < 16; i++)
                        {
                            str_FreeAdress = "9" + i.ToString("X1");
                            if (!AddressIsRealBusy(str_FreeAdress))
                            { 
                                str_EntryAdress = i.ToString("X1");
                                break; 
                            }
                        }
                        if (str_EntryAdress == "")
                        {
                            Valtevik.Forms.ValtevikMsgBoxCall.ShowError("В служебном ряду не найдено свободного адреса!\n"+
                                "Операция смены адреса приведёт к совпадению адреса у разных устройств",
                                "Быть такого не должно");
                        }
                        ChangeSecondDigit("9" + str_NewAddress[1].ToString(), str_EntryAdress);
                    }
                    // "9A" becomes "9C" ("!9ACC"), then "9C" becomes "3C" ("!9C3D"). b keeps only
                    // the result of the last step.
                    b = ChangeSecondDigit("9" + str_OldAddress[1].ToString(), str_NewAddress[1].ToString());
                    b = ChangeFirstDigit("9" + str_NewAddress[1].ToString(), str_NewAddress[0].ToString());
                    // Returns the device parked at the free 9x to its reserve address "9C".
                    if (bool_entryBusy)
                    {
                        ChangeSecondDigit("9" + str_EntryAdress, str_NewAddress[1].ToString());
                    }
                }
            }
            // Renames the journal row of the old address, then accepts the changes so later
            // Selects see the new key.
            pwrSrcDataSet.CurrAddress = str_OldAddress;
            if (pwrSrcDataSet.CurrRow != null) { pwrSrcDataSet.ChangeCurrAddress(str_NewAddress); }
            else
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowError("По адресу\n" + str_OldAddress + "\nустройство было и строка была,\n" +
                    "а теперь строка в журнале конфигурации отсутствует.\n" +
                    "Необходимо обновить отображение системы.",
                    "Необходимо обновить отображение системы");
            }
            pwrSrcDataSet.SystemContent.AcceptChanges();
            pwrSrcDataSet.AcceptChanges();
            // Live check that something now answers at the new address; it only reports, it does
            // not roll back.
            if (!AddressIsRealBusy(str_NewAddress))
            {
                Valtevik.Forms.ValtevikMsgBoxCall.ShowError("Заданная смена адреса c\n" + str_OldAddress+"\n"+
                    "на\n"+str_NewAddress+"\n"+
                    "не выполнена!",
                                "Проверка реальности смены адреса");                
            }
            // A new address starts in sub-state 0. Its state and alarm are read into the renamed
            // row, and a poll is forced unless the duplicate loop is running.
            if (b)
            {
                SetSubStateIndex(str_NewAddress, 0);
                this.ReadStateAndAlarm(str_NewAddress);
                bool_IsSweet = false;
                if (!IsNonDblAddress)
                { UpdateIsOnline(); } //вызывается всегда, когда поменялся адрес - т.к. меняются "от 0" до "<> 0"
            }
            return b;
        }

        /// <summary>
        /// Adds an empty journal row, then fills it from the bus.
        /// </summary>
        private void AddNewRowWithRealParams(String str_NewAddress)
        {
            pwrSrcDataSet.AddNewRow(str_NewAddress);
            RefreshRowWithAddress(str_NewAddress);
        }

        /// <summary>
        /// Returns early when the program ID read gives "0000". For generator classes it also reads
        /// volume, timbre, and profile for 0242. It then marks a paused device with sub-state 1:
        /// state 3 for 00F1/00F2, state A for 00F4, 0241 and 0242.
        /// </summary>
        private void RefreshRowWithAddress(String str_Address)
        {
            String str_progId = ReadProgramID(str_Address);
            if (str_progId == "0000")
            { return; }
            ReadModel(str_Address);
            this.ReadStateAndAlarm(str_Address);
            if (pwrSrcDataSet.CurrProgramID == "00F1" ||
                pwrSrcDataSet.CurrProgramID == "00F2" ||
                pwrSrcDataSet.CurrProgramID == "00F4" ||
                pwrSrcDataSet.CurrProgramID == "0241" ||
                pwrSrcDataSet.CurrProgramID == "0242")
            {
                this.ReadVolume(str_Address);
                this.ReadTimbre(str_Address);
                if (pwrSrcDataSet.CurrProgramID == "0242")
                { ReadProfile(str_Address); }
                if (pwrSrcDataSet.CurrProgramID == "00F1" ||
                    pwrSrcDataSet.CurrProgramID == "00F2")
                {
                    if (pwrSrcDataSet.CurrState == "3")
                    { SetSubStateIndex(str_Address, 1); }
                }
                else
                {
                    if (pwrSrcDataSet.CurrState == "A")
                    { SetSubStateIndex(str_Address, 1); }
                }
            }
            CreateFullDescription(pwrSrcDataSet.CurrRow);
        }

        /// <summary>
        /// Stores the sub-state in the journal only, for rows with a nonempty, nonzero state; "00"
        /// selects all such rows, matching the group commands. Tone up/down are enabled only for
        /// values above 2.
        /// </summary>
        private void SetSubStateIndex(String str_Nn,int int_SSIValue)
        {
            DataRow[] drArr;
            if (str_Nn == "00")
            { drArr = pwrSrcDataSet.SystemContent.Select("State<>'0' AND State<>''"); }
            else
            { drArr = pwrSrcDataSet.SystemContent.Select("Address='" + str_Nn + "' AND State<>'0' AND State<>''"); }
            if (drArr.Length > 0)
            {
                foreach (DataRow dr in drArr)
                {
                    PwrSrcDataSet.SystemContentRow scRow = (PwrSrcDataSet.SystemContentRow)dr;
                    scRow.SubStateIndex = int_SSIValue;
                    scRow.AcceptChanges();
                    this.pwrSrcDataSet.SystemContent.AcceptChanges();
                }
            }
            ToneUpDownEnabled(int_SSIValue > 2);
        }

        /// <summary>
        /// Copies a DataTable filter result into a typed list, so callers can change the table
        /// while iterating the list.
        /// </summary>
        private List<PwrSrcDataSet.SystemContentRow> GetListFilteredRows(String str_Filter)
        {
            DataRow[] drArr = pwrSrcDataSet.SystemContent.Select(str_Filter);
            List<PwrSrcDataSet.SystemContentRow> list = new List<PwrSrcDataSet.SystemContentRow>(drArr.Length);
            foreach (DataRow dr in drArr)
            { list.Add((PwrSrcDataSet.SystemContentRow)dr); }
            return list;
        }

        /// <summary>
        /// метод обеспечивает отображение информации 
        /// в таблице конфигурации pwrSrcDataSet.SystemContent
        /// </summary>
        /// <param name="str_Address">адрес регистрируемого здесь устройства</param>
        /// <param name="WithMainParams">признак необходимости считывания основных
        /// параметров типа "Громкость", "Тембр" и "Отображение прошивки"</param>
        private void AddRowIfNeed(String str_Address, bool WithMainParams)
        {
            // Does nothing if a row already exists for the address, so repeated scans do not
            // duplicate rows.
            pwrSrcDataSet.CurrAddress = str_Address;
            if (pwrSrcDataSet.CurrRow == null)/*иначе не создавать*/
            {
                if (WithMainParams)
                { AddNewRowWithRealParams(str_Address); }
                else
                { pwrSrcDataSet.AddNewRow(str_Address); }
                ShowRowsCount();
            }
        }

        /// <summary>
        /// Builds the occupied list from the row mask and each row's column mask; for example rows
        /// "0004" with row 2 "0402" give 21 and 2A. A fully read journal row is added for each new
        /// address, with the progress counts updated. Checking Stop ends the scan early with false.
        /// </summary>
        internal bool WhichAddressIsBusy()
        {
            bool b = true;
            listString_OccupyAddresses.Clear();
            int HowManyRow = HowManyRows();
            if (HowManyRow < 0) { b = false; return b; }
            BitVector32 bitVector_Rows = new BitVector32(HowManyRow);
            for (int i = 0; i < 16; i++)
            {
                if (bitVector_Rows[intArr_Bits[i]])
                {
                    int HowManyInThisRow = HowManyInRow(i);
                    BitVector32 bitVector_InRow = new BitVector32(HowManyInThisRow);
                    for (int j = 0; j < 16; j++)
                    {
                        if (bitVector_InRow[intArr_Bits[j]])
                        {
                            String thisAddress = i.ToString("X1") + j.ToString("X1");
                            listString_OccupyAddresses.Add(thisAddress);
                        }
                    }
                }
            }
            int count = 0;
            information.label_AllOccupyAddress.Text = listString_OccupyAddresses.Count.ToString();

            foreach (String s in listString_OccupyAddresses)
            {
                AddRowIfNeed(s, true);
                count++;
                information.label_Count.Text = count.ToString();
                if (information.checkBox_Stop.Checked)
                {
                    b = false;
                    return b;
                }
            }
            pwrSrcDataSet.SystemContent.AcceptChanges();

            List<PwrSrcDataSet.SystemContentRow> list_Active = new List<PwrSrcDataSet.SystemContentRow>();
            // Rows that did not answer the presence masks are collected first, because rows cannot
            // be removed from the collection being enumerated. Each one is then removed only if
            // the user confirms.
            foreach (PwrSrcDataSet.SystemContentRow scRow in pwrSrcDataSet.SystemContent.Rows)
            { if (!listString_OccupyAddresses.Contains(scRow.Address)) { list_Active.Add(scRow); } }
            foreach (PwrSrcDataSet.SystemContentRow scRow in list_Active)
            {
                if (Valtevik.Forms.ValtevikMsgBoxCall.ShowConfirm("Устройство с адресом\n" + scRow.Address + "\nне ответило при групповом опросе присутствия.\n" +
                        "Необходимо обновить отображение системы.",
                        "Необходимо обновить отображение системы"))
                {
                    pwrSrcDataSet.SystemContent.Rows.Remove(scRow);
                }
            }
            pwrSrcDataSet.SystemContent.AcceptChanges();

            ShowRowsCount();
            return b;
        }

        /// <summary>
        /// Queries row 9 live on the bus each time it is called.
        /// </summary>
        public int HowMany9xAddress()
        {
            return GetList9xAddress().Count;
        }

        /// <summary>
        /// Returns row-9 addresses such as "93" from the row-9 column mask.
        /// </summary>
        public List<String> GetList9xAddress()
        {
            int xAddress = HowManyInRow(9);
            BitVector32 bitVector_yAddress = new BitVector32(xAddress);
            List<String> list_ReservedIds = new List<String>();
            for (int i = 0; i < 16; i++)
            {
                if (bitVector_yAddress[intArr_Bits[i]])
                {
                    String thisAddress = "9" + i.ToString("X1");
                    list_ReservedIds.Add(thisAddress);
                }
            }
            return list_ReservedIds;
        }

        /// <summary>
        /// For every journal row: reads state and alarm, marks states other than noise ("2") with
        /// sub-state 1, and rebuilds the description. Then repaints. Used after group commands sent
        /// to 00.
        /// </summary>
        private void States()//метод получения состояния управляемых устройств.
        {
            foreach (PwrSrcDataSet.SystemContentRow scRow in pwrSrcDataSet.AllRows)
            {
                pwrSrcDataSet.CurrAddress = scRow.Address;
                this.ReadStateAndAlarm(scRow.Address);// Проверка состояния
                if (scRow.State != "2") { SetSubStateIndex(scRow.Address, 1); }
                CreateFullDescription(scRow);
            }
            pwrSrcDataSet.SystemContent.AcceptChanges();
            dataGridView_CustAddresses.Refresh();
        }

        /// <summary>
        /// Builds the multi-line tooltip text stored in Description, per program ID. Generator
        /// classes add an alarm line for non-noise states, and 0221/0320 when the alarm register is
        /// nonzero. IDs without a case get the text about several devices sharing one address.
        /// </summary>
        private void CreateFullDescription(PwrSrcDataSet.SystemContentRow SCRow)
        {
            string str = "";
            switch (SCRow.ProgramID)
            {
                case "00F1":
                case "00F2":
                case "00F3":
                case "00F5":
                case "00F6":
                case "00F7":
                    str = "Класс: "
                    + CreateClassDescriptionByID(SCRow.ProgramID) +
                    " (" + SCRow.ProgramID + ");" +
                    "\nВид:   " + CreateModelDescription(SCRow) + " (" + SCRow.Model + ");" +
                    "\nГромк.: " + SCRow.Volume + ";" +
                    "\nТембр : " + SCRow.Timbre + ";";
                    str += "\n" + CreateStateDescription(SCRow);
                    if (SCRow.State != "2") { str += "\n" + CreateAlarmDescription(SCRow); }
                    break;
                case "00F4":
                case "0241":
                    str = "Класс: "
                    + CreateClassDescriptionByID(SCRow.ProgramID) +
                    " (" + SCRow.ProgramID + ");" +
                    "\nВид:   " + CreateModelDescription(SCRow) + " (" + SCRow.Model + ");" +
                    "\nГромк.: " + SCRow.Volume + ";" +
                    "\nТембр : " + SCRow.Timbre + ";" +
                    "\n" + CreateStateDescription(SCRow);
                    if (SCRow.State != "2") { str += "\n" + CreateAlarmDescription(SCRow); }
                    break;
                case "0242":
                    str = "Класс: "
                    + CreateClassDescriptionByID(SCRow.ProgramID) +
                    " (" + SCRow.ProgramID + ");" +
                    "\nВид:   " + CreateModelDescription(SCRow) + " (" + SCRow.Model + ");" +
                    "\nГромк. : " + SCRow.Volume + ";" +
                    "\nТембр  : " + SCRow.Timbre + ";" +
                    "\nПрофиль: " + SCRow.Profile + ";" +
                    "\n" + CreateStateDescription(SCRow);
                    if (SCRow.State != "2") { str += "\n" + CreateAlarmDescription(SCRow); }
                    break;
                case "0221":
                case "0320":
                     str = "Класс: "
                    + CreateClassDescriptionByID(SCRow.ProgramID) +
                    " (" + SCRow.ProgramID + ");" +
                    "\n" + CreateStateDescription(SCRow);
                    if (SCRow.Alarm != "0") { str += "\n" + CreateAlarmDescription(SCRow); }
                    break;
                case "02C0":
                    {
                        // For 02C0, model "0" together with state 3 or B is worded as lost IR
                        // link, telling whether the device will be switched on or off when the
                        // link returns. Other models get the crash text.
                        String Alarm = "\n" + str_CrashAlarm.ToUpper() + "\nНет ИК-связи с устройством.";
                        str = "Класс: "
                        + CreateClassDescriptionByID(SCRow.ProgramID) +
                        " (" + SCRow.ProgramID + ");" +
                        "\nВид:   " + CreateModelDescription(SCRow) + " (" + SCRow.Model + ");" +
                        "\n" + CreateStateDescription(SCRow);
                        if (SCRow.State == "3")
                        {
                            if (SCRow.Model == "0")
                            { str += Alarm + "\nПри появлении ИК-связи устр-во будет включено."; }
                            else
                            { str += "\n" + str_CrashAlarm; }
                        }
                        else 
                            if (SCRow.State == "A")
                            { str += "\n" + str_TechnologyAlarm; }
                        else
                            if (SCRow.State == "B")
                            {
                                if (SCRow.Model == "0")
                                { str += Alarm + "\nПри появлении ИК-связи устр-во будет ВЫКлючено."; }
                                else
                                { str += "\n" + str_CrashAlarm; }
                            }
                        }
                    break;
                case "0310":
                    {
                        String Alarm = "\n" + str_CrashAlarm.ToUpper() + "\nНет ИК-связи с устройством.";
                        str = "Класс: "
                        + CreateClassDescriptionByID(SCRow.ProgramID) +
                        " (" + SCRow.ProgramID + ");" +
                        "\nВид:   " + CreateModelDescription(SCRow) + " (" + SCRow.Model + ");" +
                        "\n" + CreateStateDescription(SCRow);
                        if (SCRow.State == "3")
                        {if (SCRow.Model== "0")
                            {str += Alarm + "\nПри появлении ИК-связи устр-во будет включено.";}
                        else
                            {str += "\n" + str_CrashAlarm;}
                        }
                        else if (SCRow.State == "A")
                        {str += "\n" + str_TechnologyAlarm;}
                        else if (SCRow.State == "B")
                            {if (SCRow.Model == "0")
                            {str += Alarm + "\nПри появлении ИК-связи устр-во будет ВЫКлючено.";}
                        else
                            {str += "\n" + str_CrashAlarm;}
                            }
                        break;
                    }
                default:
                    //значит по данному адресу регистрируется больше одного разного устройства 
                    str = "По этому адресу размещено НЕСКОЛЬКО разных устройств\n" +
                        "или устройство нового поколения с ProgID=" + SCRow.ProgramID + ".\n" +
                        "1. Для \"расселения\" устройств по разным адресам \n" +
                        "щёлкните этот адрес и нажмите кнопку \n" +
                        "\"Сменить на случайный от 90 до 99\".\n" +
                        "2. Для правильного описания устройств нового поколения \n" +
                        "загрузите с сайта www.devices.example последнюю версию этой программы.";
                    break;
            }
            SCRow.Description = str;
        }

        /// <summary>
        /// Model name from the model digit and program ID; for 0310 in state 3 or B the model is
        /// shown as unknown regardless of the digit.
        /// </summary>
        private String CreateModelDescription(PwrSrcDataSet.SystemContentRow SCRow)
        {
            String ProgID = SCRow.ProgramID;
            String State = SCRow.State;
            String str_Model = ConvertModNum2ModName(SCRow.Model, ProgID);
            switch (ProgID)
            {
                case "0310":
                    {
                        if ((State == "3") || (State == "B"))
                        { str_Model = str_UnknowModel; }
                        break;
                    }
            }
            return str_Model;
        }

        /// <summary>
        /// For the older generator IDs only state 3 maps to a sub-state text. For 00F4, 0241 and
        /// 0242, states 3, A and B all do. Unlisted states show "Код = " plus the raw state, and
        /// unknown program IDs show the undetermined text.
        /// </summary>
        private String CreateStateDescription(PwrSrcDataSet.SystemContentRow SCRow)
        {
            String state = "";
            switch (SCRow.ProgramID)
            {
                case "00F1":
                case "00F2":
                case "00F3":
                case "00F5":
                case "00F6":
                case "00F7":
                    if (SCRow.State == "2")
                    { state = str_NoiseState; }
                    else if (SCRow.State == "3")
                    {
                        if (SCRow.SubStateIndex == 0 || SCRow.SubStateIndex == 1) { state = str_PauseState; }
                        else if (SCRow.SubStateIndex == 2)
                        { state = str_BeaconState; }
                        else
                        { state = str_ToneState; }
                    }
                    else { state = "Код = " + SCRow.State; }
                    break;
                case "00F4":
                case "0241":
                case "0242":
                    if (SCRow.State == "2")
                    {state = str_NoiseState;}
                    else
                    {
                        if (SCRow.State == "3" || SCRow.State == "A" || SCRow.State == "B")
                        {
                            if (SCRow.SubStateIndex == 0 || SCRow.SubStateIndex == 1) { state = str_PauseState; }
                            else if (SCRow.SubStateIndex == 2)
                            {state = str_BeaconState; }
                            else
                            {state = str_ToneState; }
                        }
                        else { state = "Код = " + SCRow.State; }
                    }
                    break;
                case "0221":
                case "0320":
                    if (SCRow.State == "2")
                    { state = str_ReadyState + ";\n" + str_NoiseState; }
                    else if (SCRow.State == "A")
                    {state = str_ReadyState + ";\n" + str_PauseState;}
                    else
                    { state = "Код = " + SCRow.State; }
                    break;
                case "02C0":
                    if (SCRow.State == "2")
                    { state = str_NoiseState; }
                    else
                    {
                        if (SCRow.State == "3")
                        { if (SCRow.Model == "0") { state = str_NoConnectState; }
                        else { state = str_CrashAlarm; }
                        }
                        else if (SCRow.State == "A")
                        { state = str_PauseState; }
                        else if (SCRow.State == "B")
                        {
                            if (SCRow.Model == "0")
                            { state = str_NoConnectState; }
                            else { state = str_CrashAlarm; }
                        }
                        else { state = "Код = " + SCRow.State; }
                    }
                    break;
                case "0310":
                    {
                        if (SCRow.State == "2")
                        { state = str_NoiseState; }
                        else
                        {
                            if (SCRow.State == "3")
                            {
                                if (SCRow.Model == "0")
                                { state = str_NoConnectState; }
                                else { state = str_CrashAlarm; }
                            }
                            else if (SCRow.State == "A")
                            { state = str_PauseState; }
                            else if (SCRow.State == "B")
                            {
                                if (SCRow.Model == "0")
                                { state = str_NoConnectState; }
                                else { state = str_CrashAlarm; }
                            }
                            else { state = "Код = " + SCRow.State; }
                        }
                    }
                    break;
                default:
                    state = str_UnknowState;
                    break;
            }
            return state;
        }

        /// <summary>
        /// Returns "" when no case applies, for example in noise state, so callers append an empty
        /// line.
        /// </summary>
        private String CreateAlarmDescription(PwrSrcDataSet.SystemContentRow SCRow)
        {
            String alarm_str = "";
            switch (SCRow.ProgramID)
            {
                case "00F1":
                case "00F2":
                case "00F3":
                case "00F5":
                case "00F6":
                case "00F7":
                    if (SCRow.State == "3")
                    {
                        alarm_str = str_TechnologyAlarm;
                    }
                    break;
                case "00F4":
                case "0241":
                case "0242":
                    if (SCRow.State == "3" || SCRow.State == "B")
                    { alarm_str = str_CrashAlarm; }
                    else if (SCRow.State == "A")
                    {alarm_str = str_TechnologyAlarm;}
                    break;
                case "0221":
                case "0320":
                    if (SCRow.State == "3" || SCRow.State == "B")
                    { alarm_str = str_CrashAlarm; }
                    else if (SCRow.State == "A")
                    { alarm_str = str_TechnologyAlarm; }
                    break;
                case "02C0":
                case "0310":
                    {
                        if (SCRow.State == "3")
                        {
                            if (SCRow.Model == "0")
                            { alarm_str = str_NoConnectionAlarmMess; }
                            else { alarm_str = str_CrashAlarm; }
                        }
                        else if (SCRow.State == "B")
                        {
                            if (SCRow.Model == "0")
                            { alarm_str += str_NoConnectionAlarmMess; }
                            else { alarm_str = str_CrashAlarm; }
                        }
                        else if (SCRow.State == "A")
                        { alarm_str = str_TechnologyAlarm; }
                    }
                    break;
            }
            return alarm_str;
        }

        /// <summary>
        /// Picks the Russian number form from the last digit: 1 gives "Занят 1 адрес", 3 gives
        /// "Занято 3 адреса", 12 gives "Занято 12 адресов" (5–19 stay plural), and 11 is excluded
        /// from the singular form.
        /// </summary>
        private void ShowRowsCount()
        {
            int i = pwrSrcDataSet.SystemContent.Rows.Count;
            
            String s = i.ToString();
            String a = " адрес";
            String c = " адреса";
            String d = " адресов";
            String e = d;
            String busy = "Занят ";
            String busyN = "Занято ";
            String f = busyN;
            if (s.EndsWith("1") && (i != 11))//"x1"
            { e = a; f = busy; }
            else if (s.EndsWith("2") | s.EndsWith("3") | s.EndsWith("4"))
            {if ((i>4) && (i<20)) { e = d; }
            else { e = c ; }}
            toolStripStatusLabel_AddressBusyCount.Text = f + s + e;
        }

        /// <summary>
        /// Clears bool_IsSweet and, when the box itself changed and is visible, selects its cell.
        /// For example 0x2A = 42 gives row 2 (quotient) and column 10 (remainder).
        /// </summary>
        private void SyncOldTargetAndDGs(Object sender)
        {
            bool_IsSweet = false;
            int int_Address = (int)this.numericUpDown_OldAddress.Value;
            if (sender == this.numericUpDown_OldAddress && this.numericUpDown_OldAddress.Visible)
            {
                int modulo16;
                int itmp = Math.DivRem(int_Address, 16, out modulo16);
                SetCurrentCell(this.dataGridView_CustAddresses, modulo16, itmp);
            }
        }

        /// <summary>
        /// Reads the unit's serial number with command "13" and puts it into the window title.
        /// </summary>
        internal void SynchronWithPS()
        {
            commPort_This.DiscardInBuffer();
            commPort_This.WriteLine("13");
            // At most 24 bytes are read in a single call.
            int resultLen =24;//"ok,/0;H.xxxxxxSN=012345,1\r
            byte[] readBuffer = new byte[resultLen];
            // 12 ms per expected byte, 288 ms in total, is waited before that single read.
            int productTime = 12 * resultLen;
            Thread.Sleep(productTime);
            Application.DoEvents();
            commPort_This.Read(readBuffer, 0, resultLen);
            // The reply is decoded with code page 1251.
            System.Text.Encoding enc = Encoding.GetEncoding(1251);
            String result = enc.GetString(readBuffer);
            // Example: "ok,012345\r..." has the carriage return at index 9, so 6 characters from
            // index 3 give "012345". Without a carriage return, everything after "ok," is taken.
            if (result.StartsWith("ok,"))
            {
                int idxSemicollon = result.IndexOf("\r");
                int numLen = 20;
                if (idxSemicollon > 0) { numLen = idxSemicollon - 3; }
                else { numLen = result.Length - 3; }
                String serialNumber = result.Substring(3, numLen);
                // A title that already holds "SN=" has its old number cut off and replaced.
                // Otherwise " SN=" plus the number is appended.
                if (this.Text.Contains("SN="))
                {
                    this.Text = this.Text.Remove(this.Text.IndexOf("SN=")) +
                        "SN=" + serialNumber;
                }
                else
                { this.Text = this.Text + " SN=" + serialNumber; }
            }
            else
            { Valtevik.Forms.ValtevikMsgBoxCall.ShowError("При запросе серийного номера получен ошибочный ответ:\n" + result,
                "Нештатное поведение"); }
        }
        #endregion
    }
}
