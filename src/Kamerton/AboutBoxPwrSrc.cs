/*
 * Shows a small about dialog: a bold maroon caption label and an OK button over a background
 * image. The OK button is both the accept and the cancel button and carries DialogResult.OK, so
 * when the dialog is shown with ShowDialog, Enter, Escape and a click all close it with that
 * result.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Kamerton
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Окошко "О программе"
    /// </summary>
    public class AboutBoxPwrSrc : Form
    {
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Button okButton;

        /// <summary>
        /// Releases the container's components only on an explicit Dispose (disposing true), then
        /// lets Form release its controls. InitializeComponent never assigns components, so the
        /// null check is what keeps this from throwing.
        /// </summary>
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
            this.labelProductName = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.BackColor = System.Drawing.Color.Transparent;
            this.labelProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelProductName.ForeColor = System.Drawing.Color.Maroon;
            this.labelProductName.Location = new System.Drawing.Point(12, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Size = new System.Drawing.Size(396, 40);
            this.labelProductName.TabIndex = 0;
            this.labelProductName.Text = "Программа Kamerton.";
            this.labelProductName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.okButton.Location = new System.Drawing.Point(160, 64);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 26);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            // 
            // AboutBoxPwrSrc
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Kamerton.Properties.Resources.Pergam1;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(420, 102);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBoxPwrSrc";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "О программе";
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public AboutBoxPwrSrc()
        {
            // Заголовок и название заполняет вызывающий; кнопка OK закрывает окно.
            InitializeComponent();
        }
    }
    //------------------------------------------------------------------------
}
