/*
 * Extends SerialPort so that each line write and each line read runs on its own new thread, with
 * the outcome reported through three events rather than return values. A write goes
 * AsyncWriteLine, then _T, WriteLine and event_DataTransmitted. A read goes AsyncReadLine, then
 * _R, where ReadLine blocks for up to ReadTimeout before either event_DataReceived or
 * event_ReadingTimeOut is raised. CommPort chains the two by starting the read from its
 * transmitted handler. All events fire on the worker thread, not the UI thread. Other failures
 * raise no event; they only show an error box when bool_MessageIsNeeded is true.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;
using Valtevik.Forms;

namespace Kamerton
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Класс реализует работу с портом RS232 (наследуется от SerialPort).
    /// </summary>
    public class Rs232 : SerialPort
    {
        //---------------------------------------------------------
        /// <summary>
        /// Описание делегата для события DataReceived
        /// </summary>
        public delegate void delegate_DataReceived(Rs232 Source, string str_ReadingLine);
        /// <summary>
        /// Описание делегата для события _DataTransmitted 
        /// </summary>
        public delegate void delegate_DataTransmitted(Rs232 Source, string str_Message);
        /// <summary>
        /// Описание делегата для события ReadingTimeOut
        /// </summary>
        public delegate void delegate_ReadingTimeOut(Rs232 Source, string str_Message);
        //---------------------------------------------------------
        /// <summary>
        /// Событие возникает, когда COM-порт принял строку данных.
        /// </summary>
        public event delegate_DataReceived event_DataReceived;
        /// <summary>
        /// Событие события возникает после того, как COM-порт закончит передачу строки данных.
        /// </summary>
        public event delegate_DataTransmitted event_DataTransmitted;
        /// <summary>
        /// Событие возникает, когда истекло время ожидания начала приёма строки от COM-порта.
        /// </summary>
        public event delegate_ReadingTimeOut event_ReadingTimeOut;
        //---------------------------------------------------------
        internal bool bool_MessageIsNeeded = true;

        /// <summary>
        /// Shared caption for every error box this class shows.
        /// </summary>
        private readonly string str_ErrTitle = "Аварийная ситуация!!!";

        /// <summary>
        /// The last line given to AsyncWriteLine; each writing thread is handed its own line.
        /// </summary>
        public string str_WritingLine;
        
        /// <summary>
        /// Each AsyncWriteLine call replaces this with a new thread, so it refers only to the
        /// latest writer. Earlier writers are not stopped.
        /// </summary>
        public Thread thread_Tx;
        /// <summary>
        /// Latest reader thread, replaced on each AsyncReadLine call in the same way.
        /// </summary>
        public Thread thread_Rx;
        //---------------------------------------------------------
        /// <summary>
        /// Асинхронное чтение данных из COM-порта.
        /// </summary>
        public void AsyncReadLine()
        {
            thread_Rx = new Thread(new ThreadStart(_R));
            // The name carries the minutes, seconds and milliseconds of the start, e.g.
            // ThreadReading_07_42_315, so threads can be told apart.
            thread_Rx.Name = "ThreadReading" + DateTime.Now.ToString("_mm_ss_fff");
            try
            {
                thread_Rx.Start();
            }
            catch (ThreadStateException x)
            {
                // If the thread does not start, no event is raised, so code waiting for the read
                // gets no signal from here.
                if (bool_MessageIsNeeded)
                {
                    ValtevikMsgBoxCall.ShowError("Поток для чтения с именем " + thread_Rx.Name + " не запускается!" + "\nСостояние IsAlive="
                        + thread_Rx.IsAlive.ToString() + "\nСостояние ThreadState=" + thread_Rx.ThreadState.ToString() + "\nСистемное сообщение:\n" + x.Message,
                        str_ErrTitle);
                }
            }
        }
        //---------------------------------------------------------
        /// <summary>
        /// Описание для метода, выполняемого в потоке thread_Rx.
        /// </summary>
        private void _R()
        {
            // Declared outside the try so the error texts can include it. ReadLine either returns
            // or throws, so on any failure it is still empty.
            string str = "";
            string str_ErrorMesage = "";
            try
            {
                // Blocks this thread until a NewLine-terminated line arrives or ReadTimeout ms
                // pass. The terminator is removed from the result.
                str = ReadLine();
                // The terminator is restored as \r, the NewLine set by CommPort.PortOnOff, so the
                // reply compares equal with the \r-ending keys of CommPort.Response_Description.
                str += "\r";
                // Raised only for a complete line. CommPort's handler stores it and clears
                // bool_IsBusy, which ends the Waiting loop.
                OnDataReceived(str);
            }
            catch (System.ServiceProcess.TimeoutException x)
            {
                str_ErrorMesage = "Истекло сервисное время ожидания строки данных от COM-порта.\nСистемное сообщение:\n" + x.Message;
                if (bool_MessageIsNeeded)
                {
                    ValtevikMsgBoxCall.ShowError(str_ErrorMesage, str_ErrTitle);
                }
            }
            catch (InvalidOperationException x)
            {
                // SerialPort throws this when the port is not open. It is reported like the other
                // failures, with no event.
                str_ErrorMesage = "Недопустимая операция с COM-портом.\nПри чтении получена строка=" + str + "\nСистемное сообщение:\n"
                    + x.Message;
                if (bool_MessageIsNeeded)
                {
                    ValtevikMsgBoxCall.ShowError(str_ErrorMesage, str_ErrTitle);
                }
            }
            catch (TimeoutException x)
            {
                // SerialPort.ReadLine throws System.TimeoutException when ReadTimeout elapses.
                // This is the only failure that raises an event.
                str_ErrorMesage = "Истекло время ожидания строки данных от COM-порта. Системное сообщение:\n" + x.Message;
                if (bool_MessageIsNeeded)
                {
                    ValtevikMsgBoxCall.ShowError(str_ErrorMesage, str_ErrTitle);
                }
                // Raised even when messages are off, so CommPort still learns the read is over and
                // clears its busy flags. Because ShowError blocks until the box is closed, this
                // runs only after the user has dismissed it.
                OnReadingTimeOut(str_ErrorMesage);
            }
            catch (System.IO.IOException x)
            {
                // Driver I/O errors end the read without any event.
                str_ErrorMesage = "Ошибка ввода/вывода с COM-портом.\nВозникла в _R(). При чтении получена строка=" + str + "\nСистемное сообщение:\n"
                    + x.Message;
                if (bool_MessageIsNeeded)
                {
                    ValtevikMsgBoxCall.ShowError(str_ErrorMesage, str_ErrTitle);
                }
            }
        }
        //---------------------------------------------------------
        /// <summary>
        /// Асинхронная запись данных str_Line в COM-порт.
        /// </summary>
        /// <param name="str_Line">передаваемая строка</param>
        public void AsyncWriteLine(string str_Line)
        {
            // Kept for other code to read. The thread works from the argument passed to Start, so
            // a later call cannot change the line an earlier thread sends.
            str_WritingLine = str_Line;
            thread_Tx = new Thread(new ParameterizedThreadStart(_T));
            thread_Tx.Name = "ThreadWriting" + DateTime.Now.ToString("_mm_ss_fff");
            try
            {
                thread_Tx.Start(str_Line);
            }
            catch (ThreadStateException x)
            {
                // If the writer thread does not start, no transmitted event follows, and so
                // CommPort never starts the reply read.
                if (bool_MessageIsNeeded)
                {
                    ValtevikMsgBoxCall.ShowError("Поток для записи с именем " + thread_Tx.Name + " не запускается!" + "\nСостояние IsAlive="
                        + thread_Tx.IsAlive.ToString() + "\nСостояние ThreadState=" + thread_Tx.ThreadState.ToString() + "\nСистемное сообщение:\n" + x.Message,
                        str_ErrTitle);
                }
            }
        }
        //---------------------------------------------------------
        /// <summary>
        /// Описание для метода, выполняемого в потоке thread_Tx.
        /// </summary>
        private void _T(object obj_Line)
        {
            string str = "";
            // The argument is always the string given to AsyncWriteLine.
            string str_Line = (string)obj_Line;
            try
            {
                // Any \r in the command is removed because WriteLine appends NewLine itself. For
                // example, "$01SN\r" goes out as "$01SN" plus one terminator, not two.
                str_Line = str_Line.Replace("\r", "");
                // Blocks for up to WriteTimeout ms, which CommPort.PortOnOff sets to 300.
                WriteLine(str_Line);
                // Fires only after WriteLine has returned, and passes the line as actually sent,
                // without \r.
                OnDataTransmitted(str_Line);
            }
            catch (TimeoutException x)
            {
                // A write timeout ends the exchange without any event. CommPort then depends on
                // the time limit in its Waiting method to clear bool_IsBusy.
                str = "Ошибка ввода/вывода с COM-портом.\nПри записи строки="
                    + str_Line
                    + "\nв модуле _T() возникла ошибка превышения времени =\n" + WriteTimeout.ToString()
                    + " мс, отведённого на запись строки!\n\nСистемное сообщение:\n" + x.Message;
                if (bool_MessageIsNeeded)
                {
                    ValtevikMsgBoxCall.ShowError(str, str_ErrTitle);
                }
            }
            catch (InvalidOperationException x)
            {
                // Thrown when the port is not open; handled like the timeout, with no event.
                str = "Недопустимая операция с COM-портом.\nВозникла в _T() при записи строки="
                    + str_Line
                    + "\n\nСистемное сообщение:\n" + x.Message;
                if (bool_MessageIsNeeded)
                {
                    ValtevikMsgBoxCall.ShowError(str, str_ErrTitle);
                }
            }            
        }
        //---------------------------------------------------------
        /// <summary>
        /// Событие, вызываемое после завершения передачи данных.
        /// </summary>
        /// <param name="str_WritingLineIn">добавленное в событие сообщение</param>
        private void OnDataTransmitted(string str_WritingLineIn)
        {
            // Runs every subscriber on the writer thread. CommPort's handler either starts the
            // reply read here or releases its busy flag.
            event_DataTransmitted(this, str_WritingLineIn);
        }
        //---------------------------------------------------------
        /// <summary>
        /// Событие, вызываемое после завершения приёма данных.
        /// </summary>
        /// <param name="str_DataReceivedEventArgs">добавленное в событие сообщение</param>
        protected void OnDataReceived(string str_DataReceivedEventArgs)
        {
            // Protected so derived classes can raise it as well; handlers run on the reader
            // thread.
            event_DataReceived(this, str_DataReceivedEventArgs);
        }
        //---------------------------------------------------------
        /// <summary>
        /// Событие, вызываемое при истечении времени ReadTimeout .
        /// </summary>
        /// <param name="str_ReadingTimeOutEventArgs">добавленное в событие сообщение</param>
        protected void OnReadingTimeOut(string str_ReadingTimeOutEventArgs)
        {
            // Subscribers run on the reader thread. In CommPort they reset bool_IsBusy and
            // bool_ReplayIsNeeded.
            event_ReadingTimeOut(this, str_ReadingTimeOutEventArgs);
        }
        //---------------------------------------------------------
    }
    //------------------------------------------------------------------------
}
