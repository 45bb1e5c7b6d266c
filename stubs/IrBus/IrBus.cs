// ЗАГЛУШКА (stand-in), не оборудование: простая модель концентратора ИК-шины
// и ИК-устройств за ним, чтобы программа Kamerton работала без изделия.
// Читает команды (до CR) со стандартного входа, пишет ответы (с CR) на стандартный
// выход; socat соединяет её с псевдотерминалом /dev/ttyUSB<n> (см. stubs/start.sh).
// Каждый ответ вычисляется из состояния модели и команды.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace IrBus
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Одно ИК-устройство за концентратором. Регистры - 16-ричные цифры.
    /// </summary>
    public class Device
    {
        public int Address;
        public int ProgramID;
        public int Model;
        public int State;
        public int Alarm;
        public int Volume;
        public int Timbre;
        public int Profile;
    }
    //------------------------------------------------------------------------
    /// <summary>
    /// Концентратор: опознание, доступ, серийный номер и шина устройств.
    /// </summary>
    public class Hub
    {
        public string str_Identification = "";
        public string str_Serial = "";
        public string str_Password = "";
        public bool bool_Unlocked;
        /// <summary>Сколько первых команд "23" изделие отвечает "ok", но не блокирует управление.</summary>
        public int int_LockRefusals;
        public List<Device> list_Devices = new List<Device>();
        private readonly Random random = new Random();
        //-------------------------
        /// <summary>
        /// Файл концентратора: строки "ключ значение..."; '#' начинает комментарий.
        /// </summary>
        public static Hub Load(string str_Path)
        {
            Hub hub = new Hub();
            foreach (string str_Line in File.ReadAllLines(str_Path))
            {
                string[] parts = str_Line.Split('#')[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2) { continue; }
                switch (parts[0])
                {
                    case "id": hub.str_Identification = parts[1]; break;
                    case "serial": hub.str_Serial = parts[1]; break;
                    case "password": hub.str_Password = parts[1]; break;
                    case "lockrefusals": hub.int_LockRefusals = int.Parse(parts[1]); break;
                    case "device":
                        hub.list_Devices.Add(new Device
                        {
                            Address = Hex(parts[1]), ProgramID = Hex(parts[2]), Model = Hex(parts[3]),
                            State = Hex(parts[4]), Alarm = Hex(parts[5]), Volume = Hex(parts[6]),
                            Timbre = Hex(parts[7]), Profile = Hex(parts[8])
                        });
                        break;
                }
            }
            return hub;
        }
        //-------------------------
        private static int Hex(string str)
        {
            return Convert.ToInt32(str, 16);
        }
        //-------------------------
        /// <summary>
        /// Ответ (без CR) на одну команду (без CR).
        /// </summary>
        public string Answer(string str_Command)
        {
            if (str_Command == "$01SN") { return str_Identification; }
            if (str_Command == "22") { return bool_Unlocked ? "ok,1" : "ok,0"; }
            if (str_Command == "8") { return bool_Unlocked ? "ok,4" : "ok,0"; }
            if (str_Command == "13") { return "ok," + str_Serial; }
            if (str_Command == "23")
            {
                if (int_LockRefusals > 0) { int_LockRefusals--; }
                else { bool_Unlocked = false; }
                return "ok";
            }
            if (str_Command.StartsWith("23,"))
            {
                if (str_Command.Substring(3) != str_Password) { return "err"; }
                bool_Unlocked = true;
                return "ok";
            }
            if (str_Command.Length == 5 && str_Command[0] == '!')
            {
                try
                {
                    return DeviceCommand(Hex(str_Command.Substring(1, 2)), Hex(str_Command.Substring(3, 1)), Hex(str_Command.Substring(4, 1)));
                }
                catch (FormatException) { }
            }
            return "err";
        }
        //-------------------------
        /// <summary>
        /// Команда "!AAVO": адрес AA, значение V, код операции O.
        /// </summary>
        private string DeviceCommand(int int_Address, int int_Value, int int_Op)
        {
            if (int_Op == 0) { return "*" + ReadRegister(int_Address, int_Value).ToString("X1"); }
            if (int_Op == 1) { return "*" + GroupRead(int_Address, int_Value).ToString("X4"); }
            // Адрес 00 достаётся всем устройствам; "0E" даёт адрес AA всем устройствам
            bool bool_All = int_Address == 0 || (int_Op == 0xE && int_Value == 0x0);
            List<Device> list_Target = list_Devices.FindAll(d => bool_All || d.Address == int_Address);
            foreach (Device d in list_Target)
            {
                switch (int_Op)
                {
                    case 0x2: d.Timbre = int_Value; break;
                    case 0x3: d.Volume = int_Value; break;
                    case 0xA: d.Profile = int_Value; break;
                    case 0x4:
                    case 0xB: d.Model = int_Value; break;
                    case 0xC: d.Address = (d.Address & 0xF0) | int_Value; break;
                    case 0xD: d.Address = (int_Value << 4) | (d.Address & 0x0F); break;
                    case 0xE:
                        if (int_Value == 0x0) { d.Address = int_Address; }
                        else if (int_Value == 0x1) { d.Address = Random9x(d); }
                        else if (int_Value == 0xF) { d.State = PauseState(d); }
                        break;
                    case 0xF:
                        if (int_Value == 0x3) { d.State = 0x2; }
                        else if (int_Value == 0x1 || int_Value == 0x2 || (int_Value >= 0x6 && int_Value <= 0x8)) { d.State = PauseState(d); }
                        break;
                }
            }
            return "*";
        }
        //-------------------------
        /// <summary>
        /// Пауза: 3 у генераторов 00F1 и 00F2, A у прочих.
        /// </summary>
        private static int PauseState(Device d)
        {
            return (d.ProgramID == 0x00F1 || d.ProgramID == 0x00F2) ? 0x3 : 0xA;
        }
        //-------------------------
        /// <summary>
        /// Случайный адрес 90..99, по возможности не занятый другим устройством.
        /// </summary>
        private int Random9x(Device device)
        {
            List<int> list_Free = new List<int>();
            for (int a = 0x90; a <= 0x99; a++)
            {
                if (!list_Devices.Exists(d => d != device && d.Address == a)) { list_Free.Add(a); }
            }
            if (list_Free.Count == 0) { return 0x90 + random.Next(10); }
            return list_Free[random.Next(list_Free.Count)];
        }
        //-------------------------
        /// <summary>
        /// Чтение регистра; устройства одного адреса отвечают вместе (монтажное ИЛИ).
        /// </summary>
        private int ReadRegister(int int_Address, int int_Register)
        {
            int int_Res = 0;
            foreach (Device d in list_Devices)
            {
                if (d.Address != int_Address) { continue; }
                switch (int_Register)
                {
                    case 0x0: int_Res |= d.State; break;
                    case 0x1: int_Res |= d.Alarm; break;
                    case 0x2: int_Res |= d.Timbre; break;
                    case 0x3: int_Res |= d.Volume; break;
                    case 0x4: int_Res |= d.Model; break;
                    case 0xA: int_Res |= d.Profile; break;
                }
            }
            return int_Res;
        }
        //-------------------------
        /// <summary>
        /// Групповые чтения (маски по 16 бит): V=0 ряды с тревогой, V=1 столбцы ряда
        /// с тревогой, V=2 занятые ряды, V=3 занятые столбцы ряда, V=4 ID прошивки.
        /// </summary>
        private int GroupRead(int int_Address, int int_Value)
        {
            int int_Res = 0;
            int int_Row = int_Address >> 4;
            foreach (Device d in list_Devices)
            {
                if (d.Address == 0) { continue; }
                bool bool_InRow = (d.Address >> 4) == int_Row;
                switch (int_Value)
                {
                    case 0x0: if (d.Alarm != 0) { int_Res |= 1 << (d.Address >> 4); } break;
                    case 0x1: if (d.Alarm != 0 && bool_InRow) { int_Res |= 1 << (d.Address & 0x0F); } break;
                    case 0x2: int_Res |= 1 << (d.Address >> 4); break;
                    case 0x3: if (bool_InRow) { int_Res |= 1 << (d.Address & 0x0F); } break;
                    case 0x4: if (d.Address == int_Address) { int_Res |= d.ProgramID; } break;
                }
            }
            return int_Res;
        }
    }
    //------------------------------------------------------------------------
    public static class Program
    {
        /// <summary>
        /// IrBus.exe файл-концентратора: команда за командой до конца входа.
        /// </summary>
        public static void Main(string[] args)
        {
            Hub hub = Hub.Load(args[0]);
            Stream stream_In = Console.OpenStandardInput();
            Stream stream_Out = Console.OpenStandardOutput();
            StringBuilder sb_Command = new StringBuilder();
            int int_Byte;
            while ((int_Byte = stream_In.ReadByte()) >= 0)
            {
                if (int_Byte == '\n') { continue; }
                if (int_Byte != '\r')
                {
                    sb_Command.Append((char)int_Byte);
                    continue;
                }
                byte[] reply = Encoding.ASCII.GetBytes(hub.Answer(sb_Command.ToString()) + "\r");
                sb_Command.Clear();
                stream_Out.Write(reply, 0, reply.Length);
                stream_Out.Flush();
            }
        }
    }
    //------------------------------------------------------------------------
}
