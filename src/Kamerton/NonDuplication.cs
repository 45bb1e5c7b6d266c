/*
 * A small fixed-size dialog with one button that lets the user ask the owning Kamerton form to
 * stop a running procedure. A click sets the owner's NonDuplicationIsCancel flag and changes the
 * button's caption and colour; it does not close the form. The handler casts Owner to Kamerton, so
 * the form has to be shown with a Kamerton instance as its owner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Kamerton
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Форма экстренного выхода из режима устранения одинаковых адресов.
    /// </summary>
    public class NonDuplication : Form
    {
        /// <summary>
        /// Holder for designer components; InitializeComponent never assigns it, which is why
        /// Dispose checks it for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button_NonDuplicationCancel;

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NonDuplication));
            this.button_NonDuplicationCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_NonDuplicationCancel
            // 
            this.button_NonDuplicationCancel.BackColor = System.Drawing.Color.Transparent;
            this.button_NonDuplicationCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_NonDuplicationCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_NonDuplicationCancel.ForeColor = System.Drawing.Color.Maroon;
            this.button_NonDuplicationCancel.Location = new System.Drawing.Point(12, 13);
            this.button_NonDuplicationCancel.Name = "button_NonDuplicationCancel";
            this.button_NonDuplicationCancel.Size = new System.Drawing.Size(526, 23);
            this.button_NonDuplicationCancel.TabIndex = 0;
            this.button_NonDuplicationCancel.Text = "Прервать выполнение процедуры";
            this.button_NonDuplicationCancel.UseVisualStyleBackColor = false;
            this.button_NonDuplicationCancel.Click += new System.EventHandler(this.button_NonDuplicationCancel_Click);
            // 
            // NonDuplication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Kamerton.Properties.Resources.bg1;
            this.ClientSize = new System.Drawing.Size(550, 46);
            this.Controls.Add(this.button_NonDuplicationCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "NonDuplication";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выполняется процедура устранения устройств с одинаковыми адресами";
            this.ResumeLayout(false);

        }

        #endregion
        
        /// <summary>
        /// Конструктор
        /// </summary>
        public NonDuplication()
        {
            InitializeComponent();
        }
        //------------------------------------------------------------------------
        /// <summary>
        /// Событие щелчка мышки по кнопке прерывания.
        /// </summary>
        private void button_NonDuplicationCancel_Click(object sender, EventArgs e)
        {
            ((Kamerton)Owner).NonDuplicationIsCancel = true;
            // The owner's flag is already set by this point. The new caption and colour only show
            // that the request was taken, and a second click sets the same values again.
            button_NonDuplicationCancel.Text = "Процедура будет прервана, минутку...";
            button_NonDuplicationCancel.BackColor = System.Drawing.Color.LavenderBlush;

        }
        //------------------------------------------------------------------------

    }
    //------------------------------------------------------------------------
}
