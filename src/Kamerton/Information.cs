/*
 * Shows the progress of a bus address scan. A caption starts hidden, two boxed counters start at
 * "0" for occupied and polled addresses, and a button-styled check box records a stop request. The
 * form has no control box, so the title bar cannot close it. The internal fields let code in the
 * same assembly update the labels and read the check box.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Kamerton
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Окошко хода диагностики системы (опроса всех адресов шины).
    /// </summary>
    public class Information : Form
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label label_DeviceFind;
        internal System.Windows.Forms.Label label_DeviceCount;
        internal System.Windows.Forms.Label label_AllOccupyAddress;
        internal System.Windows.Forms.Label label_Count;
        /// <summary>
        /// Appearance.Button makes this a latching button: one click leaves it checked until it is
        /// clicked again or cleared in code, so a stop request persists between reads of Checked.
        /// </summary>
        internal System.Windows.Forms.CheckBox checkBox_Stop;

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
            this.label_DeviceFind = new System.Windows.Forms.Label();
            this.label_DeviceCount = new System.Windows.Forms.Label();
            this.label_AllOccupyAddress = new System.Windows.Forms.Label();
            this.label_Count = new System.Windows.Forms.Label();
            this.checkBox_Stop = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label_DeviceFind
            // 
            this.label_DeviceFind.BackColor = System.Drawing.Color.Transparent;
            this.label_DeviceFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_DeviceFind.ForeColor = System.Drawing.Color.Maroon;
            this.label_DeviceFind.Location = new System.Drawing.Point(12, 9);
            this.label_DeviceFind.Name = "label_DeviceFind";
            this.label_DeviceFind.Size = new System.Drawing.Size(426, 20);
            this.label_DeviceFind.TabIndex = 0;
            this.label_DeviceFind.Text = "Идёт поиск устройств системы...";
            this.label_DeviceFind.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_DeviceFind.Visible = false;
            // 
            // label_DeviceCount
            // 
            this.label_DeviceCount.BackColor = System.Drawing.Color.Transparent;
            this.label_DeviceCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_DeviceCount.ForeColor = System.Drawing.Color.Maroon;
            this.label_DeviceCount.Location = new System.Drawing.Point(12, 38);
            this.label_DeviceCount.Name = "label_DeviceCount";
            this.label_DeviceCount.Size = new System.Drawing.Size(300, 20);
            this.label_DeviceCount.TabIndex = 1;
            this.label_DeviceCount.Text = "Занято адресов / из них опрошено:";
            this.label_DeviceCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_AllOccupyAddress
            // 
            this.label_AllOccupyAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_AllOccupyAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_AllOccupyAddress.Location = new System.Drawing.Point(318, 38);
            this.label_AllOccupyAddress.Name = "label_AllOccupyAddress";
            this.label_AllOccupyAddress.Size = new System.Drawing.Size(50, 20);
            this.label_AllOccupyAddress.TabIndex = 2;
            this.label_AllOccupyAddress.Text = "0";
            this.label_AllOccupyAddress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_Count
            // 
            this.label_Count.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label_Count.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Count.Location = new System.Drawing.Point(376, 38);
            this.label_Count.Name = "label_Count";
            this.label_Count.Size = new System.Drawing.Size(50, 20);
            this.label_Count.TabIndex = 3;
            this.label_Count.Text = "0";
            this.label_Count.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // checkBox_Stop
            // 
            this.checkBox_Stop.Appearance = System.Windows.Forms.Appearance.Button;
            this.checkBox_Stop.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.checkBox_Stop.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBox_Stop.ForeColor = System.Drawing.Color.Maroon;
            this.checkBox_Stop.Location = new System.Drawing.Point(12, 70);
            this.checkBox_Stop.Name = "checkBox_Stop";
            this.checkBox_Stop.Size = new System.Drawing.Size(426, 26);
            this.checkBox_Stop.TabIndex = 4;
            this.checkBox_Stop.Text = "Прекратить определение конфигурации";
            this.checkBox_Stop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Information
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Kamerton.Properties.Resources.bg1;
            this.ClientSize = new System.Drawing.Size(450, 124);
            this.ControlBox = false;
            this.Controls.Add(this.label_DeviceFind);
            this.Controls.Add(this.label_DeviceCount);
            this.Controls.Add(this.label_AllOccupyAddress);
            this.Controls.Add(this.label_Count);
            this.Controls.Add(this.checkBox_Stop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "Information";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Информация о ходе исполнения диагностики системы";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public Information()
        {
            // Окно показывает и прячет Kamerton.AllSystemDiagnostic; кнопка-флажок
            // прерывает опрос адресов в Kamerton.WhichAddressIsBusy.
            InitializeComponent();
        }
    }
    //------------------------------------------------------------------------
}
