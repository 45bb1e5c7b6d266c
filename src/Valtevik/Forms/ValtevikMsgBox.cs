/*
 * Topmost, fixed-size dialog that draws a message beside a 48-pixel icon. Setting MsgText measures
 * the text once, using the Graphics created in the constructor, and resizes the form to fit it.
 * The Paint handler reuses that measured size and first fills the background with brush_Main when
 * asked to.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Valtevik.Forms {
	public class ValtevikMsgBox : Form {
		public ImageList imageList_Main;
		public PictureBox pictureBox_Type;
		public Panel panel_Buttons;
		public Panel panel_Centered;
		private Font font_MsgText;
		private SizeF sizeF;
		public bool bool_PaintIsNeeded;
		public Brush brush_Main;
		public Graphics graphics_ValtevikMsgBox;

		public string MsgText {
			get {
				return this.str_MsgText;
			}
			set {
				this.str_MsgText = value;
				// Text wraps at the width of the primary screen's working area, so long text grows
				// taller instead of wider than the screen.
				this.sizeF = this.graphics_ValtevikMsgBox.MeasureString(this.str_MsgText, this.font_MsgText, Screen.PrimaryScreen.WorkingArea.Width);
				this.Width = 108 + (int) this.sizeF.Width;
				this.Height = 108 + (int) this.sizeF.Height;
				// Keeps the form at least 20 pixels wider than the buttons: with buttons_Width 300
				// and text 150 wide, the width becomes 320 instead of 258.
				if (this.Width < this.buttons_Width + 20) {
					this.Width = this.buttons_Width + 20;
				}
			}
		}

		private string str_MsgText;
		public int buttons_Width;
		private System.ComponentModel.IContainer components;

		public ValtevikMsgBox() {
			this.str_MsgText = "";
			this.InitializeComponent();
			this.graphics_ValtevikMsgBox = this.CreateGraphics();
			this.font_MsgText = new Font("Arial", 10F);
		}

		protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			if (disposing) {
				this.graphics_ValtevikMsgBox.Dispose();
				this.font_MsgText.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resourceManager = new System.ComponentModel.ComponentResourceManager(typeof(ValtevikMsgBox));
			this.pictureBox_Type = new PictureBox();
			this.imageList_Main = new System.Windows.Forms.ImageList(this.components);
			this.panel_Buttons = new System.Windows.Forms.Panel();
			this.panel_Centered = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)this.pictureBox_Type).BeginInit();
			this.panel_Buttons.SuspendLayout();
			this.SuspendLayout();
			this.pictureBox_Type.BackColor = Color.Transparent;
			this.pictureBox_Type.Location = new Point(16, 16);
			this.pictureBox_Type.Name = "pictureBox_Type";
			this.pictureBox_Type.Size = new Size(48, 48);
			this.pictureBox_Type.TabIndex = 0;
			this.pictureBox_Type.TabStop = false;
			this.imageList_Main.ImageStream = (System.Windows.Forms.ImageListStreamer)resourceManager.GetObject("imageList_Main.ImageStream");
			this.imageList_Main.TransparentColor = Color.Transparent;
			this.imageList_Main.Images.SetKeyName(0, "");
			this.imageList_Main.Images.SetKeyName(1, "");
			this.imageList_Main.Images.SetKeyName(2, "");
			this.imageList_Main.Images.SetKeyName(3, "");
			this.panel_Buttons.BackColor = Color.Transparent;
			this.panel_Buttons.Controls.Add(this.panel_Centered);
			this.panel_Buttons.Dock = DockStyle.Bottom;
			this.panel_Buttons.Location = new Point(0, 104);
			this.panel_Buttons.Name = "panel_Buttons";
			this.panel_Buttons.Size = new Size(456, 32);
			this.panel_Buttons.TabIndex = 1;
			this.panel_Centered.Location = new Point(0, 0);
			this.panel_Centered.Name = "panel_Centered";
			this.panel_Centered.Size = new Size(16, 32);
			this.panel_Centered.TabIndex = 0;
			this.AutoScaleBaseSize = new Size(5, 13);
			this.BackColor = SystemColors.Control;
			this.ClientSize = new Size(456, 136);
			this.Controls.Add(this.panel_Buttons);
			this.Controls.Add(this.pictureBox_Type);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ValtevikMsgBox";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "ValtevikMsgBox";
			this.TopMost = true;
			this.Paint += new PaintEventHandler(this.ValtevikMsgBoxForm_Paint);
			((System.ComponentModel.ISupportInitialize)this.pictureBox_Type).EndInit();
			this.panel_Buttons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void ValtevikMsgBoxForm_Paint(object sender, PaintEventArgs e) {
			// The background is filled only when bool_PaintIsNeeded is set and a brush has been
			// assigned.
			if (this.bool_PaintIsNeeded && this.brush_Main != null) {
				e.Graphics.FillRectangle(this.brush_Main, e.ClipRectangle);
			}
			e.Graphics.DrawString(this.str_MsgText, this.font_MsgText, Brushes.Black, new RectangleF(new PointF(88F, 16F), this.sizeF));
		}
	}
}
