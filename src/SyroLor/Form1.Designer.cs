using System.Drawing;
using System.Windows.Forms;

namespace SyroLor
{
    partial class Form1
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
            ListViewItem listViewItem1 = new ListViewItem(new string[] { "" }, -1, Color.Empty, Color.Empty, new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))));
            ListViewItem listViewItem2 = new ListViewItem(new string[] { "" }, -1, Color.Empty, Color.Empty, new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))));
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.timer1 = new Timer(this.components);
            this.timerReadContinuous = new Timer(this.components);
            this.timerWiFiSetting = new Timer(this.components);
            this.openFileDialog1 = new OpenFileDialog();
            this.menuStrip1 = new MenuStrip();
            this.Setting = new ToolStripMenuItem();
            this.setWiFiSettingToolStripMenuItem = new ToolStripMenuItem();
            this.averageValueToolStripMenuItem = new ToolStripMenuItem();
            this.ToolStripMenuItemHelp = new ToolStripMenuItem();
            this.ToolStripMenuItemVideoTutorial = new ToolStripMenuItem();
            this.ToolStripMenuItemManual = new ToolStripMenuItem();
            this.ToolStripMenuItemSupport = new ToolStripMenuItem();
            this.timerEndSendCheck = new Timer(this.components);
            this.timerDateTimeUpdate = new Timer(this.components);
            this.imageList1 = new ImageList(this.components);
            this.textBox1 = new TextBox();
            this.btnStart = new Button();
            this.btnPause = new Button();
            this.listViewData = new ListView();
            this.btnStop = new Button();
            this.label12 = new Label();
            this.textBoxWiFiName = new TextBox();
            this.label13 = new Label();
            this.textBoxWiFiIP = new TextBox();
            this.listViewAlarm = new ListView();
            this.label3 = new Label();
            this.label4 = new Label();
            this.groupBoxDataFilter = new GroupBox();
            this.checkBoxAverage = new CheckBox();
            this.textBoxFilterMaxHum = new TextBox();
            this.btnDrawChart = new Button();
            this.textBoxFilterMinHum = new TextBox();
            this.textBoxFilterMaxTemp = new TextBox();
            this.textBoxFilterMinTemp = new TextBox();
            this.label17 = new Label();
            this.label16 = new Label();
            this.label11 = new Label();
            this.label10 = new Label();
            this.checkBoxHumFilterData = new CheckBox();
            this.checkBoxTempFilterData = new CheckBox();
            this.textBoxDataFilterStartDate = new TextBox();
            this.label24 = new Label();
            this.label25 = new Label();
            this.textBoxDataFilterEndTime = new TextBox();
            this.textBoxDataFilterStartTime = new TextBox();
            this.checkBoxTimeFilterData = new CheckBox();
            this.btnApplyFilter = new Button();
            this.label6 = new Label();
            this.label5 = new Label();
            this.checkBoxDateFilterData = new CheckBox();
            this.textBoxDataFilterEndDate = new TextBox();
            this.groupBox1 = new GroupBox();
            this.textBoxAlarmFilterStartDate = new TextBox();
            this.label26 = new Label();
            this.label27 = new Label();
            this.textBoxAlarmFilterEndTime = new TextBox();
            this.textBoxAlarmFilterStartTime = new TextBox();
            this.checkBoxTimeFilterAlarm = new CheckBox();
            this.btnApplyAlarmFilter = new Button();
            this.label28 = new Label();
            this.label29 = new Label();
            this.checkBoxDateFilterAlarm = new CheckBox();
            this.textBoxAlarmFilterEndDate = new TextBox();
            this.groupBoxReadData = new GroupBox();
            this.buttonSendAlarm = new Button();
            this.textBoxEndDate = new TextBox();
            this.label20 = new Label();
            this.textBoxStartDate = new TextBox();
            this.label19 = new Label();
            this.btnSend = new Button();
            this.groupBox2 = new GroupBox();
            this.btmSelectFile = new Button();
            this.textBoxFilePath = new TextBox();
            this.reportItems = new ListView();
            this.groupBox3 = new GroupBox();
            this.lblAnchor = new Label();
            this.buttonSendToSTM32 = new Button();
            this.buttonAnalyzeHex = new Button();
            this.labelStatus = new Label();
            this.buttonSaveBinary = new Button();
            this.btnSelectHexFile = new Button();
            this.textBoxHexFilePath = new TextBox();
            this.buttonShowBinaryInfo = new Button();
            this.buttonTestConversion = new Button();
            this.buttonShowHexContent = new Button();
            this.groupBoxPrintData = new GroupBox();
            this.btnPrintPreview = new Button();
            this.btnExportDataAsCSV = new Button();
            this.btnDrawReport = new Button();
            this.groupBox4 = new GroupBox();
            this.btnExportAlarmAsCSV = new Button();
            this.btnPrintPreviewAlarm = new Button();
            this.label1 = new Label();
            this.labelConnectionState = new Label();
            this.labelDateTime = new Label();
            this.labelTime = new Label();
            this.panel1 = new Panel();
            this.menuStrip1.SuspendLayout();
            this.groupBoxDataFilter.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBoxReadData.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxPrintData.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerReadContinuous
            // 
            this.timerReadContinuous.Interval = 5000;
            this.timerReadContinuous.Tick += new System.EventHandler(this.timerReadContinuous_Tick);
            // 
            // timerWiFiSetting
            // 
            this.timerWiFiSetting.Enabled = true;
            this.timerWiFiSetting.Interval = 1000;
            this.timerWiFiSetting.Tick += new System.EventHandler(this.timerWiFiSetting_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new Size(24, 24);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.Setting,
            this.ToolStripMenuItemHelp});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(2054, 33);
            this.menuStrip1.TabIndex = 87;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.ItemClicked += new ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            // 
            // Setting
            // 
            this.Setting.DropDownItems.AddRange(new ToolStripItem[] {
            this.setWiFiSettingToolStripMenuItem,
            this.averageValueToolStripMenuItem});
            this.Setting.Name = "Setting";
            this.Setting.RightToLeft = RightToLeft.No;
            this.Setting.Size = new Size(90, 29);
            this.Setting.Text = "تنظیمات";
            // 
            // setWiFiSettingToolStripMenuItem
            // 
            this.setWiFiSettingToolStripMenuItem.Enabled = false;
            this.setWiFiSettingToolStripMenuItem.Name = "setWiFiSettingToolStripMenuItem";
            this.setWiFiSettingToolStripMenuItem.Size = new Size(277, 30);
            this.setWiFiSettingToolStripMenuItem.Text = "تنظیمات وای فای";
            this.setWiFiSettingToolStripMenuItem.Click += new System.EventHandler(this.setWiFiSettingToolStripMenuItem_Click);
            // 
            // averageValueToolStripMenuItem
            // 
            this.averageValueToolStripMenuItem.Name = "averageValueToolStripMenuItem";
            this.averageValueToolStripMenuItem.Size = new Size(277, 30);
            this.averageValueToolStripMenuItem.Text = "تنظیم عدد طولی نمودار";
            this.averageValueToolStripMenuItem.Click += new System.EventHandler(this.averageValueToolStripMenuItem_Click);
            // 
            // ToolStripMenuItemHelp
            // 
            this.ToolStripMenuItemHelp.DropDownItems.AddRange(new ToolStripItem[] {
            this.ToolStripMenuItemVideoTutorial,
            this.ToolStripMenuItemManual,
            this.ToolStripMenuItemSupport});
            this.ToolStripMenuItemHelp.Name = "ToolStripMenuItemHelp";
            this.ToolStripMenuItemHelp.Size = new Size(69, 29);
            this.ToolStripMenuItemHelp.Text = "راهنما";
            // 
            // ToolStripMenuItemVideoTutorial
            // 
            this.ToolStripMenuItemVideoTutorial.Name = "ToolStripMenuItemVideoTutorial";
            this.ToolStripMenuItemVideoTutorial.Size = new Size(223, 30);
            this.ToolStripMenuItemVideoTutorial.Text = "فیلم آموزشی";
            this.ToolStripMenuItemVideoTutorial.Click += new System.EventHandler(this.ToolStripMenuItemVideoTutorial_Click);
            // 
            // ToolStripMenuItemManual
            // 
            this.ToolStripMenuItemManual.Name = "ToolStripMenuItemManual";
            this.ToolStripMenuItemManual.Size = new Size(223, 30);
            this.ToolStripMenuItemManual.Text = "دفترچه راهنما";
            this.ToolStripMenuItemManual.Click += new System.EventHandler(this.ToolStripMenuItemManual_Click);
            // 
            // ToolStripMenuItemSupport
            // 
            this.ToolStripMenuItemSupport.Name = "ToolStripMenuItemSupport";
            this.ToolStripMenuItemSupport.Size = new Size(223, 30);
            this.ToolStripMenuItemSupport.Text = "پشتیبانی و تماس";
            this.ToolStripMenuItemSupport.Click += new System.EventHandler(this.ToolStripMenuItemSupport_Click);
            // 
            // timerEndSendCheck
            // 
            this.timerEndSendCheck.Tick += new System.EventHandler(this.timerEndSendCheck_Tick);
            // 
            // timerDateTimeUpdate
            // 
            this.timerDateTimeUpdate.Enabled = true;
            this.timerDateTimeUpdate.Interval = 700;
            this.timerDateTimeUpdate.Tick += new System.EventHandler(this.timerDateTimeUpdate_Tick);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new Size(16, 16);
            this.imageList1.TransparentColor = Color.Transparent;
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(567, 10);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(180, 24);
            this.textBox1.TabIndex = 107;
            this.textBox1.Visible = false;
            // 
            // btnStart
            // 
            this.btnStart.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnStart.Location = new Point(1585, 192);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new Size(253, 60);
            this.btnStart.TabIndex = 108;
            this.btnStart.Text = "متصل شدن به دستگاه";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // btnPause
            // 
            this.btnPause.Location = new Point(753, 10);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new Size(78, 26);
            this.btnPause.TabIndex = 109;
            this.btnPause.Text = "Pause";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Visible = false;
            // 
            // listViewData
            // 
            this.listViewData.BackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.listViewData.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.listViewData.Items.AddRange(new ListViewItem[] {
            listViewItem1});
            this.listViewData.Location = new Point(20, 60);
            this.listViewData.Name = "listViewData";
            this.listViewData.Size = new Size(740, 361);
            this.listViewData.TabIndex = 110;
            this.listViewData.UseCompatibleStateImageBehavior = false;
            // 
            // btnStop
            // 
            this.btnStop.Location = new Point(837, 6);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new Size(66, 35);
            this.btnStop.TabIndex = 111;
            this.btnStop.Text = "Stop";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Visible = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.label12.Location = new Point(1897, 73);
            this.label12.Name = "label12";
            this.label12.RightToLeft = RightToLeft.Yes;
            this.label12.Size = new Size(114, 38);
            this.label12.TabIndex = 112;
            this.label12.Text = "نام وای فای:";
            // 
            // textBoxWiFiName
            // 
            this.textBoxWiFiName.BackColor = Color.Tomato;
            this.textBoxWiFiName.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.textBoxWiFiName.ForeColor = SystemColors.WindowText;
            this.textBoxWiFiName.Location = new Point(1575, 74);
            this.textBoxWiFiName.Name = "textBoxWiFiName";
            this.textBoxWiFiName.ReadOnly = true;
            this.textBoxWiFiName.Size = new Size(316, 35);
            this.textBoxWiFiName.TabIndex = 113;
            this.textBoxWiFiName.TextAlign = HorizontalAlignment.Center;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.label13.Location = new Point(1894, 135);
            this.label13.Name = "label13";
            this.label13.RightToLeft = RightToLeft.Yes;
            this.label13.Size = new Size(120, 38);
            this.label13.TabIndex = 114;
            this.label13.Text = "IP وای فای:";
            // 
            // textBoxWiFiIP
            // 
            this.textBoxWiFiIP.BackColor = Color.Tomato;
            this.textBoxWiFiIP.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.textBoxWiFiIP.ForeColor = SystemColors.WindowText;
            this.textBoxWiFiIP.Location = new Point(1575, 139);
            this.textBoxWiFiIP.Name = "textBoxWiFiIP";
            this.textBoxWiFiIP.ReadOnly = true;
            this.textBoxWiFiIP.Size = new Size(318, 35);
            this.textBoxWiFiIP.TabIndex = 115;
            this.textBoxWiFiIP.TextAlign = HorizontalAlignment.Center;
            // 
            // listViewAlarm
            // 
            this.listViewAlarm.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.listViewAlarm.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.listViewAlarm.Items.AddRange(new ListViewItem[] {
            listViewItem2});
            this.listViewAlarm.Location = new Point(776, 62);
            this.listViewAlarm.Name = "listViewAlarm";
            this.listViewAlarm.Size = new Size(793, 359);
            this.listViewAlarm.TabIndex = 116;
            this.listViewAlarm.UseCompatibleStateImageBehavior = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("B Nazanin", 16F, FontStyle.Bold);
            this.label3.ForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.label3.Location = new Point(344, 6);
            this.label3.Name = "label3";
            this.label3.RightToLeft = RightToLeft.Yes;
            this.label3.Size = new Size(178, 51);
            this.label3.TabIndex = 117;
            this.label3.Text = "جدول داده ها:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("B Nazanin", 16F, FontStyle.Bold);
            this.label4.ForeColor = Color.DarkRed;
            this.label4.Location = new Point(1075, 1);
            this.label4.Name = "label4";
            this.label4.RightToLeft = RightToLeft.Yes;
            this.label4.Size = new Size(198, 51);
            this.label4.TabIndex = 118;
            this.label4.Text = "جدول هشدارها:";
            // 
            // groupBoxDataFilter
            // 
            this.groupBoxDataFilter.BackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.groupBoxDataFilter.Controls.Add(this.checkBoxAverage);
            this.groupBoxDataFilter.Controls.Add(this.textBoxFilterMaxHum);
            this.groupBoxDataFilter.Controls.Add(this.btnDrawChart);
            this.groupBoxDataFilter.Controls.Add(this.textBoxFilterMinHum);
            this.groupBoxDataFilter.Controls.Add(this.textBoxFilterMaxTemp);
            this.groupBoxDataFilter.Controls.Add(this.textBoxFilterMinTemp);
            this.groupBoxDataFilter.Controls.Add(this.label17);
            this.groupBoxDataFilter.Controls.Add(this.label16);
            this.groupBoxDataFilter.Controls.Add(this.label11);
            this.groupBoxDataFilter.Controls.Add(this.label10);
            this.groupBoxDataFilter.Controls.Add(this.checkBoxHumFilterData);
            this.groupBoxDataFilter.Controls.Add(this.checkBoxTempFilterData);
            this.groupBoxDataFilter.Controls.Add(this.textBoxDataFilterStartDate);
            this.groupBoxDataFilter.Controls.Add(this.label24);
            this.groupBoxDataFilter.Controls.Add(this.label25);
            this.groupBoxDataFilter.Controls.Add(this.textBoxDataFilterEndTime);
            this.groupBoxDataFilter.Controls.Add(this.textBoxDataFilterStartTime);
            this.groupBoxDataFilter.Controls.Add(this.checkBoxTimeFilterData);
            this.groupBoxDataFilter.Controls.Add(this.btnApplyFilter);
            this.groupBoxDataFilter.Controls.Add(this.label6);
            this.groupBoxDataFilter.Controls.Add(this.label5);
            this.groupBoxDataFilter.Controls.Add(this.checkBoxDateFilterData);
            this.groupBoxDataFilter.Controls.Add(this.textBoxDataFilterEndDate);
            this.groupBoxDataFilter.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.groupBoxDataFilter.Location = new Point(26, 434);
            this.groupBoxDataFilter.Name = "groupBoxDataFilter";
            this.groupBoxDataFilter.RightToLeft = RightToLeft.Yes;
            this.groupBoxDataFilter.Size = new Size(734, 435);
            this.groupBoxDataFilter.TabIndex = 119;
            this.groupBoxDataFilter.TabStop = false;
            this.groupBoxDataFilter.Text = "گزینش داده ها";
            // 
            // checkBoxAverage
            // 
            this.checkBoxAverage.AutoSize = true;
            this.checkBoxAverage.Location = new Point(275, 301);
            this.checkBoxAverage.Name = "checkBoxAverage";
            this.checkBoxAverage.Size = new Size(241, 48);
            this.checkBoxAverage.TabIndex = 86;
            this.checkBoxAverage.Text = "اعمال میانگین گیری";
            this.checkBoxAverage.UseVisualStyleBackColor = true;
            this.checkBoxAverage.CheckStateChanged += new System.EventHandler(this.checkBoxAverage_CheckedChanged);
            // 
            // textBoxFilterMaxHum
            // 
            this.textBoxFilterMaxHum.BackColor = Color.Beige;
            this.textBoxFilterMaxHum.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.textBoxFilterMaxHum.Location = new Point(10, 242);
            this.textBoxFilterMaxHum.MaxLength = 5;
            this.textBoxFilterMaxHum.Name = "textBoxFilterMaxHum";
            this.textBoxFilterMaxHum.Size = new Size(120, 46);
            this.textBoxFilterMaxHum.TabIndex = 85;
            this.textBoxFilterMaxHum.TextAlign = HorizontalAlignment.Center;
            this.textBoxFilterMaxHum.Leave += new System.EventHandler(this.textBoxFilterMaxHum_Leave);
            // 
            // btnDrawChart
            // 
            this.btnDrawChart.BackColor = SystemColors.ControlLightLight;
            this.btnDrawChart.Enabled = false;
            this.btnDrawChart.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnDrawChart.Location = new Point(12, 366);
            this.btnDrawChart.Name = "btnDrawChart";
            this.btnDrawChart.Size = new Size(344, 60);
            this.btnDrawChart.TabIndex = 91;
            this.btnDrawChart.Text = "رسم و چاپ نمودار طبق گزینش";
            this.btnDrawChart.UseVisualStyleBackColor = false;
            this.btnDrawChart.Click += new System.EventHandler(this.btnDrawChart_Click);
            // 
            // textBoxFilterMinHum
            // 
            this.textBoxFilterMinHum.BackColor = Color.Bisque;
            this.textBoxFilterMinHum.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.textBoxFilterMinHum.Location = new Point(303, 240);
            this.textBoxFilterMinHum.MaxLength = 5;
            this.textBoxFilterMinHum.Name = "textBoxFilterMinHum";
            this.textBoxFilterMinHum.Size = new Size(120, 46);
            this.textBoxFilterMinHum.TabIndex = 84;
            this.textBoxFilterMinHum.TextAlign = HorizontalAlignment.Center;
            this.textBoxFilterMinHum.TextChanged += new System.EventHandler(this.textBoxFilterMinHum_TextChanged);
            this.textBoxFilterMinHum.Leave += new System.EventHandler(this.textBoxFilterMinHum_Leave);
            // 
            // textBoxFilterMaxTemp
            // 
            this.textBoxFilterMaxTemp.BackColor = Color.Beige;
            this.textBoxFilterMaxTemp.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.textBoxFilterMaxTemp.Location = new Point(10, 174);
            this.textBoxFilterMaxTemp.MaxLength = 5;
            this.textBoxFilterMaxTemp.Name = "textBoxFilterMaxTemp";
            this.textBoxFilterMaxTemp.Size = new Size(120, 46);
            this.textBoxFilterMaxTemp.TabIndex = 83;
            this.textBoxFilterMaxTemp.TextAlign = HorizontalAlignment.Center;
            this.textBoxFilterMaxTemp.KeyPress += new KeyPressEventHandler(this.textBoxFilterMaxTemp_KeyPress);
            this.textBoxFilterMaxTemp.Leave += new System.EventHandler(this.textBoxFilterMaxTemp_Leave);
            // 
            // textBoxFilterMinTemp
            // 
            this.textBoxFilterMinTemp.BackColor = Color.Bisque;
            this.textBoxFilterMinTemp.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.textBoxFilterMinTemp.Location = new Point(303, 173);
            this.textBoxFilterMinTemp.MaxLength = 5;
            this.textBoxFilterMinTemp.Name = "textBoxFilterMinTemp";
            this.textBoxFilterMinTemp.RightToLeft = RightToLeft.No;
            this.textBoxFilterMinTemp.Size = new Size(120, 46);
            this.textBoxFilterMinTemp.TabIndex = 82;
            this.textBoxFilterMinTemp.TextAlign = HorizontalAlignment.Center;
            this.textBoxFilterMinTemp.KeyPress += new KeyPressEventHandler(this.textBoxFilterMinTemp_KeyPress);
            this.textBoxFilterMinTemp.Leave += new System.EventHandler(this.textBoxFilterMinTemp_Leave);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label17.Location = new Point(143, 244);
            this.label17.Name = "label17";
            this.label17.RightToLeft = RightToLeft.Yes;
            this.label17.Size = new Size(96, 44);
            this.label17.TabIndex = 81;
            this.label17.Text = "حداکثر:";
            this.label17.TextAlign = ContentAlignment.TopCenter;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label16.Location = new Point(430, 243);
            this.label16.Name = "label16";
            this.label16.RightToLeft = RightToLeft.Yes;
            this.label16.Size = new Size(89, 44);
            this.label16.TabIndex = 80;
            this.label16.Text = "حداقل:";
            this.label16.TextAlign = ContentAlignment.TopCenter;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label11.Location = new Point(144, 175);
            this.label11.Name = "label11";
            this.label11.RightToLeft = RightToLeft.Yes;
            this.label11.Size = new Size(96, 44);
            this.label11.TabIndex = 79;
            this.label11.Text = "حداکثر:";
            this.label11.TextAlign = ContentAlignment.TopCenter;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label10.Location = new Point(430, 176);
            this.label10.Name = "label10";
            this.label10.RightToLeft = RightToLeft.Yes;
            this.label10.Size = new Size(89, 44);
            this.label10.TabIndex = 78;
            this.label10.Text = "حداقل:";
            this.label10.TextAlign = ContentAlignment.TopCenter;
            // 
            // checkBoxHumFilterData
            // 
            this.checkBoxHumFilterData.AutoSize = true;
            this.checkBoxHumFilterData.Location = new Point(590, 241);
            this.checkBoxHumFilterData.Name = "checkBoxHumFilterData";
            this.checkBoxHumFilterData.Size = new Size(112, 48);
            this.checkBoxHumFilterData.TabIndex = 77;
            this.checkBoxHumFilterData.Text = "رطوبت";
            this.checkBoxHumFilterData.UseVisualStyleBackColor = true;
            this.checkBoxHumFilterData.CheckStateChanged += new System.EventHandler(this.checkBoxHumFilterData_CheckStateChanged);
            // 
            // checkBoxTempFilterData
            // 
            this.checkBoxTempFilterData.AutoSize = true;
            this.checkBoxTempFilterData.Location = new Point(626, 174);
            this.checkBoxTempFilterData.Name = "checkBoxTempFilterData";
            this.checkBoxTempFilterData.Size = new Size(76, 48);
            this.checkBoxTempFilterData.TabIndex = 76;
            this.checkBoxTempFilterData.Text = "دما";
            this.checkBoxTempFilterData.UseVisualStyleBackColor = true;
            this.checkBoxTempFilterData.CheckStateChanged += new System.EventHandler(this.checkBoxTempFilterData_CheckStateChanged);
            // 
            // textBoxDataFilterStartDate
            // 
            this.textBoxDataFilterStartDate.BackColor = Color.Bisque;
            this.textBoxDataFilterStartDate.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.textBoxDataFilterStartDate.Location = new Point(306, 43);
            this.textBoxDataFilterStartDate.Name = "textBoxDataFilterStartDate";
            this.textBoxDataFilterStartDate.ReadOnly = true;
            this.textBoxDataFilterStartDate.Size = new Size(120, 46);
            this.textBoxDataFilterStartDate.TabIndex = 75;
            this.textBoxDataFilterStartDate.TextAlign = HorizontalAlignment.Center;
            this.textBoxDataFilterStartDate.Click += new System.EventHandler(this.textBoxDataFilterStartDate_Click);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label24.Location = new Point(430, 105);
            this.label24.Name = "label24";
            this.label24.RightToLeft = RightToLeft.Yes;
            this.label24.Size = new Size(149, 44);
            this.label24.TabIndex = 74;
            this.label24.Text = "ساعت شروع:";
            this.label24.TextAlign = ContentAlignment.TopCenter;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label25.Location = new Point(140, 104);
            this.label25.Name = "label25";
            this.label25.RightToLeft = RightToLeft.Yes;
            this.label25.Size = new Size(139, 44);
            this.label25.TabIndex = 73;
            this.label25.Text = "ساعت پایان:";
            this.label25.TextAlign = ContentAlignment.TopCenter;
            // 
            // textBoxDataFilterEndTime
            // 
            this.textBoxDataFilterEndTime.BackColor = Color.Beige;
            this.textBoxDataFilterEndTime.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.textBoxDataFilterEndTime.Location = new Point(10, 105);
            this.textBoxDataFilterEndTime.Name = "textBoxDataFilterEndTime";
            this.textBoxDataFilterEndTime.Size = new Size(120, 46);
            this.textBoxDataFilterEndTime.TabIndex = 72;
            this.textBoxDataFilterEndTime.TextAlign = HorizontalAlignment.Center;
            this.textBoxDataFilterEndTime.Click += new System.EventHandler(this.textBoxDataFilterEndTime_Click);
            // 
            // textBoxDataFilterStartTime
            // 
            this.textBoxDataFilterStartTime.BackColor = Color.Bisque;
            this.textBoxDataFilterStartTime.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.textBoxDataFilterStartTime.Location = new Point(303, 105);
            this.textBoxDataFilterStartTime.Name = "textBoxDataFilterStartTime";
            this.textBoxDataFilterStartTime.Size = new Size(120, 46);
            this.textBoxDataFilterStartTime.TabIndex = 71;
            this.textBoxDataFilterStartTime.TextAlign = HorizontalAlignment.Center;
            this.textBoxDataFilterStartTime.Click += new System.EventHandler(this.textBoxDataFilterStartTime_Click);
            // 
            // checkBoxTimeFilterData
            // 
            this.checkBoxTimeFilterData.AutoSize = true;
            this.checkBoxTimeFilterData.Location = new Point(596, 106);
            this.checkBoxTimeFilterData.Name = "checkBoxTimeFilterData";
            this.checkBoxTimeFilterData.Size = new Size(106, 48);
            this.checkBoxTimeFilterData.TabIndex = 70;
            this.checkBoxTimeFilterData.Text = "ساعت";
            this.checkBoxTimeFilterData.UseVisualStyleBackColor = true;
            this.checkBoxTimeFilterData.CheckStateChanged += new System.EventHandler(this.checkBoxTimeFilterData_CheckStateChanged);
            // 
            // btnApplyFilter
            // 
            this.btnApplyFilter.BackColor = SystemColors.ControlLightLight;
            this.btnApplyFilter.Enabled = false;
            this.btnApplyFilter.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnApplyFilter.Location = new Point(513, 366);
            this.btnApplyFilter.Name = "btnApplyFilter";
            this.btnApplyFilter.Size = new Size(171, 60);
            this.btnApplyFilter.TabIndex = 68;
            this.btnApplyFilter.Text = "اعمال گزینش";
            this.btnApplyFilter.UseVisualStyleBackColor = false;
            this.btnApplyFilter.Click += new System.EventHandler(this.btnApplyFilter_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label6.Location = new Point(430, 44);
            this.label6.Name = "label6";
            this.label6.RightToLeft = RightToLeft.Yes;
            this.label6.Size = new Size(141, 44);
            this.label6.TabIndex = 69;
            this.label6.Text = "تاریخ شروع:";
            this.label6.TextAlign = ContentAlignment.TopCenter;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label5.Location = new Point(140, 42);
            this.label5.Name = "label5";
            this.label5.RightToLeft = RightToLeft.Yes;
            this.label5.Size = new Size(131, 44);
            this.label5.TabIndex = 68;
            this.label5.Text = "تاریخ پایان:";
            this.label5.TextAlign = ContentAlignment.TopCenter;
            // 
            // checkBoxDateFilterData
            // 
            this.checkBoxDateFilterData.AutoSize = true;
            this.checkBoxDateFilterData.Location = new Point(604, 44);
            this.checkBoxDateFilterData.Name = "checkBoxDateFilterData";
            this.checkBoxDateFilterData.Size = new Size(98, 48);
            this.checkBoxDateFilterData.TabIndex = 0;
            this.checkBoxDateFilterData.Text = "تاریخ";
            this.checkBoxDateFilterData.UseVisualStyleBackColor = true;
            this.checkBoxDateFilterData.CheckStateChanged += new System.EventHandler(this.checkBoxDateFilterData_CheckStateChanged);
            // 
            // textBoxDataFilterEndDate
            // 
            this.textBoxDataFilterEndDate.BackColor = Color.Beige;
            this.textBoxDataFilterEndDate.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.textBoxDataFilterEndDate.Location = new Point(10, 42);
            this.textBoxDataFilterEndDate.Name = "textBoxDataFilterEndDate";
            this.textBoxDataFilterEndDate.Size = new Size(120, 46);
            this.textBoxDataFilterEndDate.TabIndex = 61;
            this.textBoxDataFilterEndDate.TextAlign = HorizontalAlignment.Center;
            this.textBoxDataFilterEndDate.Click += new System.EventHandler(this.textBoxOutEnd_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.groupBox1.Controls.Add(this.textBoxAlarmFilterStartDate);
            this.groupBox1.Controls.Add(this.label26);
            this.groupBox1.Controls.Add(this.label27);
            this.groupBox1.Controls.Add(this.textBoxAlarmFilterEndTime);
            this.groupBox1.Controls.Add(this.textBoxAlarmFilterStartTime);
            this.groupBox1.Controls.Add(this.checkBoxTimeFilterAlarm);
            this.groupBox1.Controls.Add(this.btnApplyAlarmFilter);
            this.groupBox1.Controls.Add(this.label28);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.checkBoxDateFilterAlarm);
            this.groupBox1.Controls.Add(this.textBoxAlarmFilterEndDate);
            this.groupBox1.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.groupBox1.Location = new Point(776, 437);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = RightToLeft.Yes;
            this.groupBox1.Size = new Size(793, 432);
            this.groupBox1.TabIndex = 121;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "گزینش هشدارها";
            // 
            // textBoxAlarmFilterStartDate
            // 
            this.textBoxAlarmFilterStartDate.BackColor = Color.Bisque;
            this.textBoxAlarmFilterStartDate.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.textBoxAlarmFilterStartDate.Location = new Point(293, 65);
            this.textBoxAlarmFilterStartDate.Name = "textBoxAlarmFilterStartDate";
            this.textBoxAlarmFilterStartDate.ReadOnly = true;
            this.textBoxAlarmFilterStartDate.Size = new Size(120, 46);
            this.textBoxAlarmFilterStartDate.TabIndex = 75;
            this.textBoxAlarmFilterStartDate.TextAlign = HorizontalAlignment.Center;
            this.textBoxAlarmFilterStartDate.Click += new System.EventHandler(this.textBoxAlarmFilterStartDate_Click);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label26.Location = new Point(418, 134);
            this.label26.Name = "label26";
            this.label26.RightToLeft = RightToLeft.Yes;
            this.label26.Size = new Size(149, 44);
            this.label26.TabIndex = 74;
            this.label26.Text = "ساعت شروع:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label27.Location = new Point(144, 130);
            this.label27.Name = "label27";
            this.label27.RightToLeft = RightToLeft.Yes;
            this.label27.Size = new Size(139, 44);
            this.label27.TabIndex = 73;
            this.label27.Text = "ساعت پایان:";
            // 
            // textBoxAlarmFilterEndTime
            // 
            this.textBoxAlarmFilterEndTime.BackColor = Color.Beige;
            this.textBoxAlarmFilterEndTime.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.textBoxAlarmFilterEndTime.Location = new Point(13, 133);
            this.textBoxAlarmFilterEndTime.Name = "textBoxAlarmFilterEndTime";
            this.textBoxAlarmFilterEndTime.Size = new Size(120, 46);
            this.textBoxAlarmFilterEndTime.TabIndex = 72;
            this.textBoxAlarmFilterEndTime.TextAlign = HorizontalAlignment.Center;
            this.textBoxAlarmFilterEndTime.Click += new System.EventHandler(this.textBoxAlarmFilterEndTime_Click);
            // 
            // textBoxAlarmFilterStartTime
            // 
            this.textBoxAlarmFilterStartTime.BackColor = Color.Bisque;
            this.textBoxAlarmFilterStartTime.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.textBoxAlarmFilterStartTime.Location = new Point(292, 134);
            this.textBoxAlarmFilterStartTime.Name = "textBoxAlarmFilterStartTime";
            this.textBoxAlarmFilterStartTime.Size = new Size(120, 46);
            this.textBoxAlarmFilterStartTime.TabIndex = 71;
            this.textBoxAlarmFilterStartTime.TextAlign = HorizontalAlignment.Center;
            this.textBoxAlarmFilterStartTime.Click += new System.EventHandler(this.textBoxAlarmFilterStartTime_Click);
            // 
            // checkBoxTimeFilterAlarm
            // 
            this.checkBoxTimeFilterAlarm.AutoSize = true;
            this.checkBoxTimeFilterAlarm.Location = new Point(616, 135);
            this.checkBoxTimeFilterAlarm.Name = "checkBoxTimeFilterAlarm";
            this.checkBoxTimeFilterAlarm.Size = new Size(106, 48);
            this.checkBoxTimeFilterAlarm.TabIndex = 70;
            this.checkBoxTimeFilterAlarm.Text = "ساعت";
            this.checkBoxTimeFilterAlarm.UseVisualStyleBackColor = true;
            this.checkBoxTimeFilterAlarm.CheckStateChanged += new System.EventHandler(this.checkBoxTimeFilterAlarm_CheckStateChanged);
            // 
            // btnApplyAlarmFilter
            // 
            this.btnApplyAlarmFilter.BackColor = SystemColors.ControlLightLight;
            this.btnApplyAlarmFilter.Enabled = false;
            this.btnApplyAlarmFilter.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnApplyAlarmFilter.Location = new Point(307, 337);
            this.btnApplyAlarmFilter.Name = "btnApplyAlarmFilter";
            this.btnApplyAlarmFilter.Size = new Size(171, 60);
            this.btnApplyAlarmFilter.TabIndex = 68;
            this.btnApplyAlarmFilter.Text = "اعمال گزینش";
            this.btnApplyAlarmFilter.UseVisualStyleBackColor = false;
            this.btnApplyAlarmFilter.Click += new System.EventHandler(this.btnApplyAlarmFilter_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label28.Location = new Point(427, 66);
            this.label28.Name = "label28";
            this.label28.RightToLeft = RightToLeft.Yes;
            this.label28.Size = new Size(141, 44);
            this.label28.TabIndex = 69;
            this.label28.Text = "تاریخ شروع:";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label29.Location = new Point(145, 70);
            this.label29.Name = "label29";
            this.label29.RightToLeft = RightToLeft.Yes;
            this.label29.Size = new Size(131, 44);
            this.label29.TabIndex = 68;
            this.label29.Text = "تاریخ پایان:";
            // 
            // checkBoxDateFilterAlarm
            // 
            this.checkBoxDateFilterAlarm.AutoSize = true;
            this.checkBoxDateFilterAlarm.Location = new Point(623, 70);
            this.checkBoxDateFilterAlarm.Name = "checkBoxDateFilterAlarm";
            this.checkBoxDateFilterAlarm.Size = new Size(98, 48);
            this.checkBoxDateFilterAlarm.TabIndex = 0;
            this.checkBoxDateFilterAlarm.Text = "تاریخ";
            this.checkBoxDateFilterAlarm.UseVisualStyleBackColor = true;
            this.checkBoxDateFilterAlarm.CheckStateChanged += new System.EventHandler(this.checkBoxDateFilterAlarm_CheckStateChanged);
            // 
            // textBoxAlarmFilterEndDate
            // 
            this.textBoxAlarmFilterEndDate.BackColor = Color.Beige;
            this.textBoxAlarmFilterEndDate.Font = new Font("B Nazanin", 12F, FontStyle.Bold);
            this.textBoxAlarmFilterEndDate.Location = new Point(14, 64);
            this.textBoxAlarmFilterEndDate.Name = "textBoxAlarmFilterEndDate";
            this.textBoxAlarmFilterEndDate.Size = new Size(120, 46);
            this.textBoxAlarmFilterEndDate.TabIndex = 61;
            this.textBoxAlarmFilterEndDate.TextAlign = HorizontalAlignment.Center;
            this.textBoxAlarmFilterEndDate.Click += new System.EventHandler(this.textBoxAlarmFilterEndDate_Click);
            // 
            // groupBoxReadData
            // 
            this.groupBoxReadData.BackColor = Color.PaleTurquoise;
            this.groupBoxReadData.Controls.Add(this.buttonSendAlarm);
            this.groupBoxReadData.Controls.Add(this.textBoxEndDate);
            this.groupBoxReadData.Controls.Add(this.label20);
            this.groupBoxReadData.Controls.Add(this.textBoxStartDate);
            this.groupBoxReadData.Controls.Add(this.label19);
            this.groupBoxReadData.Controls.Add(this.btnSend);
            this.groupBoxReadData.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.groupBoxReadData.Location = new Point(1585, 364);
            this.groupBoxReadData.Name = "groupBoxReadData";
            this.groupBoxReadData.RightToLeft = RightToLeft.Yes;
            this.groupBoxReadData.Size = new Size(422, 307);
            this.groupBoxReadData.TabIndex = 122;
            this.groupBoxReadData.TabStop = false;
            this.groupBoxReadData.Text = "دریافت اطلاعات از دستگاه";
            // 
            // buttonSendAlarm
            // 
            this.buttonSendAlarm.BackColor = SystemColors.Control;
            this.buttonSendAlarm.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.buttonSendAlarm.Location = new Point(19, 217);
            this.buttonSendAlarm.Name = "buttonSendAlarm";
            this.buttonSendAlarm.Size = new Size(171, 60);
            this.buttonSendAlarm.TabIndex = 66;
            this.buttonSendAlarm.Text = "دریافت هشدارها";
            this.buttonSendAlarm.UseVisualStyleBackColor = false;
            this.buttonSendAlarm.Click += new System.EventHandler(this.buttonSendAlarm_Click);
            // 
            // textBoxEndDate
            // 
            this.textBoxEndDate.BackColor = Color.MediumTurquoise;
            this.textBoxEndDate.Font = new Font("B Nazanin", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.textBoxEndDate.Location = new Point(7, 144);
            this.textBoxEndDate.Name = "textBoxEndDate";
            this.textBoxEndDate.ReadOnly = true;
            this.textBoxEndDate.RightToLeft = RightToLeft.Yes;
            this.textBoxEndDate.Size = new Size(224, 58);
            this.textBoxEndDate.TabIndex = 58;
            this.textBoxEndDate.TextAlign = HorizontalAlignment.Center;
            this.textBoxEndDate.Click += new System.EventHandler(this.textBoxEndDate_Click);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new Font("B Nazanin", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label20.Location = new Point(247, 143);
            this.label20.Name = "label20";
            this.label20.RightToLeft = RightToLeft.Yes;
            this.label20.Size = new Size(166, 57);
            this.label20.TabIndex = 57;
            this.label20.Text = "تاریخ پایان:";
            // 
            // textBoxStartDate
            // 
            this.textBoxStartDate.BackColor = Color.Khaki;
            this.textBoxStartDate.Font = new Font("B Nazanin", 16F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.textBoxStartDate.Location = new Point(7, 66);
            this.textBoxStartDate.Name = "textBoxStartDate";
            this.textBoxStartDate.ReadOnly = true;
            this.textBoxStartDate.RightToLeft = RightToLeft.Yes;
            this.textBoxStartDate.Size = new Size(224, 58);
            this.textBoxStartDate.TabIndex = 49;
            this.textBoxStartDate.TextAlign = HorizontalAlignment.Center;
            this.textBoxStartDate.Click += new System.EventHandler(this.textBoxStartDate_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new Font("B Nazanin", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label19.Location = new Point(234, 67);
            this.label19.Name = "label19";
            this.label19.RightToLeft = RightToLeft.Yes;
            this.label19.Size = new Size(179, 57);
            this.label19.TabIndex = 48;
            this.label19.Text = "تاریخ شروع:";
            // 
            // btnSend
            // 
            this.btnSend.BackColor = SystemColors.Control;
            this.btnSend.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnSend.Location = new Point(239, 217);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new Size(171, 60);
            this.btnSend.TabIndex = 24;
            this.btnSend.Text = "دریافت داده ها";
            this.btnSend.UseVisualStyleBackColor = false;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = Color.CornflowerBlue;
            this.groupBox2.Controls.Add(this.btmSelectFile);
            this.groupBox2.Controls.Add(this.textBoxFilePath);
            this.groupBox2.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.groupBox2.Location = new Point(1583, 699);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.RightToLeft = RightToLeft.Yes;
            this.groupBox2.Size = new Size(432, 161);
            this.groupBox2.TabIndex = 123;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "دریافت اطلاعات از فایل ذخیره شده";
            // 
            // btmSelectFile
            // 
            this.btmSelectFile.BackColor = SystemColors.Control;
            this.btmSelectFile.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btmSelectFile.Location = new Point(264, 68);
            this.btmSelectFile.Name = "btmSelectFile";
            this.btmSelectFile.Size = new Size(151, 60);
            this.btmSelectFile.TabIndex = 91;
            this.btmSelectFile.Text = "انتخاب فایل";
            this.btmSelectFile.UseVisualStyleBackColor = false;
            this.btmSelectFile.Click += new System.EventHandler(this.btmSelectFile_Click);
            // 
            // textBoxFilePath
            // 
            this.textBoxFilePath.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.textBoxFilePath.Location = new Point(9, 67);
            this.textBoxFilePath.Multiline = true;
            this.textBoxFilePath.Name = "textBoxFilePath";
            this.textBoxFilePath.RightToLeft = RightToLeft.No;
            this.textBoxFilePath.Size = new Size(234, 70);
            this.textBoxFilePath.TabIndex = 90;
            // 
            // reportItems
            // 
            this.reportItems.Location = new Point(144, 13);
            this.reportItems.Name = "reportItems";
            this.reportItems.Size = new Size(123, 40);
            this.reportItems.TabIndex = 125;
            this.reportItems.UseCompatibleStateImageBehavior = false;
            this.reportItems.Visible = false;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = Color.DarkCyan;
            this.groupBox3.Controls.Add(this.lblAnchor);
            this.groupBox3.Controls.Add(this.buttonSendToSTM32);
            this.groupBox3.Controls.Add(this.buttonAnalyzeHex);
            this.groupBox3.Controls.Add(this.labelStatus);
            this.groupBox3.Controls.Add(this.buttonSaveBinary);
            this.groupBox3.Controls.Add(this.btnSelectHexFile);
            this.groupBox3.Controls.Add(this.textBoxHexFilePath);
            this.groupBox3.Controls.Add(this.buttonShowBinaryInfo);
            this.groupBox3.Controls.Add(this.buttonTestConversion);
            this.groupBox3.Controls.Add(this.buttonShowHexContent);
            this.groupBox3.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.groupBox3.Location = new Point(1575, 877);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.RightToLeft = RightToLeft.Yes;
            this.groupBox3.Size = new Size(448, 190);
            this.groupBox3.TabIndex = 124;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "به روز رسانی نرم افزار";
            this.groupBox3.Visible = false;
            // 
            // lblAnchor
            // 
            this.lblAnchor.AutoSize = true;
            this.lblAnchor.Location = new Point(498, 167);
            this.lblAnchor.Name = "lblAnchor";
            this.lblAnchor.Size = new Size(107, 44);
            this.lblAnchor.TabIndex = 108;
            this.lblAnchor.Text = "label7";
            this.lblAnchor.Visible = false;
            // 
            // buttonSendToSTM32
            // 
            this.buttonSendToSTM32.BackColor = SystemColors.Control;
            this.buttonSendToSTM32.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.buttonSendToSTM32.Location = new Point(8, 190);
            this.buttonSendToSTM32.Name = "buttonSendToSTM32";
            this.buttonSendToSTM32.Size = new Size(144, 75);
            this.buttonSendToSTM32.TabIndex = 96;
            this.buttonSendToSTM32.Text = "ارسال فایل";
            this.buttonSendToSTM32.UseVisualStyleBackColor = false;
            // 
            // buttonAnalyzeHex
            // 
            this.buttonAnalyzeHex.BackColor = SystemColors.Control;
            this.buttonAnalyzeHex.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.buttonAnalyzeHex.Location = new Point(163, 190);
            this.buttonAnalyzeHex.Name = "buttonAnalyzeHex";
            this.buttonAnalyzeHex.Size = new Size(174, 75);
            this.buttonAnalyzeHex.TabIndex = 98;
            this.buttonAnalyzeHex.Text = "آنالیز فایل";
            this.buttonAnalyzeHex.UseVisualStyleBackColor = false;
            // 
            // labelStatus
            // 
            this.labelStatus.AutoSize = true;
            this.labelStatus.Font = new Font("B Nazanin", 8F, FontStyle.Bold);
            this.labelStatus.Location = new Point(9, 44);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Size = new Size(61, 26);
            this.labelStatus.TabIndex = 94;
            this.labelStatus.Text = "label1";
            // 
            // buttonSaveBinary
            // 
            this.buttonSaveBinary.BackColor = SystemColors.Control;
            this.buttonSaveBinary.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.buttonSaveBinary.Location = new Point(351, 190);
            this.buttonSaveBinary.Name = "buttonSaveBinary";
            this.buttonSaveBinary.Size = new Size(193, 75);
            this.buttonSaveBinary.TabIndex = 93;
            this.buttonSaveBinary.Text = "ذخیره فایل باینری";
            this.buttonSaveBinary.UseVisualStyleBackColor = false;
            // 
            // btnSelectHexFile
            // 
            this.btnSelectHexFile.BackColor = SystemColors.Control;
            this.btnSelectHexFile.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnSelectHexFile.Location = new Point(237, 54);
            this.btnSelectHexFile.Name = "btnSelectHexFile";
            this.btnSelectHexFile.Size = new Size(191, 75);
            this.btnSelectHexFile.TabIndex = 91;
            this.btnSelectHexFile.Text = "انتخاب فایل";
            this.btnSelectHexFile.UseVisualStyleBackColor = false;
            // 
            // textBoxHexFilePath
            // 
            this.textBoxHexFilePath.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(178)));
            this.textBoxHexFilePath.Location = new Point(23, 105);
            this.textBoxHexFilePath.Multiline = true;
            this.textBoxHexFilePath.Name = "textBoxHexFilePath";
            this.textBoxHexFilePath.RightToLeft = RightToLeft.No;
            this.textBoxHexFilePath.Size = new Size(291, 70);
            this.textBoxHexFilePath.TabIndex = 90;
            // 
            // buttonShowBinaryInfo
            // 
            this.buttonShowBinaryInfo.BackColor = SystemColors.Control;
            this.buttonShowBinaryInfo.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.buttonShowBinaryInfo.Location = new Point(165, 277);
            this.buttonShowBinaryInfo.Name = "buttonShowBinaryInfo";
            this.buttonShowBinaryInfo.Size = new Size(174, 75);
            this.buttonShowBinaryInfo.TabIndex = 95;
            this.buttonShowBinaryInfo.Text = "مشاهده اطلاعات";
            this.buttonShowBinaryInfo.UseVisualStyleBackColor = false;
            // 
            // buttonTestConversion
            // 
            this.buttonTestConversion.BackColor = SystemColors.Control;
            this.buttonTestConversion.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.buttonTestConversion.Location = new Point(11, 277);
            this.buttonTestConversion.Name = "buttonTestConversion";
            this.buttonTestConversion.Size = new Size(141, 75);
            this.buttonTestConversion.TabIndex = 97;
            this.buttonTestConversion.Text = "تست تبدیل";
            this.buttonTestConversion.UseVisualStyleBackColor = false;
            // 
            // buttonShowHexContent
            // 
            this.buttonShowHexContent.BackColor = SystemColors.Control;
            this.buttonShowHexContent.Font = new Font("B Nazanin", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.buttonShowHexContent.Location = new Point(353, 275);
            this.buttonShowHexContent.Name = "buttonShowHexContent";
            this.buttonShowHexContent.Size = new Size(192, 75);
            this.buttonShowHexContent.TabIndex = 92;
            this.buttonShowHexContent.Text = "نمایش محتوای فایل";
            this.buttonShowHexContent.UseVisualStyleBackColor = false;
            // 
            // groupBoxPrintData
            // 
            this.groupBoxPrintData.BackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(255)))));
            this.groupBoxPrintData.Controls.Add(this.btnPrintPreview);
            this.groupBoxPrintData.Controls.Add(this.btnExportDataAsCSV);
            this.groupBoxPrintData.Controls.Add(this.btnDrawReport);
            this.groupBoxPrintData.Font = new Font("B Nazanin", 14F, FontStyle.Bold);
            this.groupBoxPrintData.Location = new Point(27, 880);
            this.groupBoxPrintData.Name = "groupBoxPrintData";
            this.groupBoxPrintData.RightToLeft = RightToLeft.Yes;
            this.groupBoxPrintData.Size = new Size(733, 126);
            this.groupBoxPrintData.TabIndex = 126;
            this.groupBoxPrintData.TabStop = false;
            this.groupBoxPrintData.Text = "چاپ و ذخیره داده ها";
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.BackColor = SystemColors.ControlLightLight;
            this.btnPrintPreview.Enabled = false;
            this.btnPrintPreview.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnPrintPreview.Location = new Point(472, 55);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Size = new Size(222, 60);
            this.btnPrintPreview.TabIndex = 100;
            this.btnPrintPreview.Text = "چاپ جدول داده ها";
            this.btnPrintPreview.UseVisualStyleBackColor = false;
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // btnExportDataAsCSV
            // 
            this.btnExportDataAsCSV.BackColor = SystemColors.ControlLightLight;
            this.btnExportDataAsCSV.Enabled = false;
            this.btnExportDataAsCSV.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnExportDataAsCSV.Location = new Point(215, 56);
            this.btnExportDataAsCSV.Name = "btnExportDataAsCSV";
            this.btnExportDataAsCSV.Size = new Size(236, 60);
            this.btnExportDataAsCSV.TabIndex = 25;
            this.btnExportDataAsCSV.Text = "ذخیره جدول داده ها";
            this.btnExportDataAsCSV.UseVisualStyleBackColor = false;
            this.btnExportDataAsCSV.Click += new System.EventHandler(this.btnExportAsCSV_Click);
            // 
            // btnDrawReport
            // 
            this.btnDrawReport.BackColor = SystemColors.ControlLightLight;
            this.btnDrawReport.Enabled = false;
            this.btnDrawReport.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnDrawReport.Location = new Point(8, 56);
            this.btnDrawReport.Name = "btnDrawReport";
            this.btnDrawReport.Size = new Size(189, 60);
            this.btnDrawReport.TabIndex = 92;
            this.btnDrawReport.Text = "چاپ گزارش";
            this.btnDrawReport.UseVisualStyleBackColor = false;
            this.btnDrawReport.Click += new System.EventHandler(this.btnDrawReport_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.groupBox4.Controls.Add(this.btnExportAlarmAsCSV);
            this.groupBox4.Controls.Add(this.btnPrintPreviewAlarm);
            this.groupBox4.Font = new Font("B Nazanin", 14F, FontStyle.Bold);
            this.groupBox4.Location = new Point(776, 880);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.RightToLeft = RightToLeft.Yes;
            this.groupBox4.Size = new Size(746, 126);
            this.groupBox4.TabIndex = 127;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "چاپ و ذخیره هشدارها";
            // 
            // btnExportAlarmAsCSV
            // 
            this.btnExportAlarmAsCSV.BackColor = SystemColors.ControlLightLight;
            this.btnExportAlarmAsCSV.Enabled = false;
            this.btnExportAlarmAsCSV.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnExportAlarmAsCSV.Location = new Point(130, 45);
            this.btnExportAlarmAsCSV.Name = "btnExportAlarmAsCSV";
            this.btnExportAlarmAsCSV.Size = new Size(261, 60);
            this.btnExportAlarmAsCSV.TabIndex = 90;
            this.btnExportAlarmAsCSV.Text = "ذخیره جدول هشدارها";
            this.btnExportAlarmAsCSV.UseVisualStyleBackColor = false;
            this.btnExportAlarmAsCSV.Click += new System.EventHandler(this.btnExportAlarmAsCSV_Click);
            // 
            // btnPrintPreviewAlarm
            // 
            this.btnPrintPreviewAlarm.BackColor = SystemColors.ControlLightLight;
            this.btnPrintPreviewAlarm.Enabled = false;
            this.btnPrintPreviewAlarm.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.btnPrintPreviewAlarm.Location = new Point(438, 46);
            this.btnPrintPreviewAlarm.Name = "btnPrintPreviewAlarm";
            this.btnPrintPreviewAlarm.Size = new Size(268, 60);
            this.btnPrintPreviewAlarm.TabIndex = 101;
            this.btnPrintPreviewAlarm.Text = "چاپ جدول هشدارها";
            this.btnPrintPreviewAlarm.UseVisualStyleBackColor = false;
            this.btnPrintPreviewAlarm.Click += new System.EventHandler(this.btnPrintPreviewAlarm_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("B Nazanin", 14F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(178)));
            this.label1.Location = new Point(1843, 290);
            this.label1.Name = "label1";
            this.label1.RightToLeft = RightToLeft.Yes;
            this.label1.Size = new Size(159, 44);
            this.label1.TabIndex = 128;
            this.label1.Text = "وضعیت اتصال:";
            // 
            // labelConnectionState
            // 
            this.labelConnectionState.BackColor = Color.Tomato;
            this.labelConnectionState.Font = new Font("B Nazanin", 15F, FontStyle.Bold);
            this.labelConnectionState.Location = new Point(1600, 290);
            this.labelConnectionState.Name = "labelConnectionState";
            this.labelConnectionState.RightToLeft = RightToLeft.Yes;
            this.labelConnectionState.Size = new Size(192, 44);
            this.labelConnectionState.TabIndex = 129;
            this.labelConnectionState.Text = "قطع";
            this.labelConnectionState.TextAlign = ContentAlignment.TopCenter;
            // 
            // labelDateTime
            // 
            this.labelDateTime.Font = new Font("B Nazanin", 18F, FontStyle.Bold);
            this.labelDateTime.ForeColor = Color.DarkBlue;
            this.labelDateTime.Location = new Point(1570, 5);
            this.labelDateTime.Name = "labelDateTime";
            this.labelDateTime.RightToLeft = RightToLeft.Yes;
            this.labelDateTime.Size = new Size(425, 57);
            this.labelDateTime.TabIndex = 120;
            this.labelDateTime.Text = "     ";
            this.labelDateTime.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelTime
            // 
            this.labelTime.Font = new Font("B Nazanin", 18F, FontStyle.Bold);
            this.labelTime.ForeColor = Color.DarkBlue;
            this.labelTime.Location = new Point(1380, 5);
            this.labelTime.Name = "labelTime";
            this.labelTime.RightToLeft = RightToLeft.Yes;
            this.labelTime.Size = new Size(156, 57);
            this.labelTime.TabIndex = 130;
            this.labelTime.Text = "     ";
            this.labelTime.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTime);
            this.panel1.Controls.Add(this.labelDateTime);
            this.panel1.Controls.Add(this.labelConnectionState);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBoxPrintData);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.reportItems);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBoxReadData);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.groupBoxDataFilter);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.listViewAlarm);
            this.panel1.Controls.Add(this.textBoxWiFiIP);
            this.panel1.Controls.Add(this.label13);
            this.panel1.Controls.Add(this.textBoxWiFiName);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.btnStop);
            this.panel1.Controls.Add(this.listViewData);
            this.panel1.Controls.Add(this.btnPause);
            this.panel1.Controls.Add(this.btnStart);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Location = new Point(11, 39);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(2043, 1094);
            this.panel1.TabIndex = 88;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(144F, 144F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(2054, 1060);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "دیتالاگر نمونه";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBoxDataFilter.ResumeLayout(false);
            this.groupBoxDataFilter.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBoxReadData.ResumeLayout(false);
            this.groupBoxReadData.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBoxPrintData.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Timer timer1;
        private Timer timerReadContinuous;
        private Timer timerWiFiSetting;
        private OpenFileDialog openFileDialog1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem Setting;
        private ToolStripMenuItem setWiFiSettingToolStripMenuItem;
        private ToolStripMenuItem averageValueToolStripMenuItem;
        private Timer timerEndSendCheck;
        private Timer timerDateTimeUpdate;
        private ImageList imageList1;
        private ToolStripMenuItem ToolStripMenuItemHelp;
        private ToolStripMenuItem ToolStripMenuItemVideoTutorial;
        private ToolStripMenuItem ToolStripMenuItemManual;
        private ToolStripMenuItem ToolStripMenuItemSupport;
        private TextBox textBox1;
        private Button btnStart;
        private Button btnPause;
        private ListView listViewData;
        private Button btnStop;
        private Label label12;
        private TextBox textBoxWiFiName;
        private Label label13;
        private TextBox textBoxWiFiIP;
        private ListView listViewAlarm;
        private Label label3;
        private Label label4;
        private GroupBox groupBoxDataFilter;
        private CheckBox checkBoxAverage;
        private TextBox textBoxFilterMaxHum;
        private Button btnDrawChart;
        private TextBox textBoxFilterMinHum;
        private TextBox textBoxFilterMaxTemp;
        private TextBox textBoxFilterMinTemp;
        private Label label17;
        private Label label16;
        private Label label11;
        private Label label10;
        private CheckBox checkBoxHumFilterData;
        private CheckBox checkBoxTempFilterData;
        private TextBox textBoxDataFilterStartDate;
        private Label label24;
        private Label label25;
        private TextBox textBoxDataFilterEndTime;
        private TextBox textBoxDataFilterStartTime;
        private CheckBox checkBoxTimeFilterData;
        private Button btnApplyFilter;
        private Label label6;
        private Label label5;
        private CheckBox checkBoxDateFilterData;
        private TextBox textBoxDataFilterEndDate;
        private GroupBox groupBox1;
        private TextBox textBoxAlarmFilterStartDate;
        private Label label26;
        private Label label27;
        private TextBox textBoxAlarmFilterEndTime;
        private TextBox textBoxAlarmFilterStartTime;
        private CheckBox checkBoxTimeFilterAlarm;
        private Button btnApplyAlarmFilter;
        private Label label28;
        private Label label29;
        private CheckBox checkBoxDateFilterAlarm;
        private TextBox textBoxAlarmFilterEndDate;
        private GroupBox groupBoxReadData;
        private Button buttonSendAlarm;
        private TextBox textBoxEndDate;
        private Label label20;
        private TextBox textBoxStartDate;
        private Label label19;
        private Button btnSend;
        private GroupBox groupBox2;
        private Button btmSelectFile;
        private TextBox textBoxFilePath;
        private ListView reportItems;
        private GroupBox groupBox3;
        private Label lblAnchor;
        private Button buttonSendToSTM32;
        private Button buttonAnalyzeHex;
        private Label labelStatus;
        private Button buttonSaveBinary;
        private Button btnSelectHexFile;
        private TextBox textBoxHexFilePath;
        private Button buttonShowBinaryInfo;
        private Button buttonTestConversion;
        private Button buttonShowHexContent;
        private GroupBox groupBoxPrintData;
        private Button btnPrintPreview;
        private Button btnExportDataAsCSV;
        private Button btnDrawReport;
        private GroupBox groupBox4;
        private Button btnExportAlarmAsCSV;
        private Button btnPrintPreviewAlarm;
        private Label label1;
        private Label labelConnectionState;
        private Label labelDateTime;
        private Label labelTime;
        private Panel panel1;
    }
}
