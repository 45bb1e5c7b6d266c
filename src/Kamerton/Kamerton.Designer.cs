namespace Kamerton
{
    partial class Kamerton
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Kamerton));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip_PS = new System.Windows.Forms.ToolStrip();
            this.toolStripButton_Diagnostic = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_AllStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_AllStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_NnStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_NnStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_Dot4kHz = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_0250 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_1000 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_4000 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ToneUp = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton_ToneDown = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButton_Guide = new System.Windows.Forms.ToolStripButton();
            this.helpToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer_PS = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip_PS = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_AddressBusyCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_WorkRegime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar_Loading = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel_Message = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel_MultyRowMess = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControl_PS = new System.Windows.Forms.TabControl();
            this.tabPage_Customize = new System.Windows.Forms.TabPage();
            this.textBox_State = new System.Windows.Forms.TextBox();
            this.button_Profile = new System.Windows.Forms.Button();
            this.button_Timbre = new System.Windows.Forms.Button();
            this.button_Volume = new System.Windows.Forms.Button();
            this.button_ChangeAddress = new System.Windows.Forms.Button();
            this.button_Randomize = new System.Windows.Forms.Button();
            this.label_ModelTitle = new System.Windows.Forms.Label();
            this.label_ForFastSelectNewAddress = new System.Windows.Forms.Label();
            this.label_DeviceClass = new System.Windows.Forms.Label();
            this.label_Model = new System.Windows.Forms.Label();
            this.label_Profile = new System.Windows.Forms.Label();
            this.label_Timbre = new System.Windows.Forms.Label();
            this.label_Volume = new System.Windows.Forms.Label();
            this.pictureBox_State = new System.Windows.Forms.PictureBox();
            this.trackBar_Model = new System.Windows.Forms.TrackBar();
            this.trackBar_Profile = new System.Windows.Forms.TrackBar();
            this.trackBar_Timbre = new System.Windows.Forms.TrackBar();
            this.trackBar_Volume = new System.Windows.Forms.TrackBar();
            this.numericUpDown_Model = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Profile = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Timbre = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Volume = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_NewAddress = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_OldAddress = new System.Windows.Forms.NumericUpDown();
            this.label_ClassTitle = new System.Windows.Forms.Label();
            this.label_CurrentAddress = new System.Windows.Forms.Label();
            this.label_NoSameAddress = new System.Windows.Forms.Label();
            this.label_NoUse90_99 = new System.Windows.Forms.Label();
            this.dataGridView_CustAddresses = new System.Windows.Forms.DataGridView();
            this.label_Separator1 = new System.Windows.Forms.Label();
            this.label_InWindow = new System.Windows.Forms.Label();
            this.textBox_Alarm = new System.Windows.Forms.TextBox();
            this.label_StateTitle = new System.Windows.Forms.Label();
            this.menuStrip_PS = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem_Regimes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Diagnostic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_Guide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip_PS = new System.Windows.Forms.ToolTip(this.components);
            this.toolStrip_PS.SuspendLayout();
            this.toolStripContainer_PS.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer_PS.ContentPanel.SuspendLayout();
            this.toolStripContainer_PS.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer_PS.SuspendLayout();
            this.statusStrip_PS.SuspendLayout();
            this.tabControl_PS.SuspendLayout();
            this.tabPage_Customize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_State)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Model)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Profile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Timbre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Volume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Model)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Profile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Timbre)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Volume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NewAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OldAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustAddresses)).BeginInit();
            this.menuStrip_PS.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip_PS
            // 
            this.toolStrip_PS.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip_PS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_Diagnostic,
            this.toolStripButton_AllStop,
            this.toolStripButton_AllStart,
            this.toolStripSeparator,
            this.toolStripButton_NnStop,
            this.toolStripButton_NnStart,
            this.toolStripButton_Dot4kHz,
            this.toolStripButton_0250,
            this.toolStripButton_1000,
            this.toolStripButton_4000,
            this.toolStripButton_ToneUp,
            this.toolStripButton_ToneDown,
            this.toolStripSeparator1,
            this.toolStripButton_Guide,
            this.helpToolStripButton});
            this.toolStrip_PS.Location = new System.Drawing.Point(3, 0);
            this.toolStrip_PS.Name = "toolStrip_PS";
            this.toolStrip_PS.Size = new System.Drawing.Size(137, 25);
            this.toolStrip_PS.TabIndex = 0;
            this.toolStrip_PS.Text = "toolStrip1";
            // 
            // toolStripButton_Diagnostic
            // 
            this.toolStripButton_Diagnostic.BackColor = System.Drawing.Color.Transparent;
            this.toolStripButton_Diagnostic.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Diagnostic.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStripButton_Diagnostic.ForeColor = System.Drawing.Color.Blue;
            this.toolStripButton_Diagnostic.Image = global::Kamerton.Properties.Resources.RefreshDocView;
            this.toolStripButton_Diagnostic.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Diagnostic.Name = "toolStripButton_Diagnostic";
            this.toolStripButton_Diagnostic.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Diagnostic.Text = "Конфигурация";
            this.toolStripButton_Diagnostic.ToolTipText = "Обновить отображение системы (Ctrl+R).";
            this.toolStripButton_Diagnostic.Click += new System.EventHandler(this.toolStripButton_Diagnostic_Click);
            // 
            // toolStripButton_AllStop
            // 
            this.toolStripButton_AllStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_AllStop.Image = global::Kamerton.Properties.Resources.Critical;
            this.toolStripButton_AllStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AllStop.Name = "toolStripButton_AllStop";
            this.toolStripButton_AllStop.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_AllStop.Text = "&New";
            this.toolStripButton_AllStop.ToolTipText = "Всё выключить.";
            this.toolStripButton_AllStop.Click += new System.EventHandler(this.toolStripButton_AllStop_Click);
            // 
            // toolStripButton_AllStart
            // 
            this.toolStripButton_AllStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_AllStart.Image = global::Kamerton.Properties.Resources.OK;
            this.toolStripButton_AllStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_AllStart.Name = "toolStripButton_AllStart";
            this.toolStripButton_AllStart.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_AllStart.Text = "&Open";
            this.toolStripButton_AllStart.ToolTipText = "Всё включить.";
            this.toolStripButton_AllStart.Click += new System.EventHandler(this.toolStripButton_AllStart_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_NnStop
            // 
            this.toolStripButton_NnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_NnStop.Image = global::Kamerton.Properties.Resources.AudioNo;
            this.toolStripButton_NnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_NnStop.Name = "toolStripButton_NnStop";
            this.toolStripButton_NnStop.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_NnStop.Text = "&Save";
            this.toolStripButton_NnStop.ToolTipText = "Прекратить генерацию";
            this.toolStripButton_NnStop.Visible = false;
            this.toolStripButton_NnStop.Click += new System.EventHandler(this.toolStripButton_NnStop_Click);
            // 
            // toolStripButton_NnStart
            // 
            this.toolStripButton_NnStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_NnStart.Image = global::Kamerton.Properties.Resources.Audio;
            this.toolStripButton_NnStart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_NnStart.Name = "toolStripButton_NnStart";
            this.toolStripButton_NnStart.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_NnStart.Text = "&Print";
            this.toolStripButton_NnStart.ToolTipText = "Возобновить генерацию";
            this.toolStripButton_NnStart.Visible = false;
            this.toolStripButton_NnStart.Click += new System.EventHandler(this.toolStripButton_NnStart_Click);
            // 
            // toolStripButton_Dot4kHz
            // 
            this.toolStripButton_Dot4kHz.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Dot4kHz.Image = global::Kamerton.Properties.Resources.NOTE;
            this.toolStripButton_Dot4kHz.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Dot4kHz.Name = "toolStripButton_Dot4kHz";
            this.toolStripButton_Dot4kHz.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Dot4kHz.Text = "&Dot4kHz";
            this.toolStripButton_Dot4kHz.ToolTipText = "Генерировать прерывистый тон 4 кГц";
            this.toolStripButton_Dot4kHz.Visible = false;
            this.toolStripButton_Dot4kHz.Click += new System.EventHandler(this.toolStripButton_Dot4kHz_Click);
            // 
            // toolStripButton_0250
            // 
            this.toolStripButton_0250.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_0250.Image = global::Kamerton.Properties.Resources.NOTE250;
            this.toolStripButton_0250.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_0250.Name = "toolStripButton_0250";
            this.toolStripButton_0250.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_0250.Text = "&250Hz";
            this.toolStripButton_0250.ToolTipText = "Генерировать тон 250 Гц";
            this.toolStripButton_0250.Visible = false;
            this.toolStripButton_0250.Click += new System.EventHandler(this.toolStripButton_Dot4kHz_Click);
            // 
            // toolStripButton_1000
            // 
            this.toolStripButton_1000.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_1000.Image = global::Kamerton.Properties.Resources.NOTE1000;
            this.toolStripButton_1000.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_1000.Name = "toolStripButton_1000";
            this.toolStripButton_1000.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_1000.Text = "&1kHz";
            this.toolStripButton_1000.ToolTipText = "Генерировать тон 1 кГц";
            this.toolStripButton_1000.Visible = false;
            this.toolStripButton_1000.Click += new System.EventHandler(this.toolStripButton_Dot4kHz_Click);
            // 
            // toolStripButton_4000
            // 
            this.toolStripButton_4000.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_4000.Image = global::Kamerton.Properties.Resources.NOTE4000;
            this.toolStripButton_4000.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_4000.Name = "toolStripButton_4000";
            this.toolStripButton_4000.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_4000.Text = "&4kHz";
            this.toolStripButton_4000.ToolTipText = "Генерировать тон 4 кГц";
            this.toolStripButton_4000.Visible = false;
            this.toolStripButton_4000.Click += new System.EventHandler(this.toolStripButton_Dot4kHz_Click);
            // 
            // toolStripButton_ToneUp
            // 
            this.toolStripButton_ToneUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ToneUp.Image = global::Kamerton.Properties.Resources.NOTE_Up;
            this.toolStripButton_ToneUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ToneUp.Name = "toolStripButton_ToneUp";
            this.toolStripButton_ToneUp.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_ToneUp.Text = "&UpTone";
            this.toolStripButton_ToneUp.ToolTipText = "Повысить тон на 1/8 октавы";
            this.toolStripButton_ToneUp.Visible = false;
            this.toolStripButton_ToneUp.Click += new System.EventHandler(this.toolStripButton_ToneUpDown_Click);
            // 
            // toolStripButton_ToneDown
            // 
            this.toolStripButton_ToneDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_ToneDown.Image = global::Kamerton.Properties.Resources.NOTE_Down;
            this.toolStripButton_ToneDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_ToneDown.Name = "toolStripButton_ToneDown";
            this.toolStripButton_ToneDown.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_ToneDown.Text = "&DownTone";
            this.toolStripButton_ToneDown.ToolTipText = "Понизить тон на 1/16 октавы";
            this.toolStripButton_ToneDown.Visible = false;
            this.toolStripButton_ToneDown.Click += new System.EventHandler(this.toolStripButton_ToneUpDown_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButton_Guide
            // 
            this.toolStripButton_Guide.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_Guide.Image = global::Kamerton.Properties.Resources.ctxhelp_hide;
            this.toolStripButton_Guide.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton_Guide.Name = "toolStripButton_Guide";
            this.toolStripButton_Guide.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton_Guide.Text = "Guide";
            this.toolStripButton_Guide.ToolTipText = "Руководство по эксплуатации (Shift+F1)";
            this.toolStripButton_Guide.Click += new System.EventHandler(this.toolStripButton_Guide_Click);
            // 
            // helpToolStripButton
            // 
            this.helpToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.helpToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("helpToolStripButton.Image")));
            this.helpToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.helpToolStripButton.Name = "helpToolStripButton";
            this.helpToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.helpToolStripButton.Text = "He&lp";
            this.helpToolStripButton.ToolTipText = "О программе... (F1)";
            this.helpToolStripButton.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripContainer_PS
            // 
            // 
            // toolStripContainer_PS.BottomToolStripPanel
            // 
            this.toolStripContainer_PS.BottomToolStripPanel.Controls.Add(this.statusStrip_PS);
            // 
            // toolStripContainer_PS.ContentPanel
            // 
            this.toolStripContainer_PS.ContentPanel.Controls.Add(this.tabControl_PS);
            this.toolStripContainer_PS.ContentPanel.Size = new System.Drawing.Size(732, 413);
            this.toolStripContainer_PS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer_PS.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer_PS.Name = "toolStripContainer_PS";
            this.toolStripContainer_PS.Size = new System.Drawing.Size(732, 463);
            this.toolStripContainer_PS.TabIndex = 5;
            this.toolStripContainer_PS.Text = "toolStripContainer1";
            // 
            // toolStripContainer_PS.TopToolStripPanel
            // 
            this.toolStripContainer_PS.TopToolStripPanel.Controls.Add(this.toolStrip_PS);
            this.toolStripContainer_PS.TopToolStripPanel.Controls.Add(this.menuStrip_PS);
            // 
            // statusStrip_PS
            // 
            this.statusStrip_PS.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip_PS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_AddressBusyCount,
            this.toolStripStatusLabel_WorkRegime,
            this.toolStripProgressBar_Loading,
            this.toolStripStatusLabel_Message,
            this.toolStripStatusLabel_MultyRowMess});
            this.statusStrip_PS.Location = new System.Drawing.Point(0, 0);
            this.statusStrip_PS.Name = "statusStrip_PS";
            this.statusStrip_PS.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip_PS.ShowItemToolTips = true;
            this.statusStrip_PS.Size = new System.Drawing.Size(732, 25);
            this.statusStrip_PS.SizingGrip = false;
            this.statusStrip_PS.TabIndex = 0;
            // 
            // toolStripStatusLabel_AddressBusyCount
            // 
            this.toolStripStatusLabel_AddressBusyCount.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStripStatusLabel_AddressBusyCount.ForeColor = System.Drawing.Color.Green;
            this.toolStripStatusLabel_AddressBusyCount.Name = "toolStripStatusLabel_AddressBusyCount";
            this.toolStripStatusLabel_AddressBusyCount.Size = new System.Drawing.Size(16, 20);
            this.toolStripStatusLabel_AddressBusyCount.Text = "0";
            this.toolStripStatusLabel_AddressBusyCount.ToolTipText = "Количество занятых адресов";
            // 
            // toolStripStatusLabel_WorkRegime
            // 
            this.toolStripStatusLabel_WorkRegime.BackColor = System.Drawing.Color.LightGoldenrodYellow;
            this.toolStripStatusLabel_WorkRegime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel_WorkRegime.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.toolStripStatusLabel_WorkRegime.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.toolStripStatusLabel_WorkRegime.ForeColor = System.Drawing.Color.Red;
            this.toolStripStatusLabel_WorkRegime.Image = global::Kamerton.Properties.Resources.fSEARCH_00;
            this.toolStripStatusLabel_WorkRegime.Name = "toolStripStatusLabel_WorkRegime";
            this.toolStripStatusLabel_WorkRegime.Size = new System.Drawing.Size(114, 20);
            this.toolStripStatusLabel_WorkRegime.Text = "Демонстрация";
            this.toolStripStatusLabel_WorkRegime.ToolTipText = "Текущий режим работы";
            // 
            // toolStripProgressBar_Loading
            // 
            this.toolStripProgressBar_Loading.Name = "toolStripProgressBar_Loading";
            this.toolStripProgressBar_Loading.Size = new System.Drawing.Size(100, 19);
            this.toolStripProgressBar_Loading.ToolTipText = "Индикатор передачи сценария в изделие";
            this.toolStripProgressBar_Loading.Visible = false;
            // 
            // toolStripStatusLabel_Message
            // 
            this.toolStripStatusLabel_Message.Name = "toolStripStatusLabel_Message";
            this.toolStripStatusLabel_Message.Size = new System.Drawing.Size(0, 20);
            this.toolStripStatusLabel_Message.ToolTipText = "Состояние системы";
            this.toolStripStatusLabel_Message.Visible = false;
            // 
            // toolStripStatusLabel_MultyRowMess
            // 
            this.toolStripStatusLabel_MultyRowMess.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStripStatusLabel_MultyRowMess.ForeColor = System.Drawing.Color.Red;
            this.toolStripStatusLabel_MultyRowMess.Name = "toolStripStatusLabel_MultyRowMess";
            this.toolStripStatusLabel_MultyRowMess.Size = new System.Drawing.Size(147, 20);
            this.toolStripStatusLabel_MultyRowMess.Text = "Недопустимое состояние!!!";
            this.toolStripStatusLabel_MultyRowMess.ToolTipText = "Попробуйте заново определить конфигурацию системы \r\n(нарушена уникальность адресов устройств).";
            this.toolStripStatusLabel_MultyRowMess.Visible = false;
            // 
            // tabControl_PS
            // 
            this.tabControl_PS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl_PS.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl_PS.Controls.Add(this.tabPage_Customize);
            this.tabControl_PS.Location = new System.Drawing.Point(3, 3);
            this.tabControl_PS.Name = "tabControl_PS";
            this.tabControl_PS.SelectedIndex = 0;
            this.tabControl_PS.ShowToolTips = true;
            this.tabControl_PS.Size = new System.Drawing.Size(726, 407);
            this.tabControl_PS.TabIndex = 5;
            this.tabControl_PS.MouseEnter += new System.EventHandler(this.PowerSource_MouseEnter);
            // 
            // tabPage_Customize
            // 
            this.tabPage_Customize.BackColor = System.Drawing.Color.LemonChiffon;
            this.tabPage_Customize.BackgroundImage = global::Kamerton.Properties.Resources.FORBKGRN;
            this.tabPage_Customize.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage_Customize.Controls.Add(this.textBox_State);
            this.tabPage_Customize.Controls.Add(this.button_Profile);
            this.tabPage_Customize.Controls.Add(this.button_Timbre);
            this.tabPage_Customize.Controls.Add(this.button_Volume);
            this.tabPage_Customize.Controls.Add(this.button_ChangeAddress);
            this.tabPage_Customize.Controls.Add(this.button_Randomize);
            this.tabPage_Customize.Controls.Add(this.label_ModelTitle);
            this.tabPage_Customize.Controls.Add(this.label_ForFastSelectNewAddress);
            this.tabPage_Customize.Controls.Add(this.label_DeviceClass);
            this.tabPage_Customize.Controls.Add(this.label_Model);
            this.tabPage_Customize.Controls.Add(this.label_Profile);
            this.tabPage_Customize.Controls.Add(this.label_Timbre);
            this.tabPage_Customize.Controls.Add(this.label_Volume);
            this.tabPage_Customize.Controls.Add(this.pictureBox_State);
            this.tabPage_Customize.Controls.Add(this.trackBar_Model);
            this.tabPage_Customize.Controls.Add(this.trackBar_Profile);
            this.tabPage_Customize.Controls.Add(this.trackBar_Timbre);
            this.tabPage_Customize.Controls.Add(this.trackBar_Volume);
            this.tabPage_Customize.Controls.Add(this.numericUpDown_Model);
            this.tabPage_Customize.Controls.Add(this.numericUpDown_Profile);
            this.tabPage_Customize.Controls.Add(this.numericUpDown_Timbre);
            this.tabPage_Customize.Controls.Add(this.numericUpDown_Volume);
            this.tabPage_Customize.Controls.Add(this.numericUpDown_NewAddress);
            this.tabPage_Customize.Controls.Add(this.numericUpDown_OldAddress);
            this.tabPage_Customize.Controls.Add(this.label_ClassTitle);
            this.tabPage_Customize.Controls.Add(this.label_CurrentAddress);
            this.tabPage_Customize.Controls.Add(this.label_NoSameAddress);
            this.tabPage_Customize.Controls.Add(this.label_NoUse90_99);
            this.tabPage_Customize.Controls.Add(this.dataGridView_CustAddresses);
            this.tabPage_Customize.Controls.Add(this.label_Separator1);
            this.tabPage_Customize.Controls.Add(this.label_InWindow);
            this.tabPage_Customize.Controls.Add(this.textBox_Alarm);
            this.tabPage_Customize.Controls.Add(this.label_StateTitle);
            this.tabPage_Customize.Location = new System.Drawing.Point(4, 25);
            this.tabPage_Customize.Name = "tabPage_Customize";
            this.tabPage_Customize.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Customize.Size = new System.Drawing.Size(718, 378);
            this.tabPage_Customize.TabIndex = 0;
            this.tabPage_Customize.Text = "=== Панель настройки управляемых устройств ===";
            this.tabPage_Customize.UseVisualStyleBackColor = true;
            this.tabPage_Customize.MouseEnter += new System.EventHandler(this.PowerSource_MouseEnter);
            // 
            // textBox_State
            // 
            this.textBox_State.BackColor = System.Drawing.SystemColors.Info;
            this.textBox_State.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_State.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.textBox_State.ForeColor = System.Drawing.Color.Green;
            this.textBox_State.Location = new System.Drawing.Point(115, 91);
            this.textBox_State.Multiline = true;
            this.textBox_State.Name = "textBox_State";
            this.textBox_State.ReadOnly = true;
            this.textBox_State.Size = new System.Drawing.Size(123, 20);
            this.textBox_State.TabIndex = 47;
            this.textBox_State.Text = "Генерация шума";
            this.toolTip_PS.SetToolTip(this.textBox_State, "Двойной щелчок по метке\r\nприведёт к обновлению отображения \r\nзначка и наименования состояния ТСЗИ.");
            this.textBox_State.DoubleClick += new System.EventHandler(this.textBox_OnLineState_DoubleClick);
            // 
            // button_Profile
            // 
            this.button_Profile.BackColor = System.Drawing.Color.Transparent;
            this.button_Profile.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_Profile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_Profile.ForeColor = System.Drawing.Color.Maroon;
            this.button_Profile.Location = new System.Drawing.Point(2, 235);
            this.button_Profile.Name = "button_Profile";
            this.button_Profile.Size = new System.Drawing.Size(81, 23);
            this.button_Profile.TabIndex = 2;
            this.button_Profile.Text = "Профиль";
            this.toolTip_PS.SetToolTip(this.button_Profile, "Установить устройству заданный справа профиль.");
            this.button_Profile.UseVisualStyleBackColor = false;
            this.button_Profile.Click += new System.EventHandler(this.button_Profile_Click);
            // 
            // button_Timbre
            // 
            this.button_Timbre.BackColor = System.Drawing.Color.Transparent;
            this.button_Timbre.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_Timbre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_Timbre.ForeColor = System.Drawing.Color.Maroon;
            this.button_Timbre.Location = new System.Drawing.Point(3, 194);
            this.button_Timbre.Name = "button_Timbre";
            this.button_Timbre.Size = new System.Drawing.Size(81, 23);
            this.button_Timbre.TabIndex = 2;
            this.button_Timbre.Text = "Тембр";
            this.toolTip_PS.SetToolTip(this.button_Timbre, "Установить устройству заданный справа тембр.");
            this.button_Timbre.UseVisualStyleBackColor = false;
            this.button_Timbre.Click += new System.EventHandler(this.button_Timbre_Click);
            // 
            // button_Volume
            // 
            this.button_Volume.BackColor = System.Drawing.Color.Transparent;
            this.button_Volume.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_Volume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_Volume.ForeColor = System.Drawing.Color.Maroon;
            this.button_Volume.Location = new System.Drawing.Point(3, 153);
            this.button_Volume.Name = "button_Volume";
            this.button_Volume.Size = new System.Drawing.Size(81, 23);
            this.button_Volume.TabIndex = 1;
            this.button_Volume.Text = "Громкость";
            this.toolTip_PS.SetToolTip(this.button_Volume, "Установить устройству заданную справа громкость.");
            this.button_Volume.UseVisualStyleBackColor = false;
            this.button_Volume.Click += new System.EventHandler(this.button_Volume_Click);
            // 
            // button_ChangeAddress
            // 
            this.button_ChangeAddress.BackColor = System.Drawing.Color.Transparent;
            this.button_ChangeAddress.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_ChangeAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_ChangeAddress.ForeColor = System.Drawing.Color.Maroon;
            this.button_ChangeAddress.Location = new System.Drawing.Point(3, 278);
            this.button_ChangeAddress.Name = "button_ChangeAddress";
            this.button_ChangeAddress.Size = new System.Drawing.Size(259, 24);
            this.button_ChangeAddress.TabIndex = 4;
            this.button_ChangeAddress.Text = "Сменить адрес на заданный ниже";
            this.toolTip_PS.SetToolTip(this.button_ChangeAddress, "Сменить адрес устройства на новый адрес.");
            this.button_ChangeAddress.UseVisualStyleBackColor = false;
            this.button_ChangeAddress.Visible = false;
            this.button_ChangeAddress.Click += new System.EventHandler(this.button_ChangeAddress_Click);
            // 
            // button_Randomize
            // 
            this.button_Randomize.BackColor = System.Drawing.Color.Transparent;
            this.button_Randomize.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.button_Randomize.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.button_Randomize.ForeColor = System.Drawing.Color.Maroon;
            this.button_Randomize.Location = new System.Drawing.Point(3, 347);
            this.button_Randomize.Name = "button_Randomize";
            this.button_Randomize.Size = new System.Drawing.Size(259, 24);
            this.button_Randomize.TabIndex = 7;
            this.button_Randomize.Text = "Сменить на случайный от 90 до 99";
            this.toolTip_PS.SetToolTip(this.button_Randomize, "Каждому устройству с заданным рабочим адресом \r\nсменить адрес на случайный из диапазона от 90 до 99.");
            this.button_Randomize.UseVisualStyleBackColor = false;
            this.button_Randomize.Visible = false;
            this.button_Randomize.Click += new System.EventHandler(this.button_Randomize_Click);
            // 
            // label_ModelTitle
            // 
            this.label_ModelTitle.AutoSize = true;
            this.label_ModelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_ModelTitle.Location = new System.Drawing.Point(-1, 66);
            this.label_ModelTitle.Name = "label_ModelTitle";
            this.label_ModelTitle.Size = new System.Drawing.Size(29, 13);
            this.label_ModelTitle.TabIndex = 42;
            this.label_ModelTitle.Text = "Вид";
            this.toolTip_PS.SetToolTip(this.label_ModelTitle, "Вид описывает\r\nконструктивное исполнение ТСЗИ.");
            this.label_ModelTitle.Visible = false;
            // 
            // label_ForFastSelectNewAddress
            // 
            this.label_ForFastSelectNewAddress.AutoSize = true;
            this.label_ForFastSelectNewAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_ForFastSelectNewAddress.Location = new System.Drawing.Point(1, 304);
            this.label_ForFastSelectNewAddress.Name = "label_ForFastSelectNewAddress";
            this.label_ForFastSelectNewAddress.Size = new System.Drawing.Size(256, 13);
            this.label_ForFastSelectNewAddress.TabIndex = 39;
            this.label_ForFastSelectNewAddress.Text = "Новый адрес можно задать в таблице справа =>";
            this.toolTip_PS.SetToolTip(this.label_ForFastSelectNewAddress, "Для указания нового адреса сделайте щелчок правой кнопкой над нужной ячейкой.");
            this.label_ForFastSelectNewAddress.Visible = false;
            // 
            // label_DeviceClass
            // 
            this.label_DeviceClass.AutoSize = true;
            this.label_DeviceClass.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_DeviceClass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_DeviceClass.ForeColor = System.Drawing.Color.DarkGreen;
            this.label_DeviceClass.Location = new System.Drawing.Point(41, 35);
            this.label_DeviceClass.Name = "label_DeviceClass";
            this.label_DeviceClass.Size = new System.Drawing.Size(193, 17);
            this.label_DeviceClass.TabIndex = 36;
            this.label_DeviceClass.Text = "По этому адресу нет устройств.";
            this.toolTip_PS.SetToolTip(this.label_DeviceClass, "Класс устройства по заданному адресу.");
            // 
            // label_Model
            // 
            this.label_Model.AutoSize = true;
            this.label_Model.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Model.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Model.ForeColor = System.Drawing.Color.DarkGreen;
            this.label_Model.Location = new System.Drawing.Point(41, 63);
            this.label_Model.Name = "label_Model";
            this.label_Model.Size = new System.Drawing.Size(64, 18);
            this.label_Model.TabIndex = 13;
            this.label_Model.Text = "СП-45М";
            this.toolTip_PS.SetToolTip(this.label_Model, "Двойной щелчок по метке\r\nприведёт к обновлению отображения\r\nнаименования вида ТСЗИ.");
            this.label_Model.Visible = false;
            this.label_Model.DoubleClick += new System.EventHandler(this.label_Model_DblClick);
            // 
            // label_Profile
            // 
            this.label_Profile.AutoSize = true;
            this.label_Profile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Profile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Profile.ForeColor = System.Drawing.Color.DarkGreen;
            this.label_Profile.Location = new System.Drawing.Point(238, 237);
            this.label_Profile.Name = "label_Profile";
            this.label_Profile.Size = new System.Drawing.Size(18, 18);
            this.label_Profile.TabIndex = 11;
            this.label_Profile.Text = "?";
            this.toolTip_PS.SetToolTip(this.label_Profile, "Двойной щелчок по метке\r\nприведёт к отображению\r\nустановленного профиля.");
            this.label_Profile.Visible = false;
            this.label_Profile.DoubleClick += new System.EventHandler(this.label_Profile_DoubleClick);
            // 
            // label_Timbre
            // 
            this.label_Timbre.AutoSize = true;
            this.label_Timbre.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Timbre.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Timbre.ForeColor = System.Drawing.Color.DarkGreen;
            this.label_Timbre.Location = new System.Drawing.Point(240, 196);
            this.label_Timbre.Name = "label_Timbre";
            this.label_Timbre.Size = new System.Drawing.Size(18, 18);
            this.label_Timbre.TabIndex = 11;
            this.label_Timbre.Text = "?";
            this.toolTip_PS.SetToolTip(this.label_Timbre, "Двойной щелчок по метке\r\nприведёт к отображению\r\nустановленного тембра.");
            this.label_Timbre.Visible = false;
            this.label_Timbre.DoubleClick += new System.EventHandler(this.label_Timbre_DblClick);
            // 
            // label_Volume
            // 
            this.label_Volume.AutoSize = true;
            this.label_Volume.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_Volume.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_Volume.ForeColor = System.Drawing.Color.DarkGreen;
            this.label_Volume.Location = new System.Drawing.Point(240, 155);
            this.label_Volume.Name = "label_Volume";
            this.label_Volume.Size = new System.Drawing.Size(18, 18);
            this.label_Volume.TabIndex = 9;
            this.label_Volume.Text = "?";
            this.toolTip_PS.SetToolTip(this.label_Volume, "Двойной щелчок по метке\r\nприведёт к отображению\r\nустановленной громкости.");
            this.label_Volume.Visible = false;
            this.label_Volume.DoubleClick += new System.EventHandler(this.label_Volume_DblClick);
            // 
            // pictureBox_State
            // 
            this.pictureBox_State.BackgroundImage = global::Kamerton.Properties.Resources.FORBKGRN;
            this.pictureBox_State.Image = global::Kamerton.Properties.Resources.NoNet;
            this.pictureBox_State.Location = new System.Drawing.Point(73, 85);
            this.pictureBox_State.Name = "pictureBox_State";
            this.pictureBox_State.Size = new System.Drawing.Size(32, 32);
            this.pictureBox_State.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox_State.TabIndex = 34;
            this.pictureBox_State.TabStop = false;
            // 
            // trackBar_Model
            // 
            this.trackBar_Model.AutoSize = false;
            this.trackBar_Model.BackColor = System.Drawing.SystemColors.Info;
            this.trackBar_Model.LargeChange = 1;
            this.trackBar_Model.Location = new System.Drawing.Point(115, 57);
            this.trackBar_Model.Maximum = 15;
            this.trackBar_Model.Name = "trackBar_Model";
            this.trackBar_Model.Size = new System.Drawing.Size(74, 30);
            this.trackBar_Model.TabIndex = 16;
            this.trackBar_Model.Visible = false;
            this.trackBar_Model.Scroll += new System.EventHandler(this.trackBar_ModelNum_Scroll);
            // 
            // trackBar_Profile
            // 
            this.trackBar_Profile.AutoSize = false;
            this.trackBar_Profile.BackColor = System.Drawing.SystemColors.Info;
            this.trackBar_Profile.LargeChange = 1;
            this.trackBar_Profile.Location = new System.Drawing.Point(90, 231);
            this.trackBar_Profile.Maximum = 15;
            this.trackBar_Profile.Name = "trackBar_Profile";
            this.trackBar_Profile.Size = new System.Drawing.Size(99, 30);
            this.trackBar_Profile.TabIndex = 15;
            this.trackBar_Profile.Visible = false;
            this.trackBar_Profile.Scroll += new System.EventHandler(this.trackBar_Profile_Scroll);
            // 
            // trackBar_Timbre
            // 
            this.trackBar_Timbre.AutoSize = false;
            this.trackBar_Timbre.BackColor = System.Drawing.SystemColors.Info;
            this.trackBar_Timbre.LargeChange = 1;
            this.trackBar_Timbre.Location = new System.Drawing.Point(90, 190);
            this.trackBar_Timbre.Maximum = 15;
            this.trackBar_Timbre.Name = "trackBar_Timbre";
            this.trackBar_Timbre.Size = new System.Drawing.Size(99, 30);
            this.trackBar_Timbre.TabIndex = 15;
            this.trackBar_Timbre.Visible = false;
            this.trackBar_Timbre.Scroll += new System.EventHandler(this.trackBar_Timbre_Scroll);
            // 
            // trackBar_Volume
            // 
            this.trackBar_Volume.AutoSize = false;
            this.trackBar_Volume.BackColor = System.Drawing.SystemColors.Info;
            this.trackBar_Volume.LargeChange = 1;
            this.trackBar_Volume.Location = new System.Drawing.Point(90, 153);
            this.trackBar_Volume.Maximum = 15;
            this.trackBar_Volume.Name = "trackBar_Volume";
            this.trackBar_Volume.Size = new System.Drawing.Size(99, 30);
            this.trackBar_Volume.TabIndex = 14;
            this.trackBar_Volume.Visible = false;
            this.trackBar_Volume.Scroll += new System.EventHandler(this.trackBar_Volume_Scroll);
            // 
            // numericUpDown_Model
            // 
            this.numericUpDown_Model.BackColor = System.Drawing.Color.Honeydew;
            this.numericUpDown_Model.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown_Model.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.numericUpDown_Model.ForeColor = System.Drawing.Color.Blue;
            this.numericUpDown_Model.Hexadecimal = true;
            this.numericUpDown_Model.Location = new System.Drawing.Point(195, 62);
            this.numericUpDown_Model.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDown_Model.Name = "numericUpDown_Model";
            this.numericUpDown_Model.Size = new System.Drawing.Size(41, 20);
            this.numericUpDown_Model.TabIndex = 12;
            this.toolTip_PS.SetToolTip(this.numericUpDown_Model, resources.GetString("numericUpDown_Model.ToolTip"));
            this.numericUpDown_Model.Visible = false;
            this.numericUpDown_Model.DoubleClick += new System.EventHandler(this.numericUpDown_ModelNum_DblClick);
            this.numericUpDown_Model.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_NewValue_KeyDown);
            // 
            // numericUpDown_Profile
            // 
            this.numericUpDown_Profile.BackColor = System.Drawing.Color.Honeydew;
            this.numericUpDown_Profile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown_Profile.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.numericUpDown_Profile.ForeColor = System.Drawing.Color.Blue;
            this.numericUpDown_Profile.Hexadecimal = true;
            this.numericUpDown_Profile.Location = new System.Drawing.Point(195, 236);
            this.numericUpDown_Profile.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDown_Profile.Name = "numericUpDown_Profile";
            this.numericUpDown_Profile.Size = new System.Drawing.Size(41, 20);
            this.numericUpDown_Profile.TabIndex = 10;
            this.toolTip_PS.SetToolTip(this.numericUpDown_Profile, resources.GetString("numericUpDown_Profile.ToolTip"));
            this.numericUpDown_Profile.Visible = false;
            this.numericUpDown_Profile.DoubleClick += new System.EventHandler(this.numericUpDown_Profile_DoubleClick);
            this.numericUpDown_Profile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_NewValue_KeyDown);
            // 
            // numericUpDown_Timbre
            // 
            this.numericUpDown_Timbre.BackColor = System.Drawing.Color.Honeydew;
            this.numericUpDown_Timbre.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown_Timbre.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.numericUpDown_Timbre.ForeColor = System.Drawing.Color.Blue;
            this.numericUpDown_Timbre.Hexadecimal = true;
            this.numericUpDown_Timbre.Location = new System.Drawing.Point(195, 195);
            this.numericUpDown_Timbre.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDown_Timbre.Name = "numericUpDown_Timbre";
            this.numericUpDown_Timbre.Size = new System.Drawing.Size(41, 20);
            this.numericUpDown_Timbre.TabIndex = 10;
            this.toolTip_PS.SetToolTip(this.numericUpDown_Timbre, resources.GetString("numericUpDown_Timbre.ToolTip"));
            this.numericUpDown_Timbre.Visible = false;
            this.numericUpDown_Timbre.DoubleClick += new System.EventHandler(this.numericUpDown_Timbre_DblClick);
            this.numericUpDown_Timbre.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_NewValue_KeyDown);
            // 
            // numericUpDown_Volume
            // 
            this.numericUpDown_Volume.BackColor = System.Drawing.Color.Honeydew;
            this.numericUpDown_Volume.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown_Volume.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.numericUpDown_Volume.ForeColor = System.Drawing.Color.Blue;
            this.numericUpDown_Volume.Hexadecimal = true;
            this.numericUpDown_Volume.Location = new System.Drawing.Point(195, 154);
            this.numericUpDown_Volume.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericUpDown_Volume.Name = "numericUpDown_Volume";
            this.numericUpDown_Volume.Size = new System.Drawing.Size(41, 20);
            this.numericUpDown_Volume.TabIndex = 8;
            this.toolTip_PS.SetToolTip(this.numericUpDown_Volume, resources.GetString("numericUpDown_Volume.ToolTip"));
            this.numericUpDown_Volume.Visible = false;
            this.numericUpDown_Volume.DoubleClick += new System.EventHandler(this.numericUpDown_Volume_DblClick);
            this.numericUpDown_Volume.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_NewValue_KeyDown);
            // 
            // numericUpDown_NewAddress
            // 
            this.numericUpDown_NewAddress.BackColor = System.Drawing.Color.Honeydew;
            this.numericUpDown_NewAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown_NewAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.numericUpDown_NewAddress.ForeColor = System.Drawing.Color.Blue;
            this.numericUpDown_NewAddress.Hexadecimal = true;
            this.numericUpDown_NewAddress.Location = new System.Drawing.Point(195, 321);
            this.numericUpDown_NewAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_NewAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_NewAddress.Name = "numericUpDown_NewAddress";
            this.numericUpDown_NewAddress.Size = new System.Drawing.Size(41, 20);
            this.numericUpDown_NewAddress.TabIndex = 3;
            this.toolTip_PS.SetToolTip(this.numericUpDown_NewAddress, resources.GetString("numericUpDown_NewAddress.ToolTip"));
            this.numericUpDown_NewAddress.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown_NewAddress.Visible = false;
            this.numericUpDown_NewAddress.DoubleClick += new System.EventHandler(this.numericUpDown_NewAddress_DblClick);
            this.numericUpDown_NewAddress.ValueChanged += new System.EventHandler(this.numericUpDown_NewAddress_ValueChanged);
            this.numericUpDown_NewAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDown_NewValue_KeyDown);
            // 
            // numericUpDown_OldAddress
            // 
            this.numericUpDown_OldAddress.BackColor = System.Drawing.SystemColors.Info;
            this.numericUpDown_OldAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numericUpDown_OldAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.numericUpDown_OldAddress.Hexadecimal = true;
            this.numericUpDown_OldAddress.Location = new System.Drawing.Point(41, 4);
            this.numericUpDown_OldAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDown_OldAddress.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_OldAddress.Name = "numericUpDown_OldAddress";
            this.numericUpDown_OldAddress.Size = new System.Drawing.Size(41, 20);
            this.numericUpDown_OldAddress.TabIndex = 0;
            this.toolTip_PS.SetToolTip(this.numericUpDown_OldAddress, "Введите значение адреса контролируемого ТСЗИ.\r\nДля быстрого указания  адреса сделайте щелчок левой кнопкой \r\nнад нужной ячейкой в таблице адресов справа.");
            this.numericUpDown_OldAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_OldAddress.ValueChanged += new System.EventHandler(this.numericUpDown_OldAddress_ValueChanged);
            // 
            // label_ClassTitle
            // 
            this.label_ClassTitle.AutoSize = true;
            this.label_ClassTitle.BackColor = System.Drawing.Color.Transparent;
            this.label_ClassTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_ClassTitle.Location = new System.Drawing.Point(-1, 37);
            this.label_ClassTitle.Name = "label_ClassTitle";
            this.label_ClassTitle.Size = new System.Drawing.Size(43, 13);
            this.label_ClassTitle.TabIndex = 19;
            this.label_ClassTitle.Text = "Класс";
            this.toolTip_PS.SetToolTip(this.label_ClassTitle, "Класс описывает \r\nфункциональность ТСЗИ.");
            // 
            // label_CurrentAddress
            // 
            this.label_CurrentAddress.AutoSize = true;
            this.label_CurrentAddress.BackColor = System.Drawing.Color.Transparent;
            this.label_CurrentAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_CurrentAddress.Location = new System.Drawing.Point(-1, 8);
            this.label_CurrentAddress.Name = "label_CurrentAddress";
            this.label_CurrentAddress.Size = new System.Drawing.Size(43, 13);
            this.label_CurrentAddress.TabIndex = 19;
            this.label_CurrentAddress.Text = "Адрес";
            this.toolTip_PS.SetToolTip(this.label_CurrentAddress, "Адрес выделяет конкретное \r\nтехническое средство защиты информации (ТСЗИ)\r\nдля контроля и настройки.");
            // 
            // label_NoSameAddress
            // 
            this.label_NoSameAddress.AutoSize = true;
            this.label_NoSameAddress.BackColor = System.Drawing.Color.White;
            this.label_NoSameAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_NoSameAddress.ForeColor = System.Drawing.Color.Maroon;
            this.label_NoSameAddress.Location = new System.Drawing.Point(277, 360);
            this.label_NoSameAddress.Name = "label_NoSameAddress";
            this.label_NoSameAddress.Size = new System.Drawing.Size(430, 13);
            this.label_NoSameAddress.TabIndex = 5;
            this.label_NoSameAddress.Text = "Не присваивайте устройствам одинаковые адреса. Это разрушит работу системы.";
            this.label_NoSameAddress.Visible = false;
            // 
            // label_NoUse90_99
            // 
            this.label_NoUse90_99.AutoSize = true;
            this.label_NoUse90_99.BackColor = System.Drawing.Color.White;
            this.label_NoUse90_99.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_NoUse90_99.ForeColor = System.Drawing.Color.Maroon;
            this.label_NoUse90_99.Location = new System.Drawing.Point(277, 344);
            this.label_NoUse90_99.Name = "label_NoUse90_99";
            this.label_NoUse90_99.Size = new System.Drawing.Size(362, 13);
            this.label_NoUse90_99.TabIndex = 5;
            this.label_NoUse90_99.Text = "Не присваивайте адрес из диапазона 90...9F. Это служебные адреса.";
            this.label_NoUse90_99.Visible = false;
            // 
            // dataGridView_CustAddresses
            // 
            this.dataGridView_CustAddresses.AllowUserToAddRows = false;
            this.dataGridView_CustAddresses.AllowUserToDeleteRows = false;
            this.dataGridView_CustAddresses.AllowUserToResizeColumns = false;
            this.dataGridView_CustAddresses.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Honeydew;
            this.dataGridView_CustAddresses.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_CustAddresses.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_CustAddresses.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView_CustAddresses.BackgroundColor = System.Drawing.SystemColors.Info;
            this.dataGridView_CustAddresses.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridView_CustAddresses.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Sunken;
            this.dataGridView_CustAddresses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_CustAddresses.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Info;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.MediumBlue;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView_CustAddresses.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView_CustAddresses.Location = new System.Drawing.Point(266, 2);
            this.dataGridView_CustAddresses.MultiSelect = false;
            this.dataGridView_CustAddresses.Name = "dataGridView_CustAddresses";
            this.dataGridView_CustAddresses.ReadOnly = true;
            this.dataGridView_CustAddresses.RowHeadersVisible = false;
            this.dataGridView_CustAddresses.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView_CustAddresses.Size = new System.Drawing.Size(442, 338);
            this.dataGridView_CustAddresses.TabIndex = 5;
            this.dataGridView_CustAddresses.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CustAddresses_CellMouseUp);
            this.dataGridView_CustAddresses.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_CustAddresses_CellMouseMove);
            this.dataGridView_CustAddresses.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CustAddresses_CellFormatting);
            this.dataGridView_CustAddresses.MouseEnter += new System.EventHandler(this.PowerSource_MouseEnter);
            this.dataGridView_CustAddresses.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView_CustAddresses_KeyUp);
            // 
            // label_Separator1
            // 
            this.label_Separator1.AutoSize = true;
            this.label_Separator1.BackColor = System.Drawing.Color.Transparent;
            this.label_Separator1.Location = new System.Drawing.Point(-4, 262);
            this.label_Separator1.Name = "label_Separator1";
            this.label_Separator1.Size = new System.Drawing.Size(310, 13);
            this.label_Separator1.TabIndex = 46;
            this.label_Separator1.Text = "-----------------------------------------------------------------------------------------------------";
            this.label_Separator1.Visible = false;
            // 
            // label_InWindow
            // 
            this.label_InWindow.AutoSize = true;
            this.label_InWindow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_InWindow.Location = new System.Drawing.Point(53, 325);
            this.label_InWindow.Name = "label_InWindow";
            this.label_InWindow.Size = new System.Drawing.Size(134, 13);
            this.label_InWindow.TabIndex = 39;
            this.label_InWindow.Text = "или набрать в окошке =>";
            this.label_InWindow.Visible = false;
            // 
            // textBox_Alarm
            // 
            this.textBox_Alarm.BackColor = System.Drawing.SystemColors.Info;
            this.textBox_Alarm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_Alarm.ForeColor = System.Drawing.Color.Maroon;
            this.textBox_Alarm.Location = new System.Drawing.Point(3, 120);
            this.textBox_Alarm.Multiline = true;
            this.textBox_Alarm.Name = "textBox_Alarm";
            this.textBox_Alarm.ReadOnly = true;
            this.textBox_Alarm.Size = new System.Drawing.Size(259, 25);
            this.textBox_Alarm.TabIndex = 47;
            this.textBox_Alarm.Text = "Неисправны генератор и вентилятор, перегрев.";
            this.textBox_Alarm.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip_PS.SetToolTip(this.textBox_Alarm, "Извещение о дополнительном режиме \r\nили аварийном состоянии.");
            this.textBox_Alarm.Visible = false;
            // 
            // label_StateTitle
            // 
            this.label_StateTitle.AutoSize = true;
            this.label_StateTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label_StateTitle.Location = new System.Drawing.Point(-1, 95);
            this.label_StateTitle.Name = "label_StateTitle";
            this.label_StateTitle.Size = new System.Drawing.Size(70, 13);
            this.label_StateTitle.TabIndex = 42;
            this.label_StateTitle.Text = "Состояние";
            this.toolTip_PS.SetToolTip(this.label_StateTitle, "Состояние  описывает \r\nрежим работы ТСЗИ.");
            // 
            // menuStrip_PS
            // 
            this.menuStrip_PS.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip_PS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Regimes,
            this.helpToolStripMenuItem});
            this.menuStrip_PS.Location = new System.Drawing.Point(0, 25);
            this.menuStrip_PS.Name = "menuStrip_PS";
            this.menuStrip_PS.Size = new System.Drawing.Size(85, 24);
            this.menuStrip_PS.TabIndex = 1;
            this.menuStrip_PS.Text = "menuStrip1";
            this.menuStrip_PS.Visible = false;
            // 
            // toolStripMenuItem_Regimes
            // 
            this.toolStripMenuItem_Regimes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Diagnostic,
            this.toolStripSeparator4});
            this.toolStripMenuItem_Regimes.Name = "toolStripMenuItem_Regimes";
            this.toolStripMenuItem_Regimes.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.toolStripMenuItem_Regimes.Size = new System.Drawing.Size(53, 20);
            this.toolStripMenuItem_Regimes.Text = "&Файлы";
            this.toolStripMenuItem_Regimes.ToolTipText = "&Файлы состояния и режимы работы";
            // 
            // toolStripMenuItem_Diagnostic
            // 
            this.toolStripMenuItem_Diagnostic.Image = global::Kamerton.Properties.Resources.RefreshDocView;
            this.toolStripMenuItem_Diagnostic.ImageTransparentColor = System.Drawing.Color.Fuchsia;
            this.toolStripMenuItem_Diagnostic.Name = "toolStripMenuItem_Diagnostic";
            this.toolStripMenuItem_Diagnostic.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.toolStripMenuItem_Diagnostic.Size = new System.Drawing.Size(332, 22);
            this.toolStripMenuItem_Diagnostic.Text = "О&бновить конфигурационный журнал ...";
            this.toolStripMenuItem_Diagnostic.Click += new System.EventHandler(this.toolStripButton_Diagnostic_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(329, 6);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Guide,
            this.toolStripSeparator7,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(24, 20);
            this.helpToolStripMenuItem.Text = "&?";
            // 
            // toolStripMenuItem_Guide
            // 
            this.toolStripMenuItem_Guide.Name = "toolStripMenuItem_Guide";
            this.toolStripMenuItem_Guide.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F1)));
            this.toolStripMenuItem_Guide.Size = new System.Drawing.Size(300, 22);
            this.toolStripMenuItem_Guide.Text = "&Руководство по эксплуатации...";
            this.toolStripMenuItem_Guide.Click += new System.EventHandler(this.toolStripButton_Guide_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(297, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(300, 22);
            this.aboutToolStripMenuItem.Text = "&О программе...";
            this.aboutToolStripMenuItem.ToolTipText = "Контактная информация";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolTip_PS
            // 
            this.toolTip_PS.ForeColor = System.Drawing.Color.DarkGreen;
            this.toolTip_PS.IsBalloon = true;
            // 
            // Kamerton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Kamerton.Properties.Resources.FORBKGRN;
            this.ClientSize = new System.Drawing.Size(732, 463);
            this.Controls.Add(this.toolStripContainer_PS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip_PS;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(738, 488);
            this.Name = "Kamerton";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Соната-ИП3 (арт.30301)";
            this.TransparencyKey = System.Drawing.Color.Magenta;
            this.Load += new System.EventHandler(this.Kamerton_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Kamerton_FormClosing);
            this.toolStrip_PS.ResumeLayout(false);
            this.toolStrip_PS.PerformLayout();
            this.toolStripContainer_PS.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer_PS.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer_PS.ContentPanel.ResumeLayout(false);
            this.toolStripContainer_PS.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer_PS.TopToolStripPanel.PerformLayout();
            this.toolStripContainer_PS.ResumeLayout(false);
            this.toolStripContainer_PS.PerformLayout();
            this.statusStrip_PS.ResumeLayout(false);
            this.statusStrip_PS.PerformLayout();
            this.tabControl_PS.ResumeLayout(false);
            this.tabPage_Customize.ResumeLayout(false);
            this.tabPage_Customize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_State)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Model)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Profile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Timbre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_Volume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Model)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Profile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Timbre)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Volume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_NewAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_OldAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_CustAddresses)).EndInit();
            this.menuStrip_PS.ResumeLayout(false);
            this.menuStrip_PS.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolStrip toolStrip_PS;
        private System.Windows.Forms.ToolStripButton toolStripButton_AllStop;
        private System.Windows.Forms.ToolStripButton toolStripButton_AllStart;
        private System.Windows.Forms.ToolStripButton toolStripButton_NnStop;
        private System.Windows.Forms.ToolStripButton toolStripButton_NnStart;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripButton toolStripButton_Dot4kHz;
        private System.Windows.Forms.ToolStripButton toolStripButton_0250;
        private System.Windows.Forms.ToolStripButton toolStripButton_1000;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton helpToolStripButton;
        private System.Windows.Forms.ToolStripContainer toolStripContainer_PS;
        private System.Windows.Forms.TabControl tabControl_PS;
        private System.Windows.Forms.TabPage tabPage_Customize;
        private System.Windows.Forms.StatusStrip statusStrip_PS;
        private System.Windows.Forms.MenuStrip menuStrip_PS;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Regimes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton toolStripButton_4000;
        private System.Windows.Forms.ToolStripButton toolStripButton_ToneUp;
        private System.Windows.Forms.ToolStripButton toolStripButton_ToneDown;
        private System.Windows.Forms.DataGridView dataGridView_CustAddresses;
        private System.Windows.Forms.Label label_NoUse90_99;
        private System.Windows.Forms.ToolTip toolTip_PS;
        private System.Windows.Forms.Label label_NoSameAddress;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_WorkRegime;
        private System.Windows.Forms.Button button_Randomize;
        private System.Windows.Forms.Label label_ModelTitle;
        private System.Windows.Forms.Label label_ForFastSelectNewAddress;
        private System.Windows.Forms.Label label_Model;
        private System.Windows.Forms.Label label_Timbre;
        private System.Windows.Forms.Label label_Volume;
        private System.Windows.Forms.PictureBox pictureBox_State;
        private System.Windows.Forms.TrackBar trackBar_Model;
        private System.Windows.Forms.TrackBar trackBar_Timbre;
        private System.Windows.Forms.TrackBar trackBar_Volume;
        private System.Windows.Forms.NumericUpDown numericUpDown_Model;
        private System.Windows.Forms.NumericUpDown numericUpDown_Timbre;
        private System.Windows.Forms.NumericUpDown numericUpDown_Volume;
        private System.Windows.Forms.NumericUpDown numericUpDown_NewAddress;
        private System.Windows.Forms.NumericUpDown numericUpDown_OldAddress;
        private System.Windows.Forms.Label label_CurrentAddress;
        private System.Windows.Forms.Label label_Separator1;
        private System.Windows.Forms.ToolStripButton toolStripButton_Diagnostic;
        private System.Windows.Forms.Label label_InWindow;
        private System.Windows.Forms.Label label_DeviceClass;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_AddressBusyCount;
        internal System.Windows.Forms.ToolStripProgressBar toolStripProgressBar_Loading;
        internal System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_Message;
        private System.Windows.Forms.Button button_ChangeAddress;
        private System.Windows.Forms.Button button_Timbre;
        private System.Windows.Forms.Button button_Volume;
        private System.Windows.Forms.TextBox textBox_State;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_MultyRowMess;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Diagnostic;
        private System.Windows.Forms.Label label_StateTitle;
        private System.Windows.Forms.Label label_ClassTitle;
        internal System.Windows.Forms.TextBox textBox_Alarm;
        private System.Windows.Forms.ToolStripButton toolStripButton_Guide;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Guide;
        private System.Windows.Forms.Button button_Profile;
        private System.Windows.Forms.Label label_Profile;
        private System.Windows.Forms.NumericUpDown numericUpDown_Profile;
        private System.Windows.Forms.TrackBar trackBar_Profile;
    }
}
