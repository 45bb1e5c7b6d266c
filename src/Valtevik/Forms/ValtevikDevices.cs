/*
 * Offers a choice among several connected devices. It has a wrapped maroon message, a DropDownList
 * combo box that accepts only listed items, and an OK button that returns DialogResult.OK. The
 * controls are public so the code that fills the list can also rewrite the message.
 * StartPosition.Manual leaves positioning to the caller, and TopMost keeps the window above
 * others. There is no close box and Escape is not bound, so OK, also triggered by Enter, is how
 * the dialog is dismissed.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Valtevik.Forms
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Окно выбора изделия, когда к портам компьютера их подсоединено несколько
    /// (или сообщение о том, что не найдено ни одного).
    /// </summary>
    public class ValtevikDevices : Form
    {
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label label_ManyDevice;
        public System.Windows.Forms.ComboBox comboBox_ValtevikDevices;
        public System.Windows.Forms.Button button_OK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_ManyDevice = new System.Windows.Forms.Label();
            this.comboBox_ValtevikDevices = new System.Windows.Forms.ComboBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_ManyDevice
            // 
            this.label_ManyDevice.BackColor = System.Drawing.Color.Transparent;
            this.label_ManyDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_ManyDevice.ForeColor = System.Drawing.Color.Maroon;
            this.label_ManyDevice.Location = new System.Drawing.Point(12, 9);
            this.label_ManyDevice.Name = "label_ManyDevice";
            this.label_ManyDevice.Size = new System.Drawing.Size(520, 72);
            this.label_ManyDevice.TabIndex = 0;
            this.label_ManyDevice.Text = "К коммуникационным портам этого компьютера\nприсоединено несколько изделий фирмы \"Анна\".\nВыберите изделие для настройки устройств:";
            this.label_ManyDevice.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBox_ValtevikDevices
            // 
            this.comboBox_ValtevikDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ValtevikDevices.Location = new System.Drawing.Point(72, 88);
            this.comboBox_ValtevikDevices.Name = "comboBox_ValtevikDevices";
            this.comboBox_ValtevikDevices.Size = new System.Drawing.Size(400, 21);
            this.comboBox_ValtevikDevices.TabIndex = 1;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_OK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button_OK.Location = new System.Drawing.Point(222, 118);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(100, 26);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "OK";
            // 
            // ValtevikDevices
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(544, 176);
            this.ControlBox = false;
            this.Controls.Add(this.label_ManyDevice);
            this.Controls.Add(this.comboBox_ValtevikDevices);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ValtevikDevices";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Выбор изделия фирмы \"Анна\"";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public ValtevikDevices()
        {
            // Список изделий и текст заполняет CommPort.SelectionCommPort; кнопка OK закрывает окно.
            InitializeComponent();
        }
    }
    //------------------------------------------------------------------------
}
