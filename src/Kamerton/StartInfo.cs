/*
 * A top-most, centred notice window whose only content is a label with text loaded from the form's
 * resources. ControlBox is false, so the title bar offers no way to close it, and nothing in this
 * class closes it either.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Kamerton
{
    //------------------------------------------------------------------------
    /// <summary>
    /// Окошко упреждения при запуске программы
    /// </summary>
    public class StartInfo : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label_Message;

        /// <summary>
        /// InitializeComponent never assigns components, so only the base disposal does any work
        /// here.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartInfo));
            this.label_Message = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Message
            // 
            this.label_Message.AutoSize = true;
            this.label_Message.BackColor = System.Drawing.Color.Transparent;
            this.label_Message.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Message.ForeColor = System.Drawing.Color.Maroon;
            this.label_Message.Location = new System.Drawing.Point(18, 4);
            this.label_Message.Name = "label_Message";
            this.label_Message.Size = new System.Drawing.Size(586, 288);
            this.label_Message.TabIndex = 0;
            this.label_Message.Text = resources.GetString("label_Message.Text");
            this.label_Message.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StartInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Kamerton.Properties.Resources.Pergam1;
            this.ClientSize = new System.Drawing.Size(623, 310);
            this.ControlBox = false;
            this.Controls.Add(this.label_Message);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "StartInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Поиск изделия для настройки устройств фирмы \"Анна\"";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public StartInfo()
        {
            InitializeComponent();
        }
    }
    //------------------------------------------------------------------------
}
