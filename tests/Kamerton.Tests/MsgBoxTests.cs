/*
 * Tests the Valtevik.Forms message boxes on their own, without any bus. Ui.OnVisible inspects each
 * box as it opens. Ui.Answers decides which button a question gets, and Ui.Seen records each box
 * as "caption|text|buttons". The checks cover each kind's look, the buttons it offers, what a
 * confirmation returns, and the order of buttons given as flags.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Valtevik.Forms;
using Xunit;

namespace Kamerton.Tests
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Окна сообщений Valtevik.Forms.
    /// </summary>
    public class MsgBoxTests
    {
        /// <summary>
        /// Writes each colour as eight hex ARGB digits, joined by commas. This makes gradient pairs
        /// comparable as plain strings.
        /// </summary>
        private static string Colours(params Color[] colours)
        {
            return string.Join(",", colours.Select(c => c.ToArgb().ToString("X8")));
        }

        [Fact]
        public void J13_EachKindOfBoxHasItsIconColourAndButtons()
        {
            List<string> looks = new List<string>();
            bool[] confirms = new bool[3];
            // Nothing here builds a Bus, and Bus is what normally clears Ui.Seen, so it is cleared
            // here.
            Ui.Seen.Clear();
            Ui.Run(() =>
            {
                Ui.OnVisible = f =>
                {
                    ValtevikMsgBox box = f as ValtevikMsgBox;
                    // The brush is cast to LinearGradientBrush, so a box painted with any other
                    // brush fails the test here.
                    if (box != null) { looks.Add(box.Text + " " + (box.pictureBox_Type.Image != null) + " " + Colours(((LinearGradientBrush)box.brush_Main).LinearColors)); }
                    return false;
                };
                ValtevikMsgBoxCall.ShowMessage("Текст", "Сообщение");
                ValtevikMsgBoxCall.ShowWarning("Текст", "Предупреждение");
                ValtevikMsgBoxCall.ShowError("Текст", "Ошибка");
                Ui.Answers.Enqueue("Да");
                confirms[0] = ValtevikMsgBoxCall.ShowConfirm("Текст", "Вопрос");
                Ui.Answers.Enqueue("Нет");
                confirms[1] = ValtevikMsgBoxCall.ShowConfirm("Текст", "Вопрос");
                // "x" matches no button. The expected result is false, as it is for "Нет".
                Ui.Answers.Enqueue("x");
                confirms[2] = ValtevikMsgBoxCall.ShowConfirm("Текст", "Вопрос");
                Ui.OnVisible = null;
            });
            // Distinct folds the three identical confirmation looks into one, leaving one entry
            // per kind of box.
            Assert.Equal(new[]
            {
                "Сообщение True " + Colours(Color.LightGray, Color.LightGray),
                "Предупреждение True " + Colours(Color.MistyRose, Color.LightCoral),
                "Ошибка True " + Colours(Color.BlanchedAlmond, Color.DeepPink),
                "Вопрос True " + Colours(Color.AliceBlue, Color.LightSkyBlue),
            }, looks.Distinct());
            Assert.Equal(new[] { "OK", "OK", "OK", "Да,Нет", "Да,Нет", "Да,Нет" }, Ui.Seen.Select(s => s.Split('|')[2]));
            Assert.Equal(new[] { true, false, false }, confirms);
        }

        [Fact]
        public void FullShow_ButtonsStandInFlagOrderWhateverTheCallersOrder()
        {
            Ui.Seen.Clear();
            // The flags are given as Cancel, Retry, OK, and no answer is queued. The expected
            // result is still OK.
            DialogResult result = Ui.Get(() => ValtevikMsgBoxCall.FullShow("Текст", "Порядок",
                ValtevikMsgBoxButtons.Cancel | ValtevikMsgBoxButtons.Retry | ValtevikMsgBoxButtons.OK, ValtevikMsgBoxTypes.Warning, null, null));
            // The buttons appear in the order OK, Retry, Cancel, not in the order the flags were
            // written.
            Assert.Equal("Порядок|Текст|OK,Retry,Cancel", Assert.Single(Ui.Seen));
            Assert.Equal(DialogResult.OK, result);
        }
    }
    //------------------------------------------------------------------------
}
