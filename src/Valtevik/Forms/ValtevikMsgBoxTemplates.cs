/*
 * Builds and shows custom message dialogs. ValtevikMsgBoxTemplate bundles a button set, an icon
 * type, an optional image and a background brush. ValtevikMsgBoxTemplates lazily creates one
 * shared template each for messages, questions, warnings and errors. ValtevikMsgBoxCall turns a
 * template into a ValtevikMsgBox through ShowTemplated and FullShow, which adds one button per
 * requested flag, picks the icon and brush, and shows the dialog modally. The short helpers
 * ShowMessage, ShowConfirm, ShowWarning and ShowError each block the calling thread until the user
 * closes the box.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Valtevik.Forms
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Класс описывает параметры оформления для диалогового окошка
    /// </summary>
    public class ValtevikMsgBoxTemplate
    {
        /// <summary>
        /// Tested flag by flag in FullShow; each set flag adds one button.
        /// </summary>
        public ValtevikMsgBoxButtons Buttons;
        /// <summary>
        /// Selects the icon from the dialog's image list by its numeric value, unless the value is
        /// Sample.
        /// </summary>
        public ValtevikMsgBoxTypes Type;
        /// <summary>
        /// Used as the icon only when Type is Sample. The four built-in templates never set it, so
        /// there it stays null.
        /// </summary>
        public Image Image;
        /// <summary>
        /// Background fill for the dialog. When null, FullShow leaves the dialog's own painting in
        /// place.
        /// </summary>
        public Brush Brush;
    }
    //------------------------------------------------------------------------
    /// <summary>
    /// Класс Лекало для ValtevikMsgBox
    /// </summary>
    public class ValtevikMsgBoxTemplates
    {
        //-------------------------
        private static ValtevikMsgBoxTemplate _Message;
        /// <summary>
        /// Like _Message, each of these is created on first access by its property and reused
        /// afterwards.
        /// </summary>
        private static ValtevikMsgBoxTemplate _Confirmation;
        private static ValtevikMsgBoxTemplate _Warning;
        private static ValtevikMsgBoxTemplate _Error;
        /// <summary>
        /// Read once when the class is first used. Every template brush spans the primary screen's
        /// working area as it was at that moment.
        /// </summary>
        private static Rectangle rect_Brush = Screen.PrimaryScreen.WorkingArea;
        /// <summary>
        /// An angle of 0 makes every gradient run horizontally, left to right.
        /// </summary>
        private static int int_GradientAngle = 0;
        //-------------------------
        /// <summary>
        /// Сообщение
        /// </summary>
        public static ValtevikMsgBoxTemplate Message 
        {
            get 
            {
                // Built only on first use; later calls return the same object, so changing its
                // fields affects every later message dialog.
                if (_Message == null)
                {
                    _Message = new ValtevikMsgBoxTemplate();
                    _Message.Buttons = ValtevikMsgBoxButtons.OK;
                    _Message.Type = ValtevikMsgBoxTypes.Information;
                    // Both ends are LightGray, so this gradient brush paints a plain grey fill.
                    _Message.Brush = new LinearGradientBrush(rect_Brush, Color.LightGray, Color.LightGray, int_GradientAngle);
                }
                return _Message;
            }
        }
        //-------------------------
        /// <summary>
        /// Вопрос
        /// </summary>
        public static ValtevikMsgBoxTemplate Confirmation
        {
            get 
            {
                if (_Confirmation == null)
                {
                    _Confirmation = new ValtevikMsgBoxTemplate();
                    _Confirmation.Buttons = ValtevikMsgBoxButtons.YesNO;
                    _Confirmation.Type = ValtevikMsgBoxTypes.Confirmation;
                    // Fades from AliceBlue to LightSkyBlue across the width of the working area.
                    _Confirmation.Brush = new LinearGradientBrush(rect_Brush, Color.AliceBlue, Color.LightSkyBlue, int_GradientAngle);
                }
                return _Confirmation;
            }
        }
        //-------------------------
        /// <summary>
        /// Предупреждение
        /// </summary>
        public static ValtevikMsgBoxTemplate Warning
        {
            get 
            {
                if (_Warning == null)
                {
                    _Warning = new ValtevikMsgBoxTemplate();
                    _Warning.Buttons = ValtevikMsgBoxButtons.OK;
                    _Warning.Type = ValtevikMsgBoxTypes.Warning;
                    _Warning.Brush = new LinearGradientBrush(rect_Brush, Color.MistyRose, Color.LightCoral, int_GradientAngle);
                }
                return _Warning;
            }
        }
        //-------------------------
        /// <summary>
        /// Ошибка
        /// </summary>
        public static ValtevikMsgBoxTemplate Error
        {
            get 
            {
                if (_Error == null)
                {
                    _Error = new ValtevikMsgBoxTemplate();
                    _Error.Buttons = ValtevikMsgBoxButtons.OK;
                    _Error.Type = ValtevikMsgBoxTypes.Error;
                    _Error.Brush = new LinearGradientBrush(rect_Brush, Color.BlanchedAlmond, Color.DeepPink, int_GradientAngle);
                }
                return _Error;
            }
        }
        //-------------------------
    }
    //------------------------------------------------------------------------
    /// <summary>
    /// Вывод сообщений в окне ValtevikMsgBox.
    /// </summary>
    public class ValtevikMsgBoxCall
    {
        //-------------------------
        public static Button GenerateBtn(ValtevikMsgBoxButtons button, ref int offset)
        {
            Button btn = new Button();
            // Fixed width; the layout arithmetic in FullShow relies on 70 px per button plus a 10
            // px gap.
            btn.Width = 70;
            // A value not listed here, including a combination of several flags, matches no case,
            // so the button keeps empty text and DialogResult.None.
            switch (button)
            {
                case ValtevikMsgBoxButtons.OK:
                    {
                        btn.Text = "OK";
                        btn.DialogResult = DialogResult.OK;
                        break;
                    }
                case ValtevikMsgBoxButtons.Yes:
                    {
                        btn.Text = "Да";
                        btn.DialogResult = DialogResult.Yes;
                        break;
                    }
                case ValtevikMsgBoxButtons.No:
                    {
                        btn.Text = "Нет";
                        btn.DialogResult = DialogResult.No;
                        break;
                    }
                case ValtevikMsgBoxButtons.Ignore:
                    {
                        btn.Text = "Ignore";
                        btn.DialogResult = DialogResult.Ignore;
                        break;
                    }
                case ValtevikMsgBoxButtons.Retry:
                    {
                        btn.Text = "Retry";
                        btn.DialogResult = DialogResult.Retry;
                        break;
                    }
                case ValtevikMsgBoxButtons.Abort:
                    {
                        btn.Text = "Abort";
                        btn.DialogResult = DialogResult.Abort;
                        break;
                    }
                case ValtevikMsgBoxButtons.Cancel:
                    {
                        btn.Text = "Cancel";
                        btn.DialogResult = DialogResult.Cancel;
                        break;
                    }
            }
            btn.Left = offset;
            btn.BackColor = Color.Transparent;
            // Moves the caller's position on by the width plus a 10 px gap. Starting from 70,
            // buttons land at 70, 150, 230, and offset ends at 70 + 80 × count.
            offset += (btn.Width + 10);
            btn.FlatStyle = FlatStyle.Popup;
            return (btn);
        }
        //-------------------------
        /// <summary>
        /// Полностью настраиваемый вывод ValtevikMsgBox
        /// </summary>
        public static DialogResult FullShow(string text, string title, ValtevikMsgBoxButtons buttons, ValtevikMsgBoxTypes type, Image img, Brush brush_Filling)
        {
            ValtevikMsgBox msgBox = new ValtevikMsgBox();
            // Left edge of the first button inside panel_Centered.
            int offset = 70;
            // The order of these tests fixes the on-screen order of OK, Yes, No, Ignore, Retry,
            // Abort and Cancel, whatever order the flags were combined in.
            if ((buttons & ValtevikMsgBoxButtons.OK) == ValtevikMsgBoxButtons.OK)
            {
                msgBox.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.OK, ref offset));
            }
            if ((buttons & ValtevikMsgBoxButtons.Yes) == ValtevikMsgBoxButtons.Yes)
            {
                msgBox.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.Yes, ref offset));
            }
            if ((buttons & ValtevikMsgBoxButtons.No) == ValtevikMsgBoxButtons.No)
            {
                msgBox.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.No, ref offset));
            }
            if ((buttons & ValtevikMsgBoxButtons.Ignore) == ValtevikMsgBoxButtons.Ignore)
            {
                msgBox.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.Ignore, ref offset));
            }
            if ((buttons & ValtevikMsgBoxButtons.Retry) == ValtevikMsgBoxButtons.Retry)
            {
                msgBox.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.Retry, ref offset));
            }
            if ((buttons & ValtevikMsgBoxButtons.Abort) == ValtevikMsgBoxButtons.Abort)
            {
                msgBox.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.Abort, ref offset));
            }
            if ((buttons & ValtevikMsgBoxButtons.Cancel) == ValtevikMsgBoxButtons.Cancel)
            {
                msgBox.panel_Centered.Controls.Add(GenerateBtn(ValtevikMsgBoxButtons.Cancel, ref offset));
            }
            // With one button, offset ends at 150, so buttons_Width is 220 and the panel is 210
            // wide. With two buttons these become 300 and 290.
            msgBox.buttons_Width = offset + 70;
            msgBox.panel_Centered.Width = msgBox.buttons_Width - 10;
            msgBox.MsgText = text;
            msgBox.Text = title;
            // Centres the panel using the form width at this moment. For example, a 400 px form
            // and a 210 px panel give Left = 95.
            msgBox.panel_Centered.Left = (msgBox.Width - msgBox.panel_Centered.Width) / 2;
            if (type != ValtevikMsgBoxTypes.Sample)
            {
                // The enum value doubles as the image index, so the order of the
                // ValtevikMsgBoxTypes values and the image list order must match.
                msgBox.pictureBox_Type.Image = msgBox.imageList_Main.Images[(int)type];
            }
            else
            {
                msgBox.pictureBox_Type.Image = img;
            }
            if (brush_Filling != null)
            {
                // Both are set only for a non-null brush; otherwise the dialog keeps its default
                // background.
                msgBox.bool_PaintIsNeeded = true;
                msgBox.brush_Main = brush_Filling;
            }
            msgBox.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // Shows the dialog modally, disposes it once it closes, and returns the DialogResult
            // of the button that closed it.
            using (msgBox) { return msgBox.ShowDialog(); }
        }
        //-------------------------
        /// <summary>
        /// Вывод заготовленного выхода ValtevikMsgBox
        /// </summary>
        public static DialogResult ShowTemplated(string text, string title, ValtevikMsgBoxTemplate template)
        {
            // The template's fields are passed straight through; the template object itself is
            // left unchanged.
            return FullShow(text, title, template.Buttons, template.Type, template.Image, template.Brush);
        }
        //-------------------------
        /// <summary>
        /// Краткий вывод сообщения ValtevikMsgBox
        /// </summary>
        public static void ShowMessage(string text, string title)
        {
            // A null title becomes an empty caption; the same holds for the three helpers below.
            ShowTemplated(text, title == null ? "" : title, ValtevikMsgBoxTemplates.Message);
        }
        //-------------------------
        /// <summary>
        /// Краткий вывод вопроса ValtevikMsgBox
        /// </summary>
        public static bool ShowConfirm(string text, string title)
        {
            // Only the Yes button gives true; No, or closing the window any other way, gives
            // false.
            return ShowTemplated(text, title == null ? "" : title, ValtevikMsgBoxTemplates.Confirmation) == DialogResult.Yes;
        }
        //-------------------------
        /// <summary>
        /// Краткий вывод предупреждения ValtevikMsgBox
        /// </summary>
        public static void ShowWarning(string text, string title)
        {
            ShowTemplated(text, title == null ? "" : title, ValtevikMsgBoxTemplates.Warning);
        }
        //-------------------------
        /// <summary>
        /// Краткий вывод ошибки ValtevikMsgBox
        /// </summary>
        public static void ShowError(string text, string title)
        {
            // Rs232 calls this from its worker threads and CommPort calls it from its handlers.
            // Each call returns only after the user closes the box.
            ShowTemplated(text, title == null ? "" : title, ValtevikMsgBoxTemplates.Error);
        }
        //-------------------------
    }
    //------------------------------------------------------------------------
}
