/*
 * Runs all test UI work on one background STA thread that owns a WinForms timer and drains a
 * blocking queue of actions. Run posts an action, blocks the test thread until it finishes, and
 * rethrows its exception there. A 40 ms timer on that same thread answers modal windows: it
 * records each one in Seen and chooses the reply from Answers. Seen, Answers and OnVisible are
 * static, so test parallelisation is turned off for the assembly. Call and Field reach private
 * members of forms through reflection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Valtevik.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Kamerton.Tests
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Поток окон тестов: все формы создаются и все действия идут на одном STA-потоке.
    /// Таймер этого потока отвечает на модальные окна: записывает их и нажимает
    /// заказанную кнопку (по умолчанию "Нет", иначе первую).
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// Filled by Run from test threads and drained only by Loop on the UI thread.
        /// </summary>
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        /// <summary>Модальные окна в порядке появления: "заголовок|текст|кнопки".</summary>
        internal static readonly List<string> Seen = new List<string>();
        /// <summary>Заказанные ответы: текст кнопки, "x" - закрыть окно, или часть строки списка в окне выбора изделия.</summary>
        internal static readonly Queue<string> Answers = new Queue<string>();
        /// <summary>Что сделать с немодальным окном, когда оно видно (например, нажать "стоп").</summary>
        internal static Func<Form, bool> OnVisible;

        static Ui()
        {
            // Background, so the thread does not keep the process alive; WinForms needs a
            // single-threaded apartment.
            Thread thread = new Thread(Loop) { IsBackground = true, Name = "Ui" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        private static void Loop()
        {
            // Как в Program.Main
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(true);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 40 };
            timer.Tick += (s, e) => Answer();
            timer.Start();
            // The loop blocks on the queue without pumping messages, so the timer only ticks while
            // an action is inside a modal loop or pumping through Pump or DoEvents.
            foreach (Action action in queue.GetConsumingEnumerable()) { action(); }
        }

        private static void Answer()
        {
            // Copied to a list because clicking or closing a form changes OpenForms during the
            // loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Visible) { continue; }
                // Tried on every visible form, modal or not, and cleared after its first true
                // result so it acts only once.
                if (OnVisible != null && OnVisible(form)) { OnVisible = null; }
                if (!form.Modal) { continue; }
                // Each modal form takes one queued answer, or "Нет" when the queue is empty; if no
                // button has that text, the first button is pressed.
                string str_Answer = Answers.Count > 0 ? Answers.Dequeue() : "Нет";
                ValtevikMsgBox box = form as ValtevikMsgBox;
                ValtevikDevices devices = form as ValtevikDevices;
                if (box != null)
                {
                    List<Button> buttons = box.panel_Centered.Controls.OfType<Button>().ToList();
                    Seen.Add(box.Text + "|" + box.MsgText + "|" + string.Join(",", buttons.Select(b => b.Text)));
                    // "x" - закрыть окно, не нажимая кнопок
                    if (str_Answer == "x") { box.Close(); }
                    else { (buttons.FirstOrDefault(b => b.Text == str_Answer) ?? buttons[0]).PerformClick(); }
                }
                else if (devices != null)
                {
                    ComboBox combo = devices.comboBox_ValtevikDevices;
                    // Items are joined by ';'. The last item containing the answer is selected; if
                    // none contains it, the current selection is kept and OK is still pressed.
                    Seen.Add("ValtevikDevices|" + devices.label_ManyDevice.Text + "|" + string.Join(";", combo.Items.Cast<object>()));
                    for (int i = 0; i < combo.Items.Count; i++)
                    { if (combo.Items[i].ToString().Contains(str_Answer)) { combo.SelectedIndex = i; } }
                    devices.button_OK.PerformClick();
                }
                else
                {
                    // Any other modal form is recorded by type name and title and then closed.
                    Seen.Add(form.GetType().Name + "|" + form.Text);
                    form.Close();
                }
            }
        }

        /// <summary>Выполнить действие на потоке окон и дождаться его конца.</summary>
        internal static void Run(Action action)
        {
            // The exception is caught on the UI thread and rethrown on the caller through
            // ExceptionDispatchInfo, which keeps its original stack trace.
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try { action(); }
                    catch (Exception x) { error = x; }
                    finally { done.Set(); }
                });
                // The limit stops a test from hanging forever when the UI thread is blocked.
                if (!done.Wait(TimeSpan.FromMinutes(4))) { throw new TimeoutException("Поток окон не ответил"); }
            }
            if (error != null) { ExceptionDispatchInfo.Capture(error).Throw(); }
        }

        internal static T Get<T>(Func<T> func)
        {
            T result = default(T);
            // The result is written on the UI thread and is safe to read here because Run has
            // waited for the action to finish.
            Run(() => result = func());
            return result;
        }

        /// <summary>Обработать сообщения окон в течение ms миллисекунд.</summary>
        internal static void Pump(int ms)
        {
            // Being a do-while, it pumps at least once even for 0 ms and sleeps 10 ms between
            // passes.
            Stopwatch sw = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (sw.ElapsedMilliseconds < ms);
        }

        /// <summary>
        /// Действие с нажатыми клавишами ("shift", "ctrl") на дисплее X: Mono узнаёт
        /// Control.ModifierKeys из событий клавиатуры своего окна.
        /// </summary>
        internal static void Hold(Form form, string str_Keys, Keys keys, Action action)
        {
            // Focuses the form's X window so that the key events go to it.
            Xdo("windowfocus --sync " + form.Handle.ToInt64());
            Xdo("keydown " + str_Keys);
            try
            {
                Stopwatch sw = Stopwatch.StartNew();
                // Waits up to 3 s for the modifiers to register before asserting.
                while ((Control.ModifierKeys & keys) != keys && sw.ElapsedMilliseconds < 3000) { Pump(20); }
                Assert.Equal(keys, Control.ModifierKeys & keys);
                action();
            }
            finally
            {
                // Released in finally so the keys are not left held after a failing action, then
                // waits up to 3 s for all modifiers to clear.
                Xdo("keyup " + str_Keys);
                Stopwatch sw = Stopwatch.StartNew();
                while (Control.ModifierKeys != Keys.None && sw.ElapsedMilliseconds < 3000) { Pump(20); }
            }
        }

        private static void Xdo(string str_Args)
        {
            // Runs xdotool directly and waits for it to exit so each key step is complete before
            // the next one.
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", str_Args) { UseShellExecute = false }))
            { p.WaitForExit(); }
        }

        /// <summary>Вызвать закрытый метод формы или элемента (обработчик события, OnXxx).</summary>
        internal static object Call(object target, string str_Method, params object[] args)
        {
            // Walks from the runtime type up through its base types with DeclaredOnly, so private
            // methods of base classes are found too. The first method matching by name and
            // argument count wins.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == str_Method && m.GetParameters().Length == args.Length);
                if (method != null)
                {
                    try { return method.Invoke(target, args); }
                    catch (TargetInvocationException x) { ExceptionDispatchInfo.Capture(x.InnerException).Throw(); }
                }
            }
            // Reached only when no type in the chain has a matching method.
            throw new MissingMethodException(target.GetType().Name, str_Method);
        }

        /// <summary>Значение закрытого поля (элементы управления формы).</summary>
        internal static T Field<T>(object target, string str_Field)
        {
            // Searches only the runtime type, so private fields declared on base classes are not
            // found, and an unknown name makes GetValue throw NullReferenceException.
            return (T)target.GetType().GetField(str_Field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }
    }
    //------------------------------------------------------------------------
}
