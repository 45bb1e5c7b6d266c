using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Windows.Forms;
using Valtevik.Forms;
using Kamerton.Properties;
using System.Drawing;
using System.Threading;

namespace Kamerton
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Добавляю к классу Rs232 специализированный функционал для работы с
    /// COM-портом системы Камертон.
    /// </summary>
    public class CommPort : Rs232
    {
        //-------------------------
        /// <summary>
        /// Справочник описаний устройств
        /// </summary>
        public static Dictionary<string, string> Response_Description = new Dictionary<string, string>();
        /// <summary>
        /// Справочник индексов открытых портов. Ключу - индексу массива PortNames[],
        /// отвечает строка-ответ соответствующего устройства.
        /// </summary>
        public static Dictionary<int, string> PortIndex_Response = new Dictionary<int, string>();
        /// <summary>
        /// Особый справочник, для тех случаев , когда к компьютеру подсоединено несколько
        /// видов тестируемых изделий
        /// </summary>
        public static Dictionary<string, int> Description_PortIndex = new Dictionary<string, int>();
        //-------------------------
        /// <summary>
        /// Описание устройства, которое зарегистрировал comPort как подсоединённое
        /// к его порту компьютера.
        /// </summary>
        public static string str_DeviceDescription;
        /// <summary>
        /// Окно выбора тестируемого устройства.
        /// </summary>
        public ValtevikDevices valtevikDevices = new ValtevikDevices();
        public string str_Received = "";
        public bool bool_DiscardInBufferIsNeeded = true;
        public bool bool_ReplayIsNeeded;
        public bool bool_IsBusy;
        private string str_MessTitle = "";
        private string str_MessText = "";
        //-------------------------
        /// <summary>
        /// Конструктор
        /// </summary>
        public CommPort()
        {
            // All three events are subscribed here, which the Rs232 raise methods depend on.
            event_DataTransmitted += new delegate_DataTransmitted(CommPort_event_DataTransmitted);
            event_DataReceived += new delegate_DataReceived(CommPort_event_DataReceived);
            event_ReadingTimeOut += new delegate_ReadingTimeOut(CommPort_event_ReadingTimeOut);
            PinChanged += new SerialPinChangedEventHandler(CommPort_PinChanged);
        }
        //-------------------------
        /// <summary>
        /// Событие, возникающее после завершения передачи данных.
        /// bool_ReplayIsNeeded определяет, нужно или не нужно ждать данные в ответ
        /// на данные, переданные "туда". В случае нежелательного ожидания, 
        /// освобождается "шлюз"
        /// </summary>
        private void CommPort_event_DataTransmitted(Rs232 Source, string str_Message)
        {
            // When a reply is expected the read starts only after the write has finished, so the
            // reply cannot be consumed before the command is sent.
            if (bool_ReplayIsNeeded)
            {
                AsyncReadLine();
                return;
            }
            else
            {
                // With no reply expected the exchange ends here and the busy flag is cleared.
                bool_IsBusy = false;
                
            }
        }
        //-------------------------
        /// <summary>
        /// Событие, возникающее после завершения приёма ответных данных.
        /// Данные записываются в локальную переменную и после закрытия
        /// "шлюза" запрета вывода сообщений, весь программный сервис
        /// по-прежнему должен решать.
        /// </summary>
        private void CommPort_event_DataReceived(Rs232 Source, string str_ReadingLine)
        {
            str_Received = str_ReadingLine;
            if (bool_DiscardInBufferIsNeeded)
            {
                // Whatever comes after the first line is thrown away so that it cannot be read as
                // the reply to the next command.
                DiscardInBuffer();
            }
            bool_ReplayIsNeeded = false;
            bool_IsBusy = false;
        }
        //-------------------------
        /// <summary>
        /// Событие, возникающее после определённого времени ожидания ответа,
        /// по истечении которого просходит выход из цикла ожидания.
        /// </summary>
        private void CommPort_event_ReadingTimeOut(Rs232 Source, string str_Message)
        {
            if (bool_MessageIsNeeded)
            {
                ValtevikMsgBoxCall.ShowError("Истекло время ожидания ответа от COM-порта.",
                        "Аварийная ситуация!!!");
            }
            bool_IsBusy = false;
            bool_ReplayIsNeeded = false;
        }
        //-------------------------
        /// <summary>
        /// Событие возникает если что-то изменилось на COM-порту
        /// </summary>
        private void CommPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            str_MessTitle = "Существенное изменение состояния COM-порта";
            //--- Завершить при изменении режима питания 
            if (e.EventType.ToString() == "Break")
            {
                str_MessText = "Обнаружено изменение режима питания блока управления, соединённого с коммуникационным портом.\n\nПрограмма должна быть закрыта.";
                ValtevikMsgBoxCall.ShowError(str_MessText, str_MessTitle);
                this.Close();
                Environment.Exit(1);
                return;
            }
            //--- Завершить при обнаружении отсоединения блока от открытого порта
            if (this.IsOpen)
            {
                // While the port is open, a CTS change to high means the unit is connected again;
                // other lines changing while CTS is high say nothing. CTS low means it was
                // unplugged, and the process exits.
                if (this.CtsHolding)
                {
                    if (e.EventType != SerialPinChange.CtsChanged) { return; }
                    str_MessText = "Произошло восстановление соединения управляемого блока с COM-портом.\n";
                    ValtevikMsgBoxCall.ShowMessage(str_MessText, str_MessTitle);
                }
                else
                {
                    str_MessText = "Произошло отсоединение управляемого блока от коммуникационного порта.\nВо избежание неизбежных проблем программа должна быть закрыта.\n\nПосле автоматического закрытия программы\nможет появиться системное окно об ошибке доступа.\nЭто не опасно... Просто закройте его.\n\nВосстановите нормальное соединение с коммуникационным портом\nи запустите программу снова!!!";
                    ValtevikMsgBoxCall.ShowError(str_MessText, str_MessTitle);
                    this.Close();
                    Environment.Exit(1);
                }
            }
            else
            {
                str_MessText = "Порт " + PortName + " закрыт.";
                ValtevikMsgBoxCall.ShowError(str_MessText, str_MessTitle);
            }
        }
        //-------------------------
        /// <summary>
        /// Метод получения имени COM-порта, к которому присоединена
        /// проверяемое изделие.
        /// </summary>
        public void SelectionCommPort()
        {
            // Получить массив действующих COM-портов.
            string[] parPortName = SerialPort.GetPortNames();
            // Сохранить количество имён COM-портов
            int intPortsCounter = parPortName.Length;
            // Holds "reply=port" lines for each opened port.
            List<string> temp = new List<string>(intPortsCounter);
            //-- Подготавливаем справочник описаний устройств
            Response_Description.Add("!01SN01B1\r", "Соната-ИП3  (арт. 30301)");
            Response_Description.Add("!01SN0230\r", "Соната-ИП3  (арт. 30302)");
            Response_Description.Add("!01SN0233\r", "Соната-ИП3  (арт. 30302)");
            Response_Description.Add("!01SN01B2\r", "Соната-ИП3  (арт. 30303)");
            Response_Description.Add("!01SN01B8\r", "Соната-ИП3  (арт. 30304)");
            Response_Description.Add("!01SN01BB\r", "Соната-ИП3  (арт. 30304)");
            Response_Description.Add("!01SN0235\r", "Соната-ИП3  (арт. 30500)");
            Response_Description.Add("!01SN0239\r", "Соната-ИП3  (арт. 30501)");
            Response_Description.Add("!01SN023A\r", "Соната-ИП3  (арт. 30502)");
            //-------------------------------------------------------
            Response_Description.Add("!01SN0100\r", "Соната-ПРГ2 (арт. 40103,40301)");
            // Error boxes from reads and writes are suppressed during the scan, since silent ports
            // are expected.
            bool_MessageIsNeeded = false;
            //-----------------
            int int_I;
            string str_PortName;
            bool bool_Enumerate;
            //----
            for (int_I = 0; int_I < intPortsCounter; int_I++)
            {
                str_PortName = parPortName[int_I];
                // Each port is opened in turn; a port that fails to open, for example one held by
                // another program, is skipped.
                PortName = parPortName[int_I];
                PortOnOff();
                if (IsOpen)
                {
                    str_Received = "";
                    bool_MessageIsNeeded = false;
                    // Each opened port gets the identification command with a 500 ms reply limit,
                    // counted from the end of the write; the loop waits for the answer or that
                    // timeout, so no read is left pending on the port when it is closed.
                    TransmitTX("$01SN", 500);
                    Waiting(1000);
                    temp.Add(str_Received + "=" + str_PortName);
                    //--- Промежуточный справочник
                    PortIndex_Response.Add(int_I, str_Received);
                    //--- Признак распознанности устройства
                    bool_Enumerate = false;
                    //--- Распознаём устройство, которое ответило
                    foreach (string str_Device in Response_Description.Keys)
                    {
                        if (str_Device == str_Received)
                        {
                            bool_Enumerate = true;
                            break;
                        }
                    }
                    if (str_Received != "")
                    {
                        //--- Справочник распознанных устройств:
                        //--- Описание - индекс в массиве имён портов
                        if (bool_Enumerate)
                        {
                            // The key adds the port name in brackets, so two identical devices on
                            // different ports stay separate entries.
                            Description_PortIndex.Add(Response_Description[str_Received] + "[" + str_PortName + "]", int_I);
                        }
                    }
                    // The port is closed again after it is probed; the chosen port is only named
                    // at the end, not left open.
                    PortOnOff();
                    bool_MessageIsNeeded = false;
                }
            }
            bool bool_RegisteredDevice;
            foreach (KeyValuePair<int, string> kvp in PortIndex_Response)
            {
                
                if (kvp.Value != "")
                {
                    //--- Признак распознанности устройства
                    bool_RegisteredDevice = false;
                    //--- Распознаём устройство, которое ответило
                    foreach (string str_Device in Response_Description.Keys)
                    {
                        if (str_Device == kvp.Value)
                        {
                            bool_RegisteredDevice = true;
                            break;
                        }
                    }
                    //--- Сохраняем только описание зарегистрированного устройства
                    //--- в valtevikDevices.comboBox_ValtevikDevices
                    if (bool_RegisteredDevice)
                    {
                        // The combo text is built the same way as the Description_PortIndex key,
                        // so the selected item can be used to look up the port index.
                        valtevikDevices.comboBox_ValtevikDevices.Items.Add(Response_Description[kvp.Value] + "[" + parPortName[kvp.Key] + "]");
                    }
                }
            }
            int int_PortIndex = 0;
            // With no device found the description is left empty and index 0 is used; a single
            // device is chosen without asking.
            if (valtevikDevices.comboBox_ValtevikDevices.Items.Count == 0)
            {
                valtevikDevices.label_ManyDevice.Text = "Не обнаружено подходящего изделия фирмы \"Анна\"\nприсоединённого к коммуникационному порту этого компьютера!\nВозможно, что изделие подсоединено, но с ним уже работает другая \nпрограмма и поэтому коммуникационный порт открыть не удаётся...";                
                valtevikDevices.comboBox_ValtevikDevices.Visible = false;
                valtevikDevices.button_OK.Image = Resources.Null;
                valtevikDevices.ShowDialog();
                str_DeviceDescription = "";
                int_PortIndex = 0;
            }
            else
                if (valtevikDevices.comboBox_ValtevikDevices.Items.Count == 1)
                {
                    valtevikDevices.comboBox_ValtevikDevices.SelectedIndex = 0;
                    str_DeviceDescription = valtevikDevices.comboBox_ValtevikDevices.SelectedItem.ToString();
                    int_PortIndex = Description_PortIndex[str_DeviceDescription];
                }
                else
                {
                    valtevikDevices.comboBox_ValtevikDevices.SelectedIndex = 0;
                    valtevikDevices.ShowDialog();
                    str_DeviceDescription = valtevikDevices.comboBox_ValtevikDevices.SelectedItem.ToString();
                    int_PortIndex = Description_PortIndex[str_DeviceDescription];
                }
            try
            {
                // An empty port list makes index 0 out of range; the exception is ignored and
                // PortName stays as it was.
                PortName = parPortName[int_PortIndex];
            }
            catch{ }
        }
        //-------------------------
        /// <summary>
        /// TransmitTX (Transmitting and Receiving) это метод, проводящий обмен COM-порта
        /// с изделием: запись через COM-порт строки str_Command
        /// и последующее (при необходимости) чтение ответной строки от COM-порта.
        /// Целочисленный параметр int_MaxAnswerTime_ms (в мс) задаёт ограничение времени на приём данных.
        /// Если ответ не ожидается, то int_MaxAnswerTime_ms = -1.
        /// </summary>
        /// <returns>False, если передачи строки не произошло или строка нулевой длины.
        /// True, - если строка успешно передана.</returns>
        public bool TransmitTX(string str_Command, int int_MaxAnswerTime_ms)
        {
            if ((IsOpen == false) || (str_Command == ""))
            {
                return false;
            }

            // Waits up to 5 s for the previous exchange to finish before the input buffer is
            // cleared and a new one starts.
            Waiting(5000);
            DiscardInBuffer();
            bool_IsBusy = true;
            //--- Пытаемся записать строку команды
            try
            {
                // A negative limit means no reply is expected; the 40 ms read timeout still covers
                // a stray read.
                if (int_MaxAnswerTime_ms < 0)
                {
                    bool_ReplayIsNeeded = false;
                    ReadTimeout = 40;
                }
                else
                {
                    bool_ReplayIsNeeded = true;
                    ReadTimeout = int_MaxAnswerTime_ms;
                }
                //--- Если ответ не нужен, то поставить таймаут на самый минимум
                //--- На случай ошибочной отправки входящих строк
                AsyncWriteLine(str_Command);
            }
            //--- Обнаружения ошибки записи..
            catch (Exception x)
            {
                ValtevikMsgBoxCall.ShowWarning("Запись команды " + str_Command + " не произведена."
                    + "\nСообщение системы: " + x.Message, "ComPort Ошибка исполнения операций");
                bool_IsBusy = false;
                bool_ReplayIsNeeded = false;
                return false;
            }
            return true;//--- Возвращать этот код должен только тогда, когда всё прошло нормально
        }
        //-------------------------
        /// <summary>
        /// Организация задержки, причём время ожидания не превышает отводимого на счёт MaxDelay_ms.
        /// </summary>
        public void Waiting(Int32 MaxDelay_ms)
        {
            DateTime dt = DateTime.Now;
            // Polls every 5 ms and pumps UI messages so the window stays responsive; on timeout
            // the busy flag is forced off, so the wait ends within about MaxDelay_ms.
            while (bool_IsBusy)
            {
                Thread.Sleep(5);
                Application.DoEvents();
                if ((DateTime.Now - dt).TotalMilliseconds > MaxDelay_ms)
                {
                    bool_IsBusy = false;
                }
            }
        }
        //-------------------------
        /// <summary>
        /// Операция закрытия-открытия коммуникационного порта
        /// </summary>
        public void PortOnOff()
        {
            //--- Закрытие порта
            if (IsOpen)
            {
                // The method toggles the port: an open port is closed and a closed one is opened.
                Close();
            }
            //--- Открытие порта
            else
            {
                //--- Текст сообщения на случай недоступности порта
                str_MessText = "Порт с выбранным номером и параметрами" + 
                    "\nна данной машине:\n- или не поддерживает заданные Вами параметры,\n- или уже используется (открыт другим приложением)." +
                    "\n\nВнутреннее сообщение:\n";
                str_MessTitle = "Выбранный порт недоступен";
                try
                {
                    BaudRate = 2400;
                    DataBits = 8;
                    Parity = Parity.None;
                    ReadTimeout = 300;
                    WriteTimeout = 300;
                    // Line framing is "\r" in both directions, which matches the reply keys and
                    // the command stripping in _T.
                    NewLine = "\r";
                    try
                    {
                        // Setting the handshake can raise InvalidOperationException, which is
                        // ignored so that the port still opens.
                        Handshake = Handshake.RequestToSend;
                    }
                    catch (InvalidOperationException)
                    {
                        //--- Ничего не делать, если обработано да/нет
                    }
                    Open();
                    DiscardInBuffer();
                    DiscardOutBuffer();
                }
                catch (Exception x)
                {
                    // The failure text is collected but not shown here; the port is left closed,
                    // and callers check IsOpen.
                    str_MessText = str_MessText + x.Message;
                    Close();
                }
            }
        }
        //-------------------------
    }
    //------------------------------------------------------------------------
}
