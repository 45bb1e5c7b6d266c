/*
 * Holds the bus configuration as one DataTable of mostly string-valued device rows, matched on
 * Address by convention rather than by a constraint. Callers set CurrAddress and then read or
 * write the Curr* fields; each access scans the whole table again for rows with that address, so a
 * read followed by a write costs two scans. Every scan rewrites ErrorMessage, which therefore
 * describes only the latest lookup. IsOnLine and its variants move CurrAddress as a side effect.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Kamerton
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Журнал конфигурации системы: по строке на каждое устройство,
    /// обнаруженное на шине. Члены Curr* говорят о строке с адресом CurrAddress.
    /// </summary>
    public class PwrSrcDataSet : DataSet
    {
        private readonly SystemContentDataTable table_SystemContent = new SystemContentDataTable();
        /// <summary>
        /// Rows are compared to this with ordinal string equality, so "0A" and "0a" count as
        /// different addresses.
        /// </summary>
        private String str_CurrAddress = "";
        private String str_ErrorMessage = "";
        //-------------------------
        /// <summary>
        /// Конструктор
        /// </summary>
        public PwrSrcDataSet()
        {
            // Tables.Add ties the table to this set; a DataTable already in one DataSet cannot be
            // added to another.
            DataSetName = "PwrSrcDataSet";
            Tables.Add(table_SystemContent);
        }
        //-------------------------
        /// <summary>
        /// Таблица устройств системы
        /// </summary>
        public SystemContentDataTable SystemContent
        {
            get { return table_SystemContent; }
        }
        //-------------------------
        /// <summary>
        /// Адрес, о котором говорят следующие обращения к Curr*
        /// </summary>
        public String CurrAddress
        {
            get { return str_CurrAddress; }
            // No lookup happens here; an address without a row is accepted and simply makes
            // CurrRow null.
            set { str_CurrAddress = value; }
        }
        //-------------------------
        /// <summary>
        /// Пусто, если адрес последнего поиска занят не более чем одной строкой журнала;
        /// иначе - сообщение о дублировании адреса.
        /// </summary>
        public String ErrorMessage
        {
            get { return str_ErrorMessage; }
        }
        //-------------------------
        /// <summary>
        /// Все строки журнала с адресом CurrAddress
        /// </summary>
        private List<SystemContentRow> FindCurrRows()
        {
            List<SystemContentRow> list = new List<SystemContentRow>();
            // This is a linear pass that needs a non-null Address in every row, because the
            // Address getter casts to String. AddNewRow always sets it.
            foreach (SystemContentRow scRow in table_SystemContent.Rows)
            {
                if (scRow.Address == str_CurrAddress) { list.Add(scRow); }
            }
            // Cleared first so a warning from an earlier address does not outlive a clean lookup:
            // 3 rows at "12" give a message with the count 3, and a later lookup of "13" with one
            // row empties it.
            str_ErrorMessage = "";
            if (list.Count > 1)
            {
                str_ErrorMessage = "Адрес " + str_CurrAddress + " занят " + list.Count + " строками журнала конфигурации.";
            }
            return list;
        }
        //-------------------------
        /// <summary>
        /// Строка журнала с адресом CurrAddress; null, если такой строки нет.
        /// </summary>
        public SystemContentRow CurrRow
        {
            get
            {
                List<SystemContentRow> list = FindCurrRows();
                // With duplicates, the first row in table order wins. All Curr* reads and writes
                // then go to that row, while ErrorMessage reports how many rows matched.
                return (list.Count > 0) ? list[0] : null;
            }
        }
        //-------------------------
        /// <summary>
        /// Количество строк журнала с адресом CurrAddress
        /// </summary>
        public int ThisAddressRowCount
        {
            // Runs a full scan as well, so it also refreshes ErrorMessage; an unknown address
            // gives 0.
            get { return FindCurrRows().Count; }
        }
        //-------------------------
        /// <summary>
        /// Значение поля текущей строки; при отсутствии строки - значение "нет устройства".
        /// </summary>
        private String GetCurrField(String str_Column, String str_NoDevice)
        {
            SystemContentRow scRow = CurrRow;
            // The default covers only the missing-row case; the cast needs a non-null value, and
            // AddNewRow fills every column these properties use.
            return (scRow == null) ? str_NoDevice : (String)scRow[str_Column];
        }
        //-------------------------
        /// <summary>
        /// Запись поля текущей строки; без строки ничего не меняется.
        /// </summary>
        private void SetCurrField(String str_Column, String str_Value)
        {
            SystemContentRow scRow = CurrRow;
            // A write to an address without a row is dropped without notice, so the row must be
            // added first.
            if (scRow != null) { scRow[str_Column] = str_Value; }
        }
        //-------------------------
        public String CurrState
        {
            // The defaults match what AddNewRow writes ("0", and "0000" for ProgramID), so a
            // missing device reads the same as one that was added but not yet polled.
            get { return GetCurrField("State", "0"); }
            set { SetCurrField("State", value); }
        }
        public String CurrAlarm
        {
            get { return GetCurrField("Alarm", "0"); }
            set { SetCurrField("Alarm", value); }
        }
        public String CurrVolume
        {
            get { return GetCurrField("Volume", "0"); }
            set { SetCurrField("Volume", value); }
        }
        public String CurrTimbre
        {
            get { return GetCurrField("Timbre", "0"); }
            set { SetCurrField("Timbre", value); }
        }
        public String CurrProfile
        {
            get { return GetCurrField("Profile", "0"); }
            set { SetCurrField("Profile", value); }
        }
        public String CurrModel
        {
            get { return GetCurrField("Model", "0"); }
            set { SetCurrField("Model", value); }
        }
        public String CurrProgramID
        {
            get { return GetCurrField("ProgramID", "0000"); }
            set { SetCurrField("ProgramID", value); }
        }
        //-------------------------
        /// <summary>
        /// Строки журнала списком: вызывающий может менять строки в своём цикле.
        /// </summary>
        public List<SystemContentRow> AllRows
        {
            get
            {
                // The list is sized to Rows.Count up front. It holds the same row objects, so
                // edits made through it land in the table, while adding or removing table rows
                // does not disturb iteration over the list.
                List<SystemContentRow> list = new List<SystemContentRow>(table_SystemContent.Rows.Count);
                foreach (SystemContentRow scRow in table_SystemContent.Rows) { list.Add(scRow); }
                return list;
            }
        }
        //-------------------------
        /// <summary>
        /// Новая строка для адреса; прочие поля - "ничего не известно" до опроса устройства.
        /// </summary>
        public void AddNewRow(String str_Address)
        {
            // NewRow builds a SystemContentRow through NewRowFromBuilder but leaves it detached;
            // the row joins the table only at Rows.Add, after every field is set. There is no
            // check for an existing row with this address, so calling twice creates the duplicate
            // that ErrorMessage reports. Description stays DBNull, so check IsDescriptionNull
            // before reading it.
            SystemContentRow scRow = (SystemContentRow)table_SystemContent.NewRow();
            scRow.Address = str_Address;
            scRow.ProgramID = "0000";
            scRow.Model = "0";
            scRow.State = "0";
            scRow.Alarm = "0";
            scRow.Volume = "0";
            scRow.Timbre = "0";
            scRow.Profile = "0";
            scRow.SubStateIndex = 0;
            table_SystemContent.Rows.Add(scRow);
        }
        //-------------------------
        /// <summary>
        /// Перенос текущей строки на новый адрес (вместе с CurrAddress).
        /// </summary>
        public void ChangeCurrAddress(String str_NewAddress)
        {
            // Only the first matching row moves; with duplicates the rest stay at the old address.
            // CurrAddress follows the moved row so later Curr* calls keep reaching it, and with no
            // row both values stay unchanged.
            SystemContentRow scRow = CurrRow;
            if (scRow == null) { return; }
            scRow.Address = str_NewAddress;
            str_CurrAddress = str_NewAddress;
        }
        //-------------------------
        /// <summary>
        /// В журнале есть строка адреса с состоянием, отличным от "" и "0".
        /// </summary>
        public bool IsOnLine(String str_Address)
        {
            // Overwrites the caller's CurrAddress. A missing row reads as "0" and gives false, and
            // a State of "2" gives true.
            CurrAddress = str_Address;
            String str_State = CurrState;
            return (str_State != "") && (str_State != "0");
        }
        public bool IsOnLineAndAlarm(String str_Address)
        {
            // Because of short-circuit evaluation, CurrAlarm is read only after IsOnLine has set
            // CurrAddress, so both reads refer to the same address; two table scans run.
            return IsOnLine(str_Address) && (CurrAlarm != "0");
        }
        public bool IsOnLineAndProgramID(String str_Address, String str_ProgramID)
        {
            // The ProgramID comparison is case-sensitive, so "00f1" does not match "00F1".
            return IsOnLine(str_Address) && (CurrProgramID == str_ProgramID);
        }
        //------------------------------------------------------------------------
        /// <summary>
        /// Таблица устройств: адрес, ID прошивки, вид, состояние, тревога,
        /// громкость, тембр, профиль, подсостояние и описание.
        /// </summary>
        public class SystemContentDataTable : DataTable
        {
            public SystemContentDataTable() : base("SystemContent")
            {
                // Eight string columns in this order, then SubStateIndex as int and Description as
                // string. The typed row accessors look these up by name, so renaming a column here
                // breaks them at run time.
                foreach (String str_Column in new String[] { "Address", "ProgramID", "Model", "State", "Alarm", "Volume", "Timbre", "Profile" })
                { Columns.Add(str_Column, typeof(String)); }
                Columns.Add("SubStateIndex", typeof(int));
                Columns.Add("Description", typeof(String));
            }

            /// <summary>
            /// GetRowType and NewRowFromBuilder together make the table create SystemContentRow
            /// instead of a plain DataRow, which the casts in AddNewRow and in the foreach loops
            /// depend on.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(SystemContentRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new SystemContentRow(builder);
            }
        }
        //------------------------------------------------------------------------
        /// <summary>
        /// Строка журнала: одно устройство.
        /// </summary>
        public class SystemContentRow : DataRow
        {
            /// <summary>
            /// Rows come only from the table's NewRow, because user code cannot construct a
            /// DataRowBuilder.
            /// </summary>
            internal SystemContentRow(DataRowBuilder builder) : base(builder) { }

            public String Address { get { return (String)this["Address"]; } set { this["Address"] = value; } }
            public String ProgramID { get { return (String)this["ProgramID"]; } set { this["ProgramID"] = value; } }
            public String Model { get { return (String)this["Model"]; } set { this["Model"] = value; } }
            public String State { get { return (String)this["State"]; } set { this["State"] = value; } }
            public String Alarm { get { return (String)this["Alarm"]; } set { this["Alarm"] = value; } }
            public String Volume { get { return (String)this["Volume"]; } set { this["Volume"] = value; } }
            public String Timbre { get { return (String)this["Timbre"]; } set { this["Timbre"] = value; } }
            public String Profile { get { return (String)this["Profile"]; } set { this["Profile"] = value; } }
            /// <summary>
            /// Unboxing a DBNull throws, so use IsSubStateIndexNull first on rows that AddNewRow
            /// did not create.
            /// </summary>
            public int SubStateIndex { get { return (int)this["SubStateIndex"]; } set { this["SubStateIndex"] = value; } }
            public String Description { get { return (String)this["Description"]; } set { this["Description"] = value; } }

            public bool IsSubStateIndexNull() { return IsNull("SubStateIndex"); }
            public bool IsDescriptionNull() { return IsNull("Description"); }
        }
        //------------------------------------------------------------------------
    }
    //------------------------------------------------------------------------
}
