namespace PFXiConfig
{
    partial class Form1
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            label2 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            tabMain = new System.Windows.Forms.TabControl();
            tbMenu = new System.Windows.Forms.TabPage();
            btnUsers = new System.Windows.Forms.Button();
            pbUsers = new System.Windows.Forms.PictureBox();
            pbFilterWheel = new System.Windows.Forms.PictureBox();
            pbInstrument = new System.Windows.Forms.PictureBox();
            pbSpanners = new System.Windows.Forms.PictureBox();
            btnDiagnosticTools = new System.Windows.Forms.Button();
            btnInstruments = new System.Windows.Forms.Button();
            btnFilterWheel = new System.Windows.Forms.Button();
            tbCreateFilterWheel = new System.Windows.Forms.TabPage();
            chkArchive = new System.Windows.Forms.CheckBox();
            label4 = new System.Windows.Forms.Label();
            btnNewFilterWheelNo = new System.Windows.Forms.Button();
            label3 = new System.Windows.Forms.Label();
            txtFilterWheelID = new System.Windows.Forms.TextBox();
            cmbFilterWheelType = new System.Windows.Forms.ComboBox();
            btnFilterWheelExit = new System.Windows.Forms.Button();
            btnSaveFilterWheel = new System.Windows.Forms.Button();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            Nominal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Actual = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tbInstBase = new System.Windows.Forms.TabPage();
            btnBaseNext = new System.Windows.Forms.Button();
            btnMainMenu = new System.Windows.Forms.Button();
            txtMAC = new System.Windows.Forms.TextBox();
            btnNewInstrument = new System.Windows.Forms.Button();
            txtStockCode = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            txtSerialNumber = new System.Windows.Forms.TextBox();
            Label = new System.Windows.Forms.Label();
            cbxDemoModel = new System.Windows.Forms.CheckBox();
            cbxHeaterFitted = new System.Windows.Forms.CheckBox();
            label5 = new System.Windows.Forms.Label();
            cmbInstrumentType = new System.Windows.Forms.ComboBox();
            tbFilterWheel = new System.Windows.Forms.TabPage();
            btnFilterWheelNext = new System.Windows.Forms.Button();
            btnFilterWheelBack = new System.Windows.Forms.Button();
            label8 = new System.Windows.Forms.Label();
            cmbFilterWheel = new System.Windows.Forms.ComboBox();
            dgvFilterWheel = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tbScales = new System.Windows.Forms.TabPage();
            lblScales = new System.Windows.Forms.Label();
            btnCurrentColourScales = new System.Windows.Forms.Button();
            btnClearColourScales = new System.Windows.Forms.Button();
            chlbScales = new System.Windows.Forms.CheckedListBox();
            btnScaleNext = new System.Windows.Forms.Button();
            btnScalesBack = new System.Windows.Forms.Button();
            btnDefaultColourScales = new System.Windows.Forms.Button();
            tbProgram = new System.Windows.Forms.TabPage();
            chkProgram_HeaterFitted = new System.Windows.Forms.CheckBox();
            lblProgramResult = new System.Windows.Forms.Label();
            btnProgramMainMenu = new System.Windows.Forms.Button();
            lbProgram_Scales = new System.Windows.Forms.ListBox();
            btnProgramSave = new System.Windows.Forms.Button();
            cmbProgram_LogTo = new System.Windows.Forms.ComboBox();
            chbProgram_MeasurementLogging = new System.Windows.Forms.CheckBox();
            cmbProgram_AveragringMethod = new System.Windows.Forms.ComboBox();
            chbProgram_Averageing = new System.Windows.Forms.CheckBox();
            cmbProgram_UserSampliIDEntry = new System.Windows.Forms.ComboBox();
            cmbProgram_UserIDEntry = new System.Windows.Forms.ComboBox();
            chbProgram_CellPathCorrection = new System.Windows.Forms.CheckBox();
            chbProgram_PathLengthUnitsMetric = new System.Windows.Forms.CheckBox();
            cmbProgram_CellPathLength = new System.Windows.Forms.ComboBox();
            chbProgram_HeaterOn = new System.Windows.Forms.CheckBox();
            cmbProgram_Observer = new System.Windows.Forms.ComboBox();
            cmbProgram_Illuminant = new System.Windows.Forms.ComboBox();
            btnProgramInstrument = new System.Windows.Forms.Button();
            btnProgramBack = new System.Windows.Forms.Button();
            label30 = new System.Windows.Forms.Label();
            txtProgram_AvgInterval = new System.Windows.Forms.TextBox();
            label28 = new System.Windows.Forms.Label();
            txtProgram_NoMeasuresToAvg = new System.Windows.Forms.TextBox();
            label26 = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            txtProgram_UserPathLength = new System.Windows.Forms.TextBox();
            label20 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            txtProgram_HeaterTargetTemp = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            txtProgrom_FilterWheel = new System.Windows.Forms.TextBox();
            txtProgram_MAC = new System.Windows.Forms.TextBox();
            txtProgram_Description = new System.Windows.Forms.TextBox();
            txtProgram_StockCode = new System.Windows.Forms.TextBox();
            txtProgram_SerialNo = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            tbDiagnostics = new System.Windows.Forms.TabPage();
            tbDiagnosticsMain = new System.Windows.Forms.TabControl();
            tpLampControl = new System.Windows.Forms.TabPage();
            btnDiagnosticsLampMainMenu = new System.Windows.Forms.Button();
            lblDiagnosticsLamp = new System.Windows.Forms.Label();
            btnDiagnosticsLamp = new System.Windows.Forms.Button();
            tbFilterWheelControl = new System.Windows.Forms.TabPage();
            btnDiagnosticsWheelMainMenu = new System.Windows.Forms.Button();
            txtDiagnosticsStepsEdit = new System.Windows.Forms.TextBox();
            lblDiagnosticsSteps = new System.Windows.Forms.Label();
            btnDiagnosticsGoToFilter = new System.Windows.Forms.Button();
            btnDiagnosticsPerformHomes = new System.Windows.Forms.Button();
            btnDiagnosticsMoveSteps = new System.Windows.Forms.Button();
            btnDiagnosticsHome = new System.Windows.Forms.Button();
            tbDetector = new System.Windows.Forms.TabPage();
            btnDiagnosticsDetectorMainMenu = new System.Windows.Forms.Button();
            grbADCGainPot = new System.Windows.Forms.GroupBox();
            dgvDiagnosticsADCGain = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            btnAutoSetGain = new System.Windows.Forms.Button();
            btnDiagnosticsGetGainValues = new System.Windows.Forms.Button();
            grbRawADC = new System.Windows.Forms.GroupBox();
            txtDiagnosticsRawADC = new System.Windows.Forms.TextBox();
            btnDiagnosticsGetADC = new System.Windows.Forms.Button();
            tbScreen = new System.Windows.Forms.TabPage();
            gbScreen = new System.Windows.Forms.GroupBox();
            btnDiagnosticsScreenMainMenu = new System.Windows.Forms.Button();
            gbBacklight = new System.Windows.Forms.GroupBox();
            btnDiagnosticsBackLight = new System.Windows.Forms.Button();
            gbTestScree = new System.Windows.Forms.GroupBox();
            btnDiagnosticsReturnScreen = new System.Windows.Forms.Button();
            btnDiagnosticsFillScreen = new System.Windows.Forms.Button();
            tbReference = new System.Windows.Forms.TabPage();
            btnDiagnosticsReferanceMainMenu = new System.Windows.Forms.Button();
            txtDiagnosticsMeasurementData = new System.Windows.Forms.TextBox();
            btnDiagnosticsSaveRefReadings = new System.Windows.Forms.Button();
            btnDiagnosticsGetMeasurementData = new System.Windows.Forms.Button();
            tbUpgradeFile = new System.Windows.Forms.TabPage();
            tbcUpgradeMain = new System.Windows.Forms.TabControl();
            tpUpgradeFile = new System.Windows.Forms.TabPage();
            txtDiagnosticsUpgradeCreatedBy = new System.Windows.Forms.TextBox();
            label42 = new System.Windows.Forms.Label();
            label38 = new System.Windows.Forms.Label();
            btnDiagnosticsUpgradeMainMenu = new System.Windows.Forms.Button();
            btnDiagnosticsImportFile = new System.Windows.Forms.Button();
            ckbDiagnosticsUpgradeHeated = new System.Windows.Forms.CheckBox();
            ckbDiagnosticsUpgradeDemo = new System.Windows.Forms.CheckBox();
            txtDiagnosticsUpgradeMAC = new System.Windows.Forms.TextBox();
            btnDiagnosticsUpgradePreview = new System.Windows.Forms.Button();
            btnDiagnosticsUpgradeScales = new System.Windows.Forms.Button();
            btnDiagnosticsUpgradeWL = new System.Windows.Forms.Button();
            txtDiagnosticsUpgradeCurrentType = new System.Windows.Forms.TextBox();
            txtDiagnosticsUpgradeDescription = new System.Windows.Forms.TextBox();
            txtDiagnosticsUpgradePO = new System.Windows.Forms.TextBox();
            cmbDiagnosticsUpgradeRequiredType = new System.Windows.Forms.ComboBox();
            label32 = new System.Windows.Forms.Label();
            label31 = new System.Windows.Forms.Label();
            label29 = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            txtDiagnosticsUpgradeSerialNumber = new System.Windows.Forms.TextBox();
            tpWaveLengths = new System.Windows.Forms.TabPage();
            btnDiagnosticsUpgradeFWDone = new System.Windows.Forms.Button();
            txtDiagnosticsUpgradeFilterWheel = new System.Windows.Forms.TextBox();
            label33 = new System.Windows.Forms.Label();
            dgvDiagnosticsFilterwheel = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tpScales = new System.Windows.Forms.TabPage();
            chlbDiagnosticsUpgradeScales = new System.Windows.Forms.CheckedListBox();
            btnDiagnosticsUpgradeScaleDone = new System.Windows.Forms.Button();
            btnDiagnosticsUpgradeSetCurrentScales = new System.Windows.Forms.Button();
            btnDiagnosticsUpgradeSetDefaultScales = new System.Windows.Forms.Button();
            tpPreview = new System.Windows.Forms.TabPage();
            btnPrintDetails = new System.Windows.Forms.Button();
            btnDiagnosticsUpgradeInstrument = new System.Windows.Forms.Button();
            txtDiagnosticUpgradePreview = new System.Windows.Forms.TextBox();
            btnDiagnosticsCreateUpgradeFile = new System.Windows.Forms.Button();
            btnDiagnosticsUpgradePreviewDone = new System.Windows.Forms.Button();
            tbScalePassCode = new System.Windows.Forms.TabPage();
            btnDiagnosticsScalePasscodeMainMenu = new System.Windows.Forms.Button();
            lblDiagnosticsScalePasscodeMessage = new System.Windows.Forms.Label();
            txtDiagnosticsScalePasswordRandomNo = new System.Windows.Forms.TextBox();
            txtDiagnosticsScalePasswordScaleNumber = new System.Windows.Forms.TextBox();
            cmbDiagnosticsScalePasscodeScale = new System.Windows.Forms.ComboBox();
            btnDiagnosticsScaleUnlock = new System.Windows.Forms.Button();
            txtDiagnosticsScalePasscodeCode = new System.Windows.Forms.TextBox();
            txtDiagnosticsScalePasswordPO = new System.Windows.Forms.TextBox();
            label37 = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            label34 = new System.Windows.Forms.Label();
            txtDiagnosticsScalePasswordSerialNo = new System.Windows.Forms.TextBox();
            tbUser = new System.Windows.Forms.TabPage();
            button7 = new System.Windows.Forms.Button();
            lblUserMessage = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            rbAdministrator = new System.Windows.Forms.RadioButton();
            rbTelrilixManufacture = new System.Windows.Forms.RadioButton();
            rbTelrilixUser = new System.Windows.Forms.RadioButton();
            rbServiceAgent = new System.Windows.Forms.RadioButton();
            rbUser = new System.Windows.Forms.RadioButton();
            rbUnauthorised = new System.Windows.Forms.RadioButton();
            txtConfirmPassword = new System.Windows.Forms.TextBox();
            btnUserSave = new System.Windows.Forms.Button();
            txtPassword = new System.Windows.Forms.TextBox();
            txtUsername = new System.Windows.Forms.TextBox();
            label41 = new System.Windows.Forms.Label();
            label40 = new System.Windows.Forms.Label();
            label39 = new System.Windows.Forms.Label();
            lblLamp = new System.Windows.Forms.Label();
            lblInstConnected = new System.Windows.Forms.Label();
            errorProvider1 = new System.Windows.Forms.ErrorProvider(components);
            label18 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            txtDiagnosticsCardSize = new System.Windows.Forms.TextBox();
            txtDiagnosticsCardFreeSpace = new System.Windows.Forms.TextBox();
            btnDiagnosticsGetParams = new System.Windows.Forms.Button();
            btnDiagnosticsGetFileList = new System.Windows.Forms.Button();
            lbDiagnosticsFiles = new System.Windows.Forms.ListBox();
            txtDiagnosticsFileData = new System.Windows.Forms.TextBox();
            lblDiagnosticsNoMeasurementsFiles = new System.Windows.Forms.Label();
            lblStatus = new System.Windows.Forms.Label();
            lblFilterWheelCount = new System.Windows.Forms.Label();
            cmbInstType = new System.Windows.Forms.ComboBox();
            TextboxInstType = new System.Windows.Forms.ComboBox();
            lbFilterWheelInstruments = new System.Windows.Forms.ListBox();
            lblWorkOrder = new System.Windows.Forms.Label();
            txtWorkOrder = new System.Windows.Forms.TextBox();
            chkAutoCalibrate = new System.Windows.Forms.CheckBox();
            nudAutoCalibratePeriod = new System.Windows.Forms.NumericUpDown();
            chkAutoGain = new System.Windows.Forms.CheckBox();
            lbColourScales = new System.Windows.Forms.CheckedListBox();
            chbProgram_LampManual = new System.Windows.Forms.CheckBox();
            chbProgram_LampAlwaysOff = new System.Windows.Forms.CheckBox();
            chbProgram_PreWarmingLampOff = new System.Windows.Forms.CheckBox();
            chbProgram_PreWarmingLampOn = new System.Windows.Forms.CheckBox();
            chbProgram_DateEuropean = new System.Windows.Forms.CheckBox();
            chbProgrom_decmalcomma = new System.Windows.Forms.CheckBox();
            chbProgram_LanguageUSEnglish = new System.Windows.Forms.CheckBox();
            lbDiagnosticsUpgradeScales = new System.Windows.Forms.CheckedListBox();
            dgvDiagnosticsLEDIntensityPercentageUpgrade = new System.Windows.Forms.DataGridView();
            dgvLEDColumnLED = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgvLEDColumnOptics = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dgvLEDColumnIntensity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            tabMain.SuspendLayout();
            tbMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pbUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbFilterWheel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbInstrument)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pbSpanners)).BeginInit();
            tbCreateFilterWheel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).BeginInit();
            tbInstBase.SuspendLayout();
            tbFilterWheel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvFilterWheel)).BeginInit();
            tbScales.SuspendLayout();
            tbProgram.SuspendLayout();
            tbDiagnostics.SuspendLayout();
            tbDiagnosticsMain.SuspendLayout();
            tpLampControl.SuspendLayout();
            tbFilterWheelControl.SuspendLayout();
            tbDetector.SuspendLayout();
            grbADCGainPot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvDiagnosticsADCGain)).BeginInit();
            grbRawADC.SuspendLayout();
            tbScreen.SuspendLayout();
            gbScreen.SuspendLayout();
            gbBacklight.SuspendLayout();
            gbTestScree.SuspendLayout();
            tbReference.SuspendLayout();
            tbUpgradeFile.SuspendLayout();
            tbcUpgradeMain.SuspendLayout();
            tpUpgradeFile.SuspendLayout();
            tpWaveLengths.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvDiagnosticsFilterwheel)).BeginInit();
            tpScales.SuspendLayout();
            tpPreview.SuspendLayout();
            tbScalePassCode.SuspendLayout();
            tbUser.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).BeginInit();
            SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            label2.Location = new System.Drawing.Point(181, 763);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(169, 25);
            label2.TabIndex = 15;
            label2.Text = "Instrument Status:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            label1.Location = new System.Drawing.Point(26, 763);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(64, 25);
            label1.TabIndex = 14;
            label1.Text = "Lamp:";
            // 
            // tabMain
            // 
            tabMain.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            tabMain.Controls.Add(tbMenu);
            tabMain.Controls.Add(tbCreateFilterWheel);
            tabMain.Controls.Add(tbInstBase);
            tabMain.Controls.Add(tbFilterWheel);
            tabMain.Controls.Add(tbScales);
            tabMain.Controls.Add(tbProgram);
            tabMain.Controls.Add(tbDiagnostics);
            tabMain.Controls.Add(tbUser);
            tabMain.ItemSize = new System.Drawing.Size(144, 33);
            tabMain.Location = new System.Drawing.Point(50, 15);
            tabMain.Name = "tabMain";
            tabMain.SelectedIndex = 0;
            tabMain.Size = new System.Drawing.Size(929, 733);
            tabMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            tabMain.TabIndex = 13;

            // 
            // tbMenu
            // 
            tbMenu.BackColor = System.Drawing.SystemColors.Window;
            tbMenu.Controls.Add(btnUsers);
            tbMenu.Controls.Add(pbUsers);
            tbMenu.Controls.Add(pbFilterWheel);
            tbMenu.Controls.Add(pbInstrument);
            tbMenu.Controls.Add(pbSpanners);
            tbMenu.Controls.Add(btnDiagnosticTools);
            tbMenu.Controls.Add(btnInstruments);
            tbMenu.Controls.Add(btnFilterWheel);
            tbMenu.Location = new System.Drawing.Point(4, 37);
            tbMenu.Name = "tbMenu";
            tbMenu.Padding = new System.Windows.Forms.Padding(3);
            tbMenu.Size = new System.Drawing.Size(921, 692);
            tbMenu.TabIndex = 1;
            tbMenu.Text = "Menu";
            // 
            // btnUsers
            // 
            btnUsers.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            btnUsers.Location = new System.Drawing.Point(34, 523);
            btnUsers.Name = "btnUsers";
            btnUsers.Size = new System.Drawing.Size(431, 95);
            btnUsers.TabIndex = 9;
            btnUsers.Text = "User Access";
            btnUsers.UseVisualStyleBackColor = true;
            btnUsers.Visible = false;
            btnUsers.Click += btnUsers_Click;
            // 
            // pbUsers
            // 
            pbUsers.Image = PFXiConfig.Properties.Resources.Users;
            pbUsers.Location = new System.Drawing.Point(599, 493);
            pbUsers.Name = "pbUsers";
            pbUsers.Size = new System.Drawing.Size(171, 152);
            pbUsers.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pbUsers.TabIndex = 8;
            pbUsers.TabStop = false;
            pbUsers.Visible = false;
            // 
            // pbFilterWheel
            // 
            pbFilterWheel.Image = (System.Drawing.Image)resources.GetObject("pbFilterWheel.Image");
            pbFilterWheel.Location = new System.Drawing.Point(597, 30);
            pbFilterWheel.Name = "pbFilterWheel";
            pbFilterWheel.Size = new System.Drawing.Size(171, 127);
            pbFilterWheel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pbFilterWheel.TabIndex = 7;
            pbFilterWheel.TabStop = false;
            // 
            // pbInstrument
            // 
            pbInstrument.Image = (System.Drawing.Image)resources.GetObject("pbInstrument.Image");
            pbInstrument.Location = new System.Drawing.Point(599, 167);
            pbInstrument.Name = "pbInstrument";
            pbInstrument.Size = new System.Drawing.Size(171, 153);
            pbInstrument.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pbInstrument.TabIndex = 6;
            pbInstrument.TabStop = false;
            // 
            // pbSpanners
            // 
            pbSpanners.Image = (System.Drawing.Image)resources.GetObject("pbSpanners.Image");
            pbSpanners.Location = new System.Drawing.Point(599, 330);
            pbSpanners.Name = "pbSpanners";
            pbSpanners.Size = new System.Drawing.Size(171, 152);
            pbSpanners.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            pbSpanners.TabIndex = 5;
            pbSpanners.TabStop = false;
            // 
            // btnDiagnosticTools
            // 
            btnDiagnosticTools.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            btnDiagnosticTools.Location = new System.Drawing.Point(36, 365);
            btnDiagnosticTools.Name = "btnDiagnosticTools";
            btnDiagnosticTools.Size = new System.Drawing.Size(431, 95);
            btnDiagnosticTools.TabIndex = 4;
            btnDiagnosticTools.Text = "Diagnostic Tools";
            btnDiagnosticTools.UseVisualStyleBackColor = true;
            btnDiagnosticTools.Click += btnDiagnosticTools_Click;
            // 
            // btnInstruments
            // 
            btnInstruments.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            btnInstruments.Location = new System.Drawing.Point(36, 205);
            btnInstruments.Name = "btnInstruments";
            btnInstruments.Size = new System.Drawing.Size(431, 95);
            btnInstruments.TabIndex = 3;
            btnInstruments.Text = "Create / Edit Instruments";
            btnInstruments.UseVisualStyleBackColor = true;
            btnInstruments.Click += btnCreateInstrument_Click;
            // 
            // btnFilterWheel
            // 
            btnFilterWheel.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            btnFilterWheel.Location = new System.Drawing.Point(36, 45);
            btnFilterWheel.Name = "btnFilterWheel";
            btnFilterWheel.Size = new System.Drawing.Size(431, 95);
            btnFilterWheel.TabIndex = 0;
            btnFilterWheel.Text = "Create / Edit Wheel";
            btnFilterWheel.UseVisualStyleBackColor = true;
            btnFilterWheel.Click += btnFilterWheel_Click;
            // 
            // tbCreateFilterWheel
            // 
            tbCreateFilterWheel.BackColor = System.Drawing.SystemColors.Window;
            tbCreateFilterWheel.Controls.Add(chkArchive);
            tbCreateFilterWheel.Controls.Add(label4);
            tbCreateFilterWheel.Controls.Add(btnNewFilterWheelNo);
            tbCreateFilterWheel.Controls.Add(label3);
            tbCreateFilterWheel.Controls.Add(txtFilterWheelID);
            tbCreateFilterWheel.Controls.Add(cmbFilterWheelType);
            tbCreateFilterWheel.Controls.Add(btnFilterWheelExit);
            tbCreateFilterWheel.Controls.Add(btnSaveFilterWheel);
            tbCreateFilterWheel.Controls.Add(dataGridView1);
            tbCreateFilterWheel.Controls.Add(lblFilterWheelCount);
            tbCreateFilterWheel.Controls.Add(cmbInstType);
            tbCreateFilterWheel.Controls.Add(TextboxInstType);
            tbCreateFilterWheel.Controls.Add(lbFilterWheelInstruments);
            tbCreateFilterWheel.Location = new System.Drawing.Point(4, 37);
            tbCreateFilterWheel.Name = "tbCreateFilterWheel";
            tbCreateFilterWheel.Size = new System.Drawing.Size(921, 692);
            tbCreateFilterWheel.TabIndex = 2;
            tbCreateFilterWheel.Text = "Create / Edit Filter Wheel";
            // 
            // chkArchive
            // 
            chkArchive.AutoSize = true;
            chkArchive.Location = new System.Drawing.Point(34, 433);
            chkArchive.Name = "chkArchive";
            chkArchive.Size = new System.Drawing.Size(96, 29);
            chkArchive.TabIndex = 8;
            chkArchive.Text = "Archive";
            chkArchive.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(34, 330);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(197, 25);
            label4.TabIndex = 7;
            label4.Text = "Select Filter Wheel Type";
            // 
            // btnNewFilterWheelNo
            // 
            btnNewFilterWheelNo.Location = new System.Drawing.Point(191, 247);
            btnNewFilterWheelNo.Name = "btnNewFilterWheelNo";
            btnNewFilterWheelNo.Size = new System.Drawing.Size(253, 33);
            btnNewFilterWheelNo.TabIndex = 6;
            btnNewFilterWheelNo.Text = "New Filter Wheel Number";
            btnNewFilterWheelNo.UseVisualStyleBackColor = true;
            btnNewFilterWheelNo.Click += btnNewFilterWheelNo_Click;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(34, 218);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(219, 25);
            label3.TabIndex = 5;
            label3.Text = "Enter Filter Wheel Number";
            // 
            // txtFilterWheelID
            // 
            txtFilterWheelID.Location = new System.Drawing.Point(34, 250);
            txtFilterWheelID.Name = "txtFilterWheelID";
            txtFilterWheelID.Size = new System.Drawing.Size(150, 31);
            txtFilterWheelID.TabIndex = 4;
            txtFilterWheelID.TextChanged += txtFilterWheelID_TextChanged;
            txtFilterWheelID.KeyDown += txtFilterWheelID_KeyDown;
            // 
            // cmbFilterWheelType
            // 
            cmbFilterWheelType.FormattingEnabled = true;
            cmbFilterWheelType.Location = new System.Drawing.Point(34, 358);
            cmbFilterWheelType.Name = "cmbFilterWheelType";
            cmbFilterWheelType.Size = new System.Drawing.Size(183, 33);
            cmbFilterWheelType.TabIndex = 3;
            cmbFilterWheelType.SelectedIndexChanged += cmbFilterWheelType_SelectedIndexChangedAsync;
            // 
            // btnFilterWheelExit
            // 
            btnFilterWheelExit.Location = new System.Drawing.Point(794, 633);
            btnFilterWheelExit.Name = "btnFilterWheelExit";
            btnFilterWheelExit.Size = new System.Drawing.Size(99, 38);
            btnFilterWheelExit.TabIndex = 2;
            btnFilterWheelExit.Text = "Exit";
            btnFilterWheelExit.UseVisualStyleBackColor = true;
            btnFilterWheelExit.Click += btnFilterWheelExit_Click;
            // 
            // btnSaveFilterWheel
            // 
            btnSaveFilterWheel.Location = new System.Drawing.Point(34, 633);
            btnSaveFilterWheel.Name = "btnSaveFilterWheel";
            btnSaveFilterWheel.Size = new System.Drawing.Size(99, 38);
            btnSaveFilterWheel.TabIndex = 1;
            btnSaveFilterWheel.Text = "Save";
            btnSaveFilterWheel.UseVisualStyleBackColor = true;
            btnSaveFilterWheel.Click += btnUpdateFilterWheel_Click;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Nominal, Actual });
            dataGridView1.Location = new System.Drawing.Point(466, 30);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.RowHeadersWidth = 70;
            dataGridView1.Size = new System.Drawing.Size(306, 590);
            dataGridView1.TabIndex = 0;
            dataGridView1.CellLeave += dataGridView1_CellLeave;
            // 
            // Nominal
            // 
            Nominal.HeaderText = "Nominal";
            Nominal.MinimumWidth = 8;
            Nominal.Name = "Nominal";
            Nominal.ReadOnly = true;
            Nominal.Width = 150;
            // 
            // Actual
            // 
            Actual.HeaderText = "Actual";
            Actual.MinimumWidth = 8;
            Actual.Name = "Actual";
            Actual.Width = 150;
            // 
            // tbInstBase
            // 
            tbInstBase.BackColor = System.Drawing.SystemColors.Window;
            tbInstBase.Controls.Add(btnBaseNext);
            tbInstBase.Controls.Add(btnMainMenu);
            tbInstBase.Controls.Add(txtMAC);
            tbInstBase.Controls.Add(btnNewInstrument);
            tbInstBase.Controls.Add(txtStockCode);
            tbInstBase.Controls.Add(label7);
            tbInstBase.Controls.Add(label6);
            tbInstBase.Controls.Add(txtSerialNumber);
            tbInstBase.Controls.Add(Label);
            tbInstBase.Controls.Add(cbxDemoModel);
            tbInstBase.Controls.Add(cbxHeaterFitted);
            tbInstBase.Controls.Add(label5);
            tbInstBase.Controls.Add(cmbInstrumentType);
            tbInstBase.Controls.Add(lblWorkOrder);
            tbInstBase.Controls.Add(txtWorkOrder);
            tbInstBase.Controls.Add(chkAutoCalibrate);
            tbInstBase.Controls.Add(nudAutoCalibratePeriod);
            tbInstBase.Controls.Add(chkAutoGain);
            tbInstBase.Location = new System.Drawing.Point(4, 37);
            tbInstBase.Name = "tbInstBase";
            tbInstBase.Size = new System.Drawing.Size(921, 692);
            tbInstBase.TabIndex = 3;
            tbInstBase.Text = "Instrument Base settings";
            // 
            // btnBaseNext
            // 
            btnBaseNext.Location = new System.Drawing.Point(794, 633);
            btnBaseNext.Name = "btnBaseNext";
            btnBaseNext.Size = new System.Drawing.Size(99, 38);
            btnBaseNext.TabIndex = 18;
            btnBaseNext.Text = "Next";
            btnBaseNext.UseVisualStyleBackColor = true;
            btnBaseNext.Click += btnBaseNext_Click;
            // 
            // btnMainMenu
            // 
            btnMainMenu.Location = new System.Drawing.Point(156, 633);
            btnMainMenu.Name = "btnMainMenu";
            btnMainMenu.Size = new System.Drawing.Size(116, 38);
            btnMainMenu.TabIndex = 17;
            btnMainMenu.Text = "Main Menu";
            btnMainMenu.UseVisualStyleBackColor = true;
            btnMainMenu.Click += btnMainMenu_Click;
            // 
            // txtMAC
            // 
            txtMAC.Location = new System.Drawing.Point(426, 427);
            txtMAC.Name = "txtMAC";
            txtMAC.ReadOnly = true;
            txtMAC.Size = new System.Drawing.Size(210, 31);
            txtMAC.TabIndex = 16;
            // 
            // btnNewInstrument
            // 
            btnNewInstrument.Location = new System.Drawing.Point(607, 113);
            btnNewInstrument.Name = "btnNewInstrument";
            btnNewInstrument.Size = new System.Drawing.Size(166, 38);
            btnNewInstrument.TabIndex = 15;
            btnNewInstrument.Text = "New Instrument";
            btnNewInstrument.UseVisualStyleBackColor = true;
            btnNewInstrument.Click += btnNewInstrument_ClickAsync;
            // 
            // txtStockCode
            // 
            txtStockCode.Location = new System.Drawing.Point(426, 507);
            txtStockCode.Name = "txtStockCode";
            txtStockCode.ReadOnly = true;
            txtStockCode.Size = new System.Drawing.Size(150, 31);
            txtStockCode.TabIndex = 14;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(307, 510);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(102, 25);
            label7.TabIndex = 13;
            label7.Text = "Stock Code";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(209, 427);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(200, 25);
            label6.TabIndex = 7;
            label6.Text = "Allocated MAC Address";
            // 
            // txtSerialNumber
            // 
            txtSerialNumber.Location = new System.Drawing.Point(426, 117);
            txtSerialNumber.Name = "txtSerialNumber";
            txtSerialNumber.Size = new System.Drawing.Size(150, 31);
            txtSerialNumber.TabIndex = 5;
            txtSerialNumber.KeyDown += txtSerialNumber_KeyDown;
            txtSerialNumber.KeyPress += txtSerialNumber_KeyPress;
            txtSerialNumber.Leave += txtSerialNumber_Leave;
            // 
            // Label
            // 
            Label.AutoSize = true;
            Label.Location = new System.Drawing.Point(286, 120);
            Label.Name = "Label";
            Label.Size = new System.Drawing.Size(124, 25);
            Label.TabIndex = 4;
            Label.Text = "Serial Number";
            // 
            // cbxDemoModel
            // 
            cbxDemoModel.AutoSize = true;
            cbxDemoModel.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            cbxDemoModel.Location = new System.Drawing.Point(293, 332);
            cbxDemoModel.Name = "cbxDemoModel";
            cbxDemoModel.Size = new System.Drawing.Size(153, 29);
            cbxDemoModel.TabIndex = 3;
            cbxDemoModel.Text = "Demo Model  ";
            cbxDemoModel.UseVisualStyleBackColor = true;
            // 
            // cbxHeaterFitted
            // 
            cbxHeaterFitted.AutoSize = true;
            cbxHeaterFitted.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            cbxHeaterFitted.Location = new System.Drawing.Point(296, 262);
            cbxHeaterFitted.Name = "cbxHeaterFitted";
            cbxHeaterFitted.Size = new System.Drawing.Size(150, 29);
            cbxHeaterFitted.TabIndex = 2;
            cbxHeaterFitted.Text = "Heater Fitted  ";
            cbxHeaterFitted.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(219, 185);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(191, 25);
            label5.TabIndex = 1;
            label5.Text = "Select Instrument Type";
            // 
            // cmbInstrumentType
            // 
            cmbInstrumentType.Location = new System.Drawing.Point(426, 182);
            cmbInstrumentType.Name = "cmbInstrumentType";
            cmbInstrumentType.Size = new System.Drawing.Size(183, 33);
            cmbInstrumentType.TabIndex = 0;
            cmbInstrumentType.SelectedIndexChanged += cmbInstrumentType_SelectedIndexChanged;
            // 
            // tbFilterWheel
            // 
            tbFilterWheel.BackColor = System.Drawing.SystemColors.Window;
            tbFilterWheel.Controls.Add(btnFilterWheelNext);
            tbFilterWheel.Controls.Add(btnFilterWheelBack);
            tbFilterWheel.Controls.Add(label8);
            tbFilterWheel.Controls.Add(cmbFilterWheel);
            tbFilterWheel.Controls.Add(dgvFilterWheel);
            tbFilterWheel.Location = new System.Drawing.Point(4, 37);
            tbFilterWheel.Name = "tbFilterWheel";
            tbFilterWheel.Size = new System.Drawing.Size(921, 692);
            tbFilterWheel.TabIndex = 4;
            tbFilterWheel.Text = "Filter Wheel";
            // 
            // btnFilterWheelNext
            // 
            btnFilterWheelNext.Location = new System.Drawing.Point(794, 633);
            btnFilterWheelNext.Name = "btnFilterWheelNext";
            btnFilterWheelNext.Size = new System.Drawing.Size(99, 38);
            btnFilterWheelNext.TabIndex = 20;
            btnFilterWheelNext.Text = "Next";
            btnFilterWheelNext.UseVisualStyleBackColor = true;
            btnFilterWheelNext.Click += btnFilterWheelNext_Click;
            // 
            // btnFilterWheelBack
            // 
            btnFilterWheelBack.Location = new System.Drawing.Point(34, 633);
            btnFilterWheelBack.Name = "btnFilterWheelBack";
            btnFilterWheelBack.Size = new System.Drawing.Size(116, 38);
            btnFilterWheelBack.TabIndex = 19;
            btnFilterWheelBack.Text = "Back";
            btnFilterWheelBack.UseVisualStyleBackColor = true;
            btnFilterWheelBack.Click += btnFilterWheelBack_Click;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(91, 70);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(143, 25);
            label8.TabIndex = 5;
            label8.Text = "Select filterwheel";
            // 
            // cmbFilterWheel
            // 
            cmbFilterWheel.FormattingEnabled = true;
            cmbFilterWheel.Location = new System.Drawing.Point(89, 90);
            cmbFilterWheel.Name = "cmbFilterWheel";
            cmbFilterWheel.Size = new System.Drawing.Size(183, 33);
            cmbFilterWheel.TabIndex = 4;
            cmbFilterWheel.SelectedIndexChanged += cmbFilterWheel_SelectedIndexChangedAsync;
            // 
            // dgvFilterWheel
            // 
            dgvFilterWheel.AllowUserToAddRows = false;
            dgvFilterWheel.AllowUserToDeleteRows = false;
            dgvFilterWheel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFilterWheel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2 });
            dgvFilterWheel.Location = new System.Drawing.Point(466, 30);
            dgvFilterWheel.Name = "dgvFilterWheel";
            dgvFilterWheel.RowHeadersVisible = false;
            dgvFilterWheel.RowHeadersWidth = 70;
            dgvFilterWheel.Size = new System.Drawing.Size(306, 590);
            dgvFilterWheel.TabIndex = 1;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.HeaderText = "Nominal";
            dataGridViewTextBoxColumn1.MinimumWidth = 8;
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Width = 150;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.HeaderText = "Actual";
            dataGridViewTextBoxColumn2.MinimumWidth = 8;
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 150;
            // 
            // tbScales
            // 
            tbScales.BackColor = System.Drawing.SystemColors.Window;
            tbScales.Controls.Add(lblScales);
            tbScales.Controls.Add(btnCurrentColourScales);
            tbScales.Controls.Add(btnClearColourScales);
            tbScales.Controls.Add(chlbScales);
            tbScales.Controls.Add(btnScaleNext);
            tbScales.Controls.Add(btnScalesBack);
            tbScales.Controls.Add(btnDefaultColourScales);
            tbScales.Controls.Add(lbColourScales);
            tbScales.Location = new System.Drawing.Point(4, 37);
            tbScales.Name = "tbScales";
            tbScales.Size = new System.Drawing.Size(921, 692);
            tbScales.TabIndex = 5;
            tbScales.Text = "Scales";
            // 
            // lblScales
            // 
            lblScales.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            lblScales.AutoSize = true;
            lblScales.Location = new System.Drawing.Point(405, 56);
            lblScales.Name = "lblScales";
            lblScales.Size = new System.Drawing.Size(123, 25);
            lblScales.TabIndex = 26;
            lblScales.Text = "Current Scales";
            lblScales.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCurrentColourScales
            // 
            btnCurrentColourScales.Location = new System.Drawing.Point(494, 15);
            btnCurrentColourScales.Name = "btnCurrentColourScales";
            btnCurrentColourScales.Size = new System.Drawing.Size(399, 33);
            btnCurrentColourScales.TabIndex = 25;
            btnCurrentColourScales.Text = "Current Colour Scales";
            btnCurrentColourScales.UseVisualStyleBackColor = true;
            btnCurrentColourScales.Click += btnCurrentColourScales_Click;
            // 
            // btnClearColourScales
            // 
            btnClearColourScales.Location = new System.Drawing.Point(267, 630);
            btnClearColourScales.Name = "btnClearColourScales";
            btnClearColourScales.Size = new System.Drawing.Size(399, 33);
            btnClearColourScales.TabIndex = 24;
            btnClearColourScales.Text = "Uncheck all Colour Scales";
            btnClearColourScales.UseVisualStyleBackColor = true;
            btnClearColourScales.Click += btnClearColourScales_Click;
            // 
            // chlbScales
            // 
            chlbScales.CheckOnClick = true;
            chlbScales.FormattingEnabled = true;
            chlbScales.Location = new System.Drawing.Point(267, 88);
            chlbScales.Name = "chlbScales";
            chlbScales.Size = new System.Drawing.Size(398, 508);
            chlbScales.TabIndex = 23;
            chlbScales.ItemCheck += chlbScales_ItemCheck;
            chlbScales.SelectedIndexChanged += chlbScales_SelectedIndexChanged;
            // 
            // btnScaleNext
            // 
            btnScaleNext.Location = new System.Drawing.Point(794, 633);
            btnScaleNext.Name = "btnScaleNext";
            btnScaleNext.Size = new System.Drawing.Size(99, 38);
            btnScaleNext.TabIndex = 22;
            btnScaleNext.Text = "Next";
            btnScaleNext.UseVisualStyleBackColor = true;
            btnScaleNext.Click += btnScaleNext_Click;
            // 
            // btnScalesBack
            // 
            btnScalesBack.Location = new System.Drawing.Point(34, 633);
            btnScalesBack.Name = "btnScalesBack";
            btnScalesBack.Size = new System.Drawing.Size(116, 38);
            btnScalesBack.TabIndex = 21;
            btnScalesBack.Text = "Back";
            btnScalesBack.UseVisualStyleBackColor = true;
            btnScalesBack.Click += btnScalesBack_Click;
            // 
            // btnDefaultColourScales
            // 
            btnDefaultColourScales.Location = new System.Drawing.Point(35, 15);
            btnDefaultColourScales.Name = "btnDefaultColourScales";
            btnDefaultColourScales.Size = new System.Drawing.Size(399, 33);
            btnDefaultColourScales.TabIndex = 0;
            btnDefaultColourScales.Text = "Default Colour Scales";
            btnDefaultColourScales.UseVisualStyleBackColor = true;
            btnDefaultColourScales.Click += btnResetColourScales_Click;
            // 
            // tbProgram
            // 
            tbProgram.BackColor = System.Drawing.SystemColors.Window;
            tbProgram.Controls.Add(chkProgram_HeaterFitted);
            tbProgram.Controls.Add(lblProgramResult);
            tbProgram.Controls.Add(btnProgramMainMenu);
            tbProgram.Controls.Add(lbProgram_Scales);
            tbProgram.Controls.Add(btnProgramSave);
            tbProgram.Controls.Add(cmbProgram_LogTo);
            tbProgram.Controls.Add(chbProgram_MeasurementLogging);
            tbProgram.Controls.Add(cmbProgram_AveragringMethod);
            tbProgram.Controls.Add(chbProgram_Averageing);
            tbProgram.Controls.Add(cmbProgram_UserSampliIDEntry);
            tbProgram.Controls.Add(cmbProgram_UserIDEntry);
            tbProgram.Controls.Add(chbProgram_CellPathCorrection);
            tbProgram.Controls.Add(chbProgram_PathLengthUnitsMetric);
            tbProgram.Controls.Add(cmbProgram_CellPathLength);
            tbProgram.Controls.Add(chbProgram_HeaterOn);
            tbProgram.Controls.Add(cmbProgram_Observer);
            tbProgram.Controls.Add(cmbProgram_Illuminant);
            tbProgram.Controls.Add(btnProgramInstrument);
            tbProgram.Controls.Add(btnProgramBack);
            tbProgram.Controls.Add(label30);
            tbProgram.Controls.Add(txtProgram_AvgInterval);
            tbProgram.Controls.Add(label28);
            tbProgram.Controls.Add(txtProgram_NoMeasuresToAvg);
            tbProgram.Controls.Add(label26);
            tbProgram.Controls.Add(label25);
            tbProgram.Controls.Add(label24);
            tbProgram.Controls.Add(label22);
            tbProgram.Controls.Add(txtProgram_UserPathLength);
            tbProgram.Controls.Add(label20);
            tbProgram.Controls.Add(label19);
            tbProgram.Controls.Add(txtProgram_HeaterTargetTemp);
            tbProgram.Controls.Add(label17);
            tbProgram.Controls.Add(label16);
            tbProgram.Controls.Add(txtProgrom_FilterWheel);
            tbProgram.Controls.Add(txtProgram_MAC);
            tbProgram.Controls.Add(txtProgram_Description);
            tbProgram.Controls.Add(txtProgram_StockCode);
            tbProgram.Controls.Add(txtProgram_SerialNo);
            tbProgram.Controls.Add(label15);
            tbProgram.Controls.Add(label14);
            tbProgram.Controls.Add(label13);
            tbProgram.Controls.Add(label12);
            tbProgram.Controls.Add(label11);
            tbProgram.Controls.Add(label10);
            tbProgram.Controls.Add(label9);
            tbProgram.Controls.Add(chbProgram_LampManual);
            tbProgram.Controls.Add(chbProgram_LampAlwaysOff);
            tbProgram.Controls.Add(chbProgram_PreWarmingLampOff);
            tbProgram.Controls.Add(chbProgram_PreWarmingLampOn);
            tbProgram.Controls.Add(chbProgram_DateEuropean);
            tbProgram.Controls.Add(chbProgrom_decmalcomma);
            tbProgram.Controls.Add(chbProgram_LanguageUSEnglish);
            tbProgram.Location = new System.Drawing.Point(4, 37);
            tbProgram.Name = "tbProgram";
            tbProgram.Size = new System.Drawing.Size(921, 692);
            tbProgram.TabIndex = 6;
            tbProgram.Text = "Program";
            // 
            // chkProgram_HeaterFitted
            // 
            chkProgram_HeaterFitted.AutoSize = true;
            chkProgram_HeaterFitted.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            chkProgram_HeaterFitted.Enabled = false;
            chkProgram_HeaterFitted.Location = new System.Drawing.Point(325, 31);
            chkProgram_HeaterFitted.Name = "chkProgram_HeaterFitted";
            chkProgram_HeaterFitted.Size = new System.Drawing.Size(150, 29);
            chkProgram_HeaterFitted.TabIndex = 85;
            chkProgram_HeaterFitted.Text = "Heater Fitted  ";
            chkProgram_HeaterFitted.UseVisualStyleBackColor = true;
            // 
            // lblProgramResult
            // 
            lblProgramResult.Font = new System.Drawing.Font("Segoe UI", 12F);
            lblProgramResult.ForeColor = System.Drawing.Color.Green;
            lblProgramResult.Location = new System.Drawing.Point(292, 633);
            lblProgramResult.Name = "lblProgramResult";
            lblProgramResult.Size = new System.Drawing.Size(301, 38);
            lblProgramResult.TabIndex = 61;
            lblProgramResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnProgramMainMenu
            // 
            btnProgramMainMenu.Location = new System.Drawing.Point(156, 633);
            btnProgramMainMenu.Name = "btnProgramMainMenu";
            btnProgramMainMenu.Size = new System.Drawing.Size(116, 38);
            btnProgramMainMenu.TabIndex = 60;
            btnProgramMainMenu.Text = "Main Menu";
            btnProgramMainMenu.UseVisualStyleBackColor = true;
            btnProgramMainMenu.Click += btnProgramMainMenu_Click;
            // 
            // lbProgram_Scales
            // 
            lbProgram_Scales.FormattingEnabled = true;
            lbProgram_Scales.ItemHeight = 25;
            lbProgram_Scales.Location = new System.Drawing.Point(24, 242);
            lbProgram_Scales.Name = "lbProgram_Scales";
            lbProgram_Scales.Size = new System.Drawing.Size(438, 379);
            lbProgram_Scales.TabIndex = 55;
            // 
            // btnProgramSave
            // 
            btnProgramSave.Location = new System.Drawing.Point(599, 633);
            btnProgramSave.Name = "btnProgramSave";
            btnProgramSave.Size = new System.Drawing.Size(99, 38);
            btnProgramSave.TabIndex = 59;
            btnProgramSave.Text = "Save";
            btnProgramSave.UseVisualStyleBackColor = true;
            btnProgramSave.Click += btnProgramSave_Click;
            // 
            // cmbProgram_LogTo
            // 
            cmbProgram_LogTo.FormattingEnabled = true;
            cmbProgram_LogTo.Items.AddRange(new object[] { "Not used 0", "Not used 1", "RS232", "Internal" });
            cmbProgram_LogTo.Location = new System.Drawing.Point(700, 563);
            cmbProgram_LogTo.Name = "cmbProgram_LogTo";
            cmbProgram_LogTo.Size = new System.Drawing.Size(193, 33);
            cmbProgram_LogTo.TabIndex = 58;
            cmbProgram_LogTo.Text = "RS232";
            // 
            // chbProgram_MeasurementLogging
            // 
            chbProgram_MeasurementLogging.AutoSize = true;
            chbProgram_MeasurementLogging.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            chbProgram_MeasurementLogging.Location = new System.Drawing.Point(501, 530);
            chbProgram_MeasurementLogging.Name = "chbProgram_MeasurementLogging";
            chbProgram_MeasurementLogging.Size = new System.Drawing.Size(217, 29);
            chbProgram_MeasurementLogging.TabIndex = 57;
            chbProgram_MeasurementLogging.Text = "Measurement Logging";
            chbProgram_MeasurementLogging.UseVisualStyleBackColor = true;
            // 
            // cmbProgram_AveragringMethod
            // 
            cmbProgram_AveragringMethod.FormattingEnabled = true;
            cmbProgram_AveragringMethod.Items.AddRange(new object[] { "Manual", "Automatic" });
            cmbProgram_AveragringMethod.Location = new System.Drawing.Point(700, 457);
            cmbProgram_AveragringMethod.Name = "cmbProgram_AveragringMethod";
            cmbProgram_AveragringMethod.Size = new System.Drawing.Size(193, 33);
            cmbProgram_AveragringMethod.TabIndex = 56;
            cmbProgram_AveragringMethod.Text = "Manual";
            // 
            // chbProgram_Averageing
            // 
            chbProgram_Averageing.AutoSize = true;
            chbProgram_Averageing.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            chbProgram_Averageing.Location = new System.Drawing.Point(591, 387);
            chbProgram_Averageing.Name = "chbProgram_Averageing";
            chbProgram_Averageing.Size = new System.Drawing.Size(128, 29);
            chbProgram_Averageing.TabIndex = 55;
            chbProgram_Averageing.Text = "Averageing";
            chbProgram_Averageing.UseVisualStyleBackColor = true;
            // 
            // cmbProgram_UserSampliIDEntry
            // 
            cmbProgram_UserSampliIDEntry.FormattingEnabled = true;
            cmbProgram_UserSampliIDEntry.Items.AddRange(new object[] { "None", "Optional", "Required" });
            cmbProgram_UserSampliIDEntry.Location = new System.Drawing.Point(700, 348);
            cmbProgram_UserSampliIDEntry.Name = "cmbProgram_UserSampliIDEntry";
            cmbProgram_UserSampliIDEntry.Size = new System.Drawing.Size(193, 33);
            cmbProgram_UserSampliIDEntry.TabIndex = 54;
            cmbProgram_UserSampliIDEntry.Text = "None";
            // 
            // cmbProgram_UserIDEntry
            // 
            cmbProgram_UserIDEntry.FormattingEnabled = true;
            cmbProgram_UserIDEntry.Items.AddRange(new object[] { "None", "Optional", "Required" });
            cmbProgram_UserIDEntry.Location = new System.Drawing.Point(700, 312);
            cmbProgram_UserIDEntry.Name = "cmbProgram_UserIDEntry";
            cmbProgram_UserIDEntry.Size = new System.Drawing.Size(193, 33);
            cmbProgram_UserIDEntry.TabIndex = 53;
            cmbProgram_UserIDEntry.Text = "None";
            // 
            // chbProgram_CellPathCorrection
            // 
            chbProgram_CellPathCorrection.AutoSize = true;
            chbProgram_CellPathCorrection.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            chbProgram_CellPathCorrection.Location = new System.Drawing.Point(527, 278);
            chbProgram_CellPathCorrection.Name = "chbProgram_CellPathCorrection";
            chbProgram_CellPathCorrection.Size = new System.Drawing.Size(192, 29);
            chbProgram_CellPathCorrection.TabIndex = 52;
            chbProgram_CellPathCorrection.Text = "Cell Path Correction";
            chbProgram_CellPathCorrection.UseVisualStyleBackColor = true;
            // 
            // chbProgram_PathLengthUnitsMetric
            // 
            chbProgram_PathLengthUnitsMetric.AutoSize = true;
            chbProgram_PathLengthUnitsMetric.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            chbProgram_PathLengthUnitsMetric.Location = new System.Drawing.Point(479, 243);
            chbProgram_PathLengthUnitsMetric.Name = "chbProgram_PathLengthUnitsMetric";
            chbProgram_PathLengthUnitsMetric.Size = new System.Drawing.Size(240, 29);
            chbProgram_PathLengthUnitsMetric.TabIndex = 51;
            chbProgram_PathLengthUnitsMetric.Text = "Path Length Units (metric)";
            chbProgram_PathLengthUnitsMetric.UseVisualStyleBackColor = true;
            // 
            // cmbProgram_CellPathLength
            // 
            cmbProgram_CellPathLength.FormattingEnabled = true;
            cmbProgram_CellPathLength.Items.AddRange(new object[] { "0.1 (0.004)", "1.0 (0.04)", "2.0 (0.08)", "2.5 (0.10)", "5.0 (0.20)", "10.0 (0.39)", "12.5 (0.49)", "20.0 (0.79)", "22.0 (0.87)", "25.0 (0.98)", "25.4 (1.00)", "30.0 (1.18)", "33.0 (1.30)", "40.0 (1.57)", "50.0 (1.97)", "50.8 (2.00)", "76.2 (3.00)", "100.0 (3.94)", "101.6 (4.00)", "133.5 (5.26)", "152.4 (6.00)", "User" });
            cmbProgram_CellPathLength.Location = new System.Drawing.Point(700, 168);
            cmbProgram_CellPathLength.Name = "cmbProgram_CellPathLength";
            cmbProgram_CellPathLength.Size = new System.Drawing.Size(193, 33);
            cmbProgram_CellPathLength.TabIndex = 50;
            cmbProgram_CellPathLength.Text = "10.0 (0.39)";
            // 
            // chbProgram_HeaterOn
            // 
            chbProgram_HeaterOn.AutoSize = true;
            chbProgram_HeaterOn.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            chbProgram_HeaterOn.Location = new System.Drawing.Point(597, 135);
            chbProgram_HeaterOn.Name = "chbProgram_HeaterOn";
            chbProgram_HeaterOn.Size = new System.Drawing.Size(122, 29);
            chbProgram_HeaterOn.TabIndex = 49;
            chbProgram_HeaterOn.Text = "Heater ON";
            chbProgram_HeaterOn.UseVisualStyleBackColor = true;
            // 
            // cmbProgram_Observer
            // 
            cmbProgram_Observer.FormattingEnabled = true;
            cmbProgram_Observer.Items.AddRange(new object[] { "2° 1931", "10° 1964" });
            cmbProgram_Observer.Location = new System.Drawing.Point(700, 133);
            cmbProgram_Observer.Name = "cmbProgram_Observer";
            cmbProgram_Observer.Size = new System.Drawing.Size(193, 33);
            cmbProgram_Observer.TabIndex = 47;
            cmbProgram_Observer.Text = "2° 1931";
            // 
            // cmbProgram_Illuminant
            // 
            cmbProgram_Illuminant.FormattingEnabled = true;
            cmbProgram_Illuminant.Items.AddRange(new object[] { "A (2856K)", "B (4900K)", "C (6800K)", "D65 (6500K)" });
            cmbProgram_Illuminant.Location = new System.Drawing.Point(700, 23);
            cmbProgram_Illuminant.Name = "cmbProgram_Illuminant";
            cmbProgram_Illuminant.Size = new System.Drawing.Size(193, 33);
            cmbProgram_Illuminant.TabIndex = 46;
            cmbProgram_Illuminant.Text = "A (2856K)";
            // 
            // btnProgramInstrument
            // 
            btnProgramInstrument.Location = new System.Drawing.Point(703, 633);
            btnProgramInstrument.Name = "btnProgramInstrument";
            btnProgramInstrument.Size = new System.Drawing.Size(190, 38);
            btnProgramInstrument.TabIndex = 45;
            btnProgramInstrument.Text = "Program Instrument";
            btnProgramInstrument.UseVisualStyleBackColor = true;
            btnProgramInstrument.Click += btnProgramInstrument_Click;
            // 
            // btnProgramBack
            // 
            btnProgramBack.Location = new System.Drawing.Point(34, 633);
            btnProgramBack.Name = "btnProgramBack";
            btnProgramBack.Size = new System.Drawing.Size(116, 38);
            btnProgramBack.TabIndex = 44;
            btnProgramBack.Text = "Back";
            btnProgramBack.UseVisualStyleBackColor = true;
            btnProgramBack.Click += btnProgramBack_Click;
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Location = new System.Drawing.Point(514, 352);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(179, 25);
            label30.TabIndex = 41;
            label30.Text = "User Sample ID Entry";
            // 
            // txtProgram_AvgInterval
            // 
            txtProgram_AvgInterval.Location = new System.Drawing.Point(700, 493);
            txtProgram_AvgInterval.Name = "txtProgram_AvgInterval";
            txtProgram_AvgInterval.Size = new System.Drawing.Size(193, 31);
            txtProgram_AvgInterval.TabIndex = 38;
            txtProgram_AvgInterval.Text = "59:59";
            txtProgram_AvgInterval.TextChanged += txtProgram_AvgInterval_TextChanged;
            txtProgram_AvgInterval.KeyPress += txtProgram_AvgInterval_KeyPress;
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Location = new System.Drawing.Point(581, 568);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(112, 25);
            label28.TabIndex = 37;
            label28.Text = "Log To (Port)";
            // 
            // txtProgram_NoMeasuresToAvg
            // 
            txtProgram_NoMeasuresToAvg.Location = new System.Drawing.Point(700, 422);
            txtProgram_NoMeasuresToAvg.Name = "txtProgram_NoMeasuresToAvg";
            txtProgram_NoMeasuresToAvg.Size = new System.Drawing.Size(193, 31);
            txtProgram_NoMeasuresToAvg.TabIndex = 34;
            txtProgram_NoMeasuresToAvg.Text = "50";
            txtProgram_NoMeasuresToAvg.KeyPress += txtProgram_NoMeasuresToAvg_KeyPress;
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new System.Drawing.Point(513, 497);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(181, 25);
            label26.TabIndex = 33;
            label26.Text = "Avg. interval (MM:SS)";
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Location = new System.Drawing.Point(533, 460);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(161, 25);
            label25.TabIndex = 31;
            label25.Text = "Averaging Method";
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new System.Drawing.Point(501, 423);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(192, 25);
            label24.TabIndex = 29;
            label24.Text = "No Measurures To Avg";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(579, 317);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(115, 25);
            label22.TabIndex = 25;
            label22.Text = "User ID Entry";
            // 
            // txtProgram_UserPathLength
            // 
            txtProgram_UserPathLength.Location = new System.Drawing.Point(700, 205);
            txtProgram_UserPathLength.Name = "txtProgram_UserPathLength";
            txtProgram_UserPathLength.Size = new System.Drawing.Size(193, 31);
            txtProgram_UserPathLength.TabIndex = 22;
            txtProgram_UserPathLength.Text = "0.00";
            txtProgram_UserPathLength.KeyPress += txtProgram_UserPathLength_KeyPress;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(481, 208);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(213, 25);
            label20.TabIndex = 21;
            label20.Text = "User Path Length [mm/in]";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(556, 172);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(138, 25);
            label19.TabIndex = 19;
            label19.Text = "Cell Path Length";
            // 
            // txtProgram_HeaterTargetTemp
            // 
            txtProgram_HeaterTargetTemp.Location = new System.Drawing.Point(700, 97);
            txtProgram_HeaterTargetTemp.Name = "txtProgram_HeaterTargetTemp";
            txtProgram_HeaterTargetTemp.Size = new System.Drawing.Size(193, 31);
            txtProgram_HeaterTargetTemp.TabIndex = 17;
            txtProgram_HeaterTargetTemp.Text = "30";
            txtProgram_HeaterTargetTemp.KeyPress += txtProgram_HeaterTargetTemp_KeyPress;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(529, 100);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(165, 25);
            label17.TabIndex = 15;
            label17.Text = "Heater Target Temp";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(610, 102);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(84, 25);
            label16.TabIndex = 13;
            label16.Text = "Observer";
            // 
            // txtProgrom_FilterWheel
            // 
            txtProgrom_FilterWheel.Location = new System.Drawing.Point(169, 168);
            txtProgrom_FilterWheel.Name = "txtProgrom_FilterWheel";
            txtProgrom_FilterWheel.ReadOnly = true;
            txtProgrom_FilterWheel.Size = new System.Drawing.Size(150, 31);
            txtProgrom_FilterWheel.TabIndex = 11;
            // 
            // txtProgram_MAC
            // 
            txtProgram_MAC.Location = new System.Drawing.Point(169, 133);
            txtProgram_MAC.Name = "txtProgram_MAC";
            txtProgram_MAC.ReadOnly = true;
            txtProgram_MAC.Size = new System.Drawing.Size(150, 31);
            txtProgram_MAC.TabIndex = 10;
            // 
            // txtProgram_Description
            // 
            txtProgram_Description.Location = new System.Drawing.Point(169, 97);
            txtProgram_Description.Name = "txtProgram_Description";
            txtProgram_Description.ReadOnly = true;
            txtProgram_Description.Size = new System.Drawing.Size(275, 31);
            txtProgram_Description.TabIndex = 9;
            // 
            // txtProgram_StockCode
            // 
            txtProgram_StockCode.Location = new System.Drawing.Point(169, 62);
            txtProgram_StockCode.Name = "txtProgram_StockCode";
            txtProgram_StockCode.ReadOnly = true;
            txtProgram_StockCode.Size = new System.Drawing.Size(150, 31);
            txtProgram_StockCode.TabIndex = 8;
            // 
            // txtProgram_SerialNo
            // 
            txtProgram_SerialNo.Location = new System.Drawing.Point(169, 25);
            txtProgram_SerialNo.Name = "txtProgram_SerialNo";
            txtProgram_SerialNo.ReadOnly = true;
            txtProgram_SerialNo.Size = new System.Drawing.Size(150, 31);
            txtProgram_SerialNo.TabIndex = 7;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(599, 28);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(95, 25);
            label15.TabIndex = 6;
            label15.Text = "Illumanent";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(14, 208);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(128, 25);
            label14.TabIndex = 5;
            label14.Text = "Enabled Scales";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(21, 172);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(104, 25);
            label13.TabIndex = 4;
            label13.Text = "Filter Wheel";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(21, 137);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(121, 25);
            label12.TabIndex = 3;
            label12.Text = "MAC Address";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(21, 100);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(102, 25);
            label11.TabIndex = 2;
            label11.Text = "Description";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(21, 62);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(102, 25);
            label10.TabIndex = 1;
            label10.Text = "Stock Code";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(21, 28);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(124, 25);
            label9.TabIndex = 0;
            label9.Text = "Serial Number";
            // 
            // tbDiagnostics
            // 
            tbDiagnostics.BackColor = System.Drawing.SystemColors.Window;
            tbDiagnostics.Controls.Add(tbDiagnosticsMain);
            tbDiagnostics.Location = new System.Drawing.Point(4, 37);
            tbDiagnostics.Name = "tbDiagnostics";
            tbDiagnostics.Size = new System.Drawing.Size(921, 692);
            tbDiagnostics.TabIndex = 7;
            tbDiagnostics.Text = "Diagnostics";
            // 
            // tbDiagnosticsMain
            // 
            tbDiagnosticsMain.Controls.Add(tpLampControl);
            tbDiagnosticsMain.Controls.Add(tbFilterWheelControl);
            tbDiagnosticsMain.Controls.Add(tbDetector);
            tbDiagnosticsMain.Controls.Add(tbScreen);
            tbDiagnosticsMain.Controls.Add(tbReference);
            tbDiagnosticsMain.Controls.Add(tbUpgradeFile);
            tbDiagnosticsMain.Controls.Add(tbScalePassCode);
            tbDiagnosticsMain.Location = new System.Drawing.Point(0, 0);
            tbDiagnosticsMain.Name = "tbDiagnosticsMain";
            tbDiagnosticsMain.SelectedIndex = 0;
            tbDiagnosticsMain.Size = new System.Drawing.Size(920, 722);
            tbDiagnosticsMain.TabIndex = 0;
            tbDiagnosticsMain.SelectedIndexChanged += tbDiagnosticsMain_SelectedIndexChanged;
            // 
            // tpLampControl
            // 
            tpLampControl.BackColor = System.Drawing.SystemColors.Window;
            tpLampControl.Controls.Add(btnDiagnosticsLampMainMenu);
            tpLampControl.Controls.Add(lblDiagnosticsLamp);
            tpLampControl.Controls.Add(btnDiagnosticsLamp);
            tpLampControl.Location = new System.Drawing.Point(4, 34);
            tpLampControl.Name = "tpLampControl";
            tpLampControl.Padding = new System.Windows.Forms.Padding(3);
            tpLampControl.Size = new System.Drawing.Size(912, 684);
            tpLampControl.TabIndex = 0;
            tpLampControl.Text = "Lamp Control";
            // 
            // btnDiagnosticsLampMainMenu
            // 
            btnDiagnosticsLampMainMenu.Location = new System.Drawing.Point(34, 618);
            btnDiagnosticsLampMainMenu.Name = "btnDiagnosticsLampMainMenu";
            btnDiagnosticsLampMainMenu.Size = new System.Drawing.Size(116, 38);
            btnDiagnosticsLampMainMenu.TabIndex = 18;
            btnDiagnosticsLampMainMenu.Text = "Main Menu";
            btnDiagnosticsLampMainMenu.UseVisualStyleBackColor = true;
            btnDiagnosticsLampMainMenu.Click += btnDiagnosticsMainMenu_Click;
            // 
            // lblDiagnosticsLamp
            // 
            lblDiagnosticsLamp.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            lblDiagnosticsLamp.Location = new System.Drawing.Point(369, 278);
            lblDiagnosticsLamp.Name = "lblDiagnosticsLamp";
            lblDiagnosticsLamp.Size = new System.Drawing.Size(146, 125);
            lblDiagnosticsLamp.TabIndex = 13;
            lblDiagnosticsLamp.Text = "OFF";
            lblDiagnosticsLamp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnDiagnosticsLamp
            // 
            btnDiagnosticsLamp.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold);
            btnDiagnosticsLamp.Location = new System.Drawing.Point(249, 145);
            btnDiagnosticsLamp.Name = "btnDiagnosticsLamp";
            btnDiagnosticsLamp.Size = new System.Drawing.Size(401, 118);
            btnDiagnosticsLamp.TabIndex = 0;
            btnDiagnosticsLamp.Text = "Turn Lamp On";
            btnDiagnosticsLamp.UseVisualStyleBackColor = true;
            btnDiagnosticsLamp.Click += btnDiagnosticsLamp_ClickAsync;
            // 
            // tbFilterWheelControl
            // 
            tbFilterWheelControl.Controls.Add(btnDiagnosticsWheelMainMenu);
            tbFilterWheelControl.Controls.Add(txtDiagnosticsStepsEdit);
            tbFilterWheelControl.Controls.Add(lblDiagnosticsSteps);
            tbFilterWheelControl.Controls.Add(btnDiagnosticsGoToFilter);
            tbFilterWheelControl.Controls.Add(btnDiagnosticsPerformHomes);
            tbFilterWheelControl.Controls.Add(btnDiagnosticsMoveSteps);
            tbFilterWheelControl.Controls.Add(btnDiagnosticsHome);
            tbFilterWheelControl.Location = new System.Drawing.Point(4, 34);
            tbFilterWheelControl.Name = "tbFilterWheelControl";
            tbFilterWheelControl.Padding = new System.Windows.Forms.Padding(3);
            tbFilterWheelControl.Size = new System.Drawing.Size(912, 684);
            tbFilterWheelControl.TabIndex = 1;
            tbFilterWheelControl.Text = "Filter Wheel Control";
            tbFilterWheelControl.UseVisualStyleBackColor = true;
            // 
            // btnDiagnosticsWheelMainMenu
            // 
            btnDiagnosticsWheelMainMenu.Location = new System.Drawing.Point(34, 618);
            btnDiagnosticsWheelMainMenu.Name = "btnDiagnosticsWheelMainMenu";
            btnDiagnosticsWheelMainMenu.Size = new System.Drawing.Size(116, 38);
            btnDiagnosticsWheelMainMenu.TabIndex = 19;
            btnDiagnosticsWheelMainMenu.Text = "Main Menu";
            btnDiagnosticsWheelMainMenu.UseVisualStyleBackColor = true;
            btnDiagnosticsWheelMainMenu.Click += btnDiagnosticsMainMenu_Click;
            // 
            // txtDiagnosticsStepsEdit
            // 
            txtDiagnosticsStepsEdit.Font = new System.Drawing.Font("Segoe UI", 12F);
            txtDiagnosticsStepsEdit.Location = new System.Drawing.Point(503, 377);
            txtDiagnosticsStepsEdit.Name = "txtDiagnosticsStepsEdit";
            txtDiagnosticsStepsEdit.Size = new System.Drawing.Size(150, 39);
            txtDiagnosticsStepsEdit.TabIndex = 7;
            txtDiagnosticsStepsEdit.Text = "10";
            txtDiagnosticsStepsEdit.KeyPress += txtDiagnosticsStepsEdit_KeyPress;
            // 
            // lblDiagnosticsSteps
            // 
            lblDiagnosticsSteps.AutoSize = true;
            lblDiagnosticsSteps.Font = new System.Drawing.Font("Segoe UI", 12F);
            lblDiagnosticsSteps.Location = new System.Drawing.Point(446, 380);
            lblDiagnosticsSteps.Name = "lblDiagnosticsSteps";
            lblDiagnosticsSteps.Size = new System.Drawing.Size(51, 32);
            lblDiagnosticsSteps.TabIndex = 6;
            lblDiagnosticsSteps.Text = "X =";
            // 
            // btnDiagnosticsGoToFilter
            // 
            btnDiagnosticsGoToFilter.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnDiagnosticsGoToFilter.Location = new System.Drawing.Point(227, 447);
            btnDiagnosticsGoToFilter.Name = "btnDiagnosticsGoToFilter";
            btnDiagnosticsGoToFilter.Size = new System.Drawing.Size(213, 55);
            btnDiagnosticsGoToFilter.TabIndex = 3;
            btnDiagnosticsGoToFilter.Text = "Go To X Filter";
            btnDiagnosticsGoToFilter.UseVisualStyleBackColor = true;
            btnDiagnosticsGoToFilter.Click += btnDiagnosticsGoToFilter_Click;
            // 
            // btnDiagnosticsPerformHomes
            // 
            btnDiagnosticsPerformHomes.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnDiagnosticsPerformHomes.Location = new System.Drawing.Point(227, 368);
            btnDiagnosticsPerformHomes.Name = "btnDiagnosticsPerformHomes";
            btnDiagnosticsPerformHomes.Size = new System.Drawing.Size(213, 55);
            btnDiagnosticsPerformHomes.TabIndex = 2;
            btnDiagnosticsPerformHomes.Text = "Perform X Homes";
            btnDiagnosticsPerformHomes.UseVisualStyleBackColor = true;
            btnDiagnosticsPerformHomes.Visible = false;
            btnDiagnosticsPerformHomes.Click += btnDiagnosticsPerformHomes_Click;
            // 
            // btnDiagnosticsMoveSteps
            // 
            btnDiagnosticsMoveSteps.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnDiagnosticsMoveSteps.Location = new System.Drawing.Point(227, 292);
            btnDiagnosticsMoveSteps.Name = "btnDiagnosticsMoveSteps";
            btnDiagnosticsMoveSteps.Size = new System.Drawing.Size(213, 55);
            btnDiagnosticsMoveSteps.TabIndex = 1;
            btnDiagnosticsMoveSteps.Text = "Move  X Steps";
            btnDiagnosticsMoveSteps.UseVisualStyleBackColor = true;
            btnDiagnosticsMoveSteps.Click += btnDiagnosticsMoveSteps_Click;
            // 
            // btnDiagnosticsHome
            // 
            btnDiagnosticsHome.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnDiagnosticsHome.Location = new System.Drawing.Point(227, 112);
            btnDiagnosticsHome.Name = "btnDiagnosticsHome";
            btnDiagnosticsHome.Size = new System.Drawing.Size(213, 55);
            btnDiagnosticsHome.TabIndex = 0;
            btnDiagnosticsHome.Text = "Home";
            btnDiagnosticsHome.UseVisualStyleBackColor = true;
            btnDiagnosticsHome.Click += btnDiagnosticsHome_Click;
            // 
            // tbDetector
            // 
            tbDetector.Controls.Add(btnDiagnosticsDetectorMainMenu);
            tbDetector.Controls.Add(grbADCGainPot);
            tbDetector.Controls.Add(grbRawADC);
            tbDetector.Location = new System.Drawing.Point(4, 34);
            tbDetector.Name = "tbDetector";
            tbDetector.Size = new System.Drawing.Size(912, 684);
            tbDetector.TabIndex = 2;
            tbDetector.Text = "Detector";
            tbDetector.UseVisualStyleBackColor = true;
            // 
            // btnDiagnosticsDetectorMainMenu
            // 
            btnDiagnosticsDetectorMainMenu.Location = new System.Drawing.Point(34, 618);
            btnDiagnosticsDetectorMainMenu.Name = "btnDiagnosticsDetectorMainMenu";
            btnDiagnosticsDetectorMainMenu.Size = new System.Drawing.Size(116, 38);
            btnDiagnosticsDetectorMainMenu.TabIndex = 20;
            btnDiagnosticsDetectorMainMenu.Text = "Main Menu";
            btnDiagnosticsDetectorMainMenu.UseVisualStyleBackColor = true;
            btnDiagnosticsDetectorMainMenu.Click += btnDiagnosticsMainMenu_Click;
            // 
            // grbADCGainPot
            // 
            grbADCGainPot.Controls.Add(dgvDiagnosticsADCGain);
            grbADCGainPot.Controls.Add(btnAutoSetGain);
            grbADCGainPot.Controls.Add(btnDiagnosticsGetGainValues);
            grbADCGainPot.Font = new System.Drawing.Font("Segoe UI", 12F);
            grbADCGainPot.Location = new System.Drawing.Point(324, 12);
            grbADCGainPot.Name = "grbADCGainPot";
            grbADCGainPot.Size = new System.Drawing.Size(574, 640);
            grbADCGainPot.TabIndex = 1;
            grbADCGainPot.TabStop = false;
            grbADCGainPot.Text = "ADC Gain Pot";
            // 
            // dgvDiagnosticsADCGain
            // 
            dgvDiagnosticsADCGain.AllowUserToAddRows = false;
            dgvDiagnosticsADCGain.AllowUserToDeleteRows = false;
            dgvDiagnosticsADCGain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDiagnosticsADCGain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4 });
            dgvDiagnosticsADCGain.Location = new System.Drawing.Point(254, 38);
            dgvDiagnosticsADCGain.Name = "dgvDiagnosticsADCGain";
            dgvDiagnosticsADCGain.RowHeadersVisible = false;
            dgvDiagnosticsADCGain.RowHeadersWidth = 70;
            dgvDiagnosticsADCGain.Size = new System.Drawing.Size(306, 590);
            dgvDiagnosticsADCGain.TabIndex = 3;
            dgvDiagnosticsADCGain.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.HeaderText = "Nominal";
            dataGridViewTextBoxColumn3.MinimumWidth = 8;
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = 150;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.HeaderText = "Actual";
            dataGridViewTextBoxColumn4.MinimumWidth = 8;
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = 150;
            // 
            // btnAutoSetGain
            // 
            btnAutoSetGain.Location = new System.Drawing.Point(21, 132);
            btnAutoSetGain.Name = "btnAutoSetGain";
            btnAutoSetGain.Size = new System.Drawing.Size(213, 55);
            btnAutoSetGain.TabIndex = 2;
            btnAutoSetGain.Text = "Auto Set Gain";
            btnAutoSetGain.UseVisualStyleBackColor = true;
            btnAutoSetGain.Click += btnAutoSetGain_Click;
            // 
            // btnDiagnosticsGetGainValues
            // 
            btnDiagnosticsGetGainValues.Location = new System.Drawing.Point(21, 45);
            btnDiagnosticsGetGainValues.Name = "btnDiagnosticsGetGainValues";
            btnDiagnosticsGetGainValues.Size = new System.Drawing.Size(213, 55);
            btnDiagnosticsGetGainValues.TabIndex = 1;
            btnDiagnosticsGetGainValues.Text = "Get Gain Values";
            btnDiagnosticsGetGainValues.UseVisualStyleBackColor = true;
            btnDiagnosticsGetGainValues.Visible = false;
            btnDiagnosticsGetGainValues.Click += btnDiagnosticsGetGainValues_Click;
            // 
            // grbRawADC
            // 
            grbRawADC.Controls.Add(txtDiagnosticsRawADC);
            grbRawADC.Controls.Add(btnDiagnosticsGetADC);
            grbRawADC.Font = new System.Drawing.Font("Segoe UI", 12F);
            grbRawADC.Location = new System.Drawing.Point(14, 12);
            grbRawADC.Name = "grbRawADC";
            grbRawADC.Size = new System.Drawing.Size(279, 227);
            grbRawADC.TabIndex = 0;
            grbRawADC.TabStop = false;
            grbRawADC.Text = "Raw ADC";
            // 
            // txtDiagnosticsRawADC
            // 
            txtDiagnosticsRawADC.Location = new System.Drawing.Point(39, 140);
            txtDiagnosticsRawADC.Name = "txtDiagnosticsRawADC";
            txtDiagnosticsRawADC.ReadOnly = true;
            txtDiagnosticsRawADC.Size = new System.Drawing.Size(213, 39);
            txtDiagnosticsRawADC.TabIndex = 1;
            txtDiagnosticsRawADC.Text = "0.00";
            txtDiagnosticsRawADC.KeyPress += txtDiagnosticsRawADC_KeyPress;
            // 
            // btnDiagnosticsGetADC
            // 
            btnDiagnosticsGetADC.Location = new System.Drawing.Point(39, 45);
            btnDiagnosticsGetADC.Name = "btnDiagnosticsGetADC";
            btnDiagnosticsGetADC.Size = new System.Drawing.Size(213, 55);
            btnDiagnosticsGetADC.TabIndex = 0;
            btnDiagnosticsGetADC.Text = "Get ADC";
            btnDiagnosticsGetADC.UseVisualStyleBackColor = true;
            btnDiagnosticsGetADC.Click += btnDiagnosticsGetADC_Click;
            // 
            // tbScreen
            // 
            tbScreen.Controls.Add(gbScreen);
            tbScreen.Location = new System.Drawing.Point(4, 34);
            tbScreen.Name = "tbScreen";
            tbScreen.Size = new System.Drawing.Size(912, 684);
            tbScreen.TabIndex = 5;
            tbScreen.Text = "Screen";
            tbScreen.UseVisualStyleBackColor = true;
            // 
            // gbScreen
            // 
            gbScreen.Controls.Add(btnDiagnosticsScreenMainMenu);
            gbScreen.Controls.Add(gbBacklight);
            gbScreen.Controls.Add(gbTestScree);
            gbScreen.Font = new System.Drawing.Font("Segoe UI", 12F);
            gbScreen.Location = new System.Drawing.Point(3, 3);
            gbScreen.Name = "gbScreen";
            gbScreen.Size = new System.Drawing.Size(906, 642);
            gbScreen.TabIndex = 0;
            gbScreen.TabStop = false;
            gbScreen.Text = "Screen";
            // 
            // btnDiagnosticsScreenMainMenu
            // 
            btnDiagnosticsScreenMainMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            btnDiagnosticsScreenMainMenu.Location = new System.Drawing.Point(34, 618);
            btnDiagnosticsScreenMainMenu.Name = "btnDiagnosticsScreenMainMenu";
            btnDiagnosticsScreenMainMenu.Size = new System.Drawing.Size(116, 38);
            btnDiagnosticsScreenMainMenu.TabIndex = 21;
            btnDiagnosticsScreenMainMenu.Text = "Main Menu";
            btnDiagnosticsScreenMainMenu.UseVisualStyleBackColor = true;
            btnDiagnosticsScreenMainMenu.Click += btnDiagnosticsMainMenu_Click;
            // 
            // gbBacklight
            // 
            gbBacklight.Controls.Add(btnDiagnosticsBackLight);
            gbBacklight.Font = new System.Drawing.Font("Segoe UI", 12F);
            gbBacklight.Location = new System.Drawing.Point(275, 392);
            gbBacklight.Name = "gbBacklight";
            gbBacklight.Size = new System.Drawing.Size(329, 150);
            gbBacklight.TabIndex = 2;
            gbBacklight.TabStop = false;
            gbBacklight.Text = "LCD Backlight";
            // 
            // btnDiagnosticsBackLight
            // 
            btnDiagnosticsBackLight.Location = new System.Drawing.Point(45, 68);
            btnDiagnosticsBackLight.Name = "btnDiagnosticsBackLight";
            btnDiagnosticsBackLight.Size = new System.Drawing.Size(213, 55);
            btnDiagnosticsBackLight.TabIndex = 1;
            btnDiagnosticsBackLight.Text = "Backlight on";
            btnDiagnosticsBackLight.UseVisualStyleBackColor = true;
            btnDiagnosticsBackLight.Click += btnDiagnosticsBackLight_Click;
            // 
            // gbTestScree
            // 
            gbTestScree.Controls.Add(btnDiagnosticsReturnScreen);
            gbTestScree.Controls.Add(btnDiagnosticsFillScreen);
            gbTestScree.Font = new System.Drawing.Font("Segoe UI", 12F);
            gbTestScree.Location = new System.Drawing.Point(164, 125);
            gbTestScree.Name = "gbTestScree";
            gbTestScree.Size = new System.Drawing.Size(571, 150);
            gbTestScree.TabIndex = 1;
            gbTestScree.TabStop = false;
            gbTestScree.Text = "LCD Test Parameters";
            // 
            // btnDiagnosticsReturnScreen
            // 
            btnDiagnosticsReturnScreen.Location = new System.Drawing.Point(310, 58);
            btnDiagnosticsReturnScreen.Name = "btnDiagnosticsReturnScreen";
            btnDiagnosticsReturnScreen.Size = new System.Drawing.Size(213, 55);
            btnDiagnosticsReturnScreen.TabIndex = 2;
            btnDiagnosticsReturnScreen.Text = "Return Screen";
            btnDiagnosticsReturnScreen.UseVisualStyleBackColor = true;
            btnDiagnosticsReturnScreen.Visible = false;
            btnDiagnosticsReturnScreen.Click += btnDiagnosticsReturnScreen_Click;
            // 
            // btnDiagnosticsFillScreen
            // 
            btnDiagnosticsFillScreen.Location = new System.Drawing.Point(46, 58);
            btnDiagnosticsFillScreen.Name = "btnDiagnosticsFillScreen";
            btnDiagnosticsFillScreen.Size = new System.Drawing.Size(213, 55);
            btnDiagnosticsFillScreen.TabIndex = 1;
            btnDiagnosticsFillScreen.Text = "Fill Screen";
            btnDiagnosticsFillScreen.UseVisualStyleBackColor = true;
            btnDiagnosticsFillScreen.Click += btnDiagnosticsFillScreen_Click;
            // 
            // tbReference
            // 
            tbReference.Controls.Add(btnDiagnosticsReferanceMainMenu);
            tbReference.Controls.Add(txtDiagnosticsMeasurementData);
            tbReference.Controls.Add(btnDiagnosticsSaveRefReadings);
            tbReference.Controls.Add(btnDiagnosticsGetMeasurementData);
            tbReference.Font = new System.Drawing.Font("Segoe UI", 12F);
            tbReference.Location = new System.Drawing.Point(4, 34);
            tbReference.Name = "tbReference";
            tbReference.Size = new System.Drawing.Size(912, 684);
            tbReference.TabIndex = 6;
            tbReference.Text = "Reference";
            tbReference.UseVisualStyleBackColor = true;
            // 
            // btnDiagnosticsReferanceMainMenu
            // 
            btnDiagnosticsReferanceMainMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            btnDiagnosticsReferanceMainMenu.Location = new System.Drawing.Point(34, 618);
            btnDiagnosticsReferanceMainMenu.Name = "btnDiagnosticsReferanceMainMenu";
            btnDiagnosticsReferanceMainMenu.Size = new System.Drawing.Size(116, 38);
            btnDiagnosticsReferanceMainMenu.TabIndex = 19;
            btnDiagnosticsReferanceMainMenu.Text = "Main Menu";
            btnDiagnosticsReferanceMainMenu.UseVisualStyleBackColor = true;
            btnDiagnosticsReferanceMainMenu.Click += btnDiagnosticsMainMenu_Click;
            // 
            // txtDiagnosticsMeasurementData
            // 
            txtDiagnosticsMeasurementData.Location = new System.Drawing.Point(31, 88);
            txtDiagnosticsMeasurementData.Multiline = true;
            txtDiagnosticsMeasurementData.Name = "txtDiagnosticsMeasurementData";
            txtDiagnosticsMeasurementData.Size = new System.Drawing.Size(864, 477);
            txtDiagnosticsMeasurementData.TabIndex = 4;
            // 
            // btnDiagnosticsSaveRefReadings
            // 
            btnDiagnosticsSaveRefReadings.Location = new System.Drawing.Point(536, 583);
            btnDiagnosticsSaveRefReadings.Name = "btnDiagnosticsSaveRefReadings";
            btnDiagnosticsSaveRefReadings.Size = new System.Drawing.Size(359, 55);
            btnDiagnosticsSaveRefReadings.TabIndex = 3;
            btnDiagnosticsSaveRefReadings.Text = "Save Reference Readings";
            btnDiagnosticsSaveRefReadings.UseVisualStyleBackColor = true;
            btnDiagnosticsSaveRefReadings.Visible = false;
            btnDiagnosticsSaveRefReadings.Click += btnDiagnosticsSaveRefReadings_Click;
            // 
            // btnDiagnosticsGetMeasurementData
            // 
            btnDiagnosticsGetMeasurementData.Location = new System.Drawing.Point(31, 28);
            btnDiagnosticsGetMeasurementData.Name = "btnDiagnosticsGetMeasurementData";
            btnDiagnosticsGetMeasurementData.Size = new System.Drawing.Size(359, 55);
            btnDiagnosticsGetMeasurementData.TabIndex = 2;
            btnDiagnosticsGetMeasurementData.Text = "Get Add. Measurement Data";
            btnDiagnosticsGetMeasurementData.UseVisualStyleBackColor = true;
            btnDiagnosticsGetMeasurementData.Visible = false;
            btnDiagnosticsGetMeasurementData.Click += btnDiagnosticsGetMeasurementData_Click;
            // 
            // tbUpgradeFile
            // 
            tbUpgradeFile.Controls.Add(tbcUpgradeMain);
            tbUpgradeFile.Location = new System.Drawing.Point(4, 34);
            tbUpgradeFile.Name = "tbUpgradeFile";
            tbUpgradeFile.Size = new System.Drawing.Size(912, 684);
            tbUpgradeFile.TabIndex = 7;
            tbUpgradeFile.Text = "Upgrade";
            tbUpgradeFile.UseVisualStyleBackColor = true;
            // 
            // tbcUpgradeMain
            // 
            tbcUpgradeMain.Controls.Add(tpUpgradeFile);
            tbcUpgradeMain.Controls.Add(tpWaveLengths);
            tbcUpgradeMain.Controls.Add(tpScales);
            tbcUpgradeMain.Controls.Add(tpPreview);
            tbcUpgradeMain.Font = new System.Drawing.Font("Segoe UI", 12F);
            tbcUpgradeMain.Location = new System.Drawing.Point(23, 18);
            tbcUpgradeMain.Name = "tbcUpgradeMain";
            tbcUpgradeMain.SelectedIndex = 0;
            tbcUpgradeMain.Size = new System.Drawing.Size(861, 617);
            tbcUpgradeMain.TabIndex = 13;
            // 
            // tpUpgradeFile
            // 
            tpUpgradeFile.Controls.Add(txtDiagnosticsUpgradeCreatedBy);
            tpUpgradeFile.Controls.Add(label42);
            tpUpgradeFile.Controls.Add(label38);
            tpUpgradeFile.Controls.Add(btnDiagnosticsUpgradeMainMenu);
            tpUpgradeFile.Controls.Add(btnDiagnosticsImportFile);
            tpUpgradeFile.Controls.Add(ckbDiagnosticsUpgradeHeated);
            tpUpgradeFile.Controls.Add(ckbDiagnosticsUpgradeDemo);
            tpUpgradeFile.Controls.Add(txtDiagnosticsUpgradeMAC);
            tpUpgradeFile.Controls.Add(btnDiagnosticsUpgradePreview);
            tpUpgradeFile.Controls.Add(btnDiagnosticsUpgradeScales);
            tpUpgradeFile.Controls.Add(btnDiagnosticsUpgradeWL);
            tpUpgradeFile.Controls.Add(txtDiagnosticsUpgradeCurrentType);
            tpUpgradeFile.Controls.Add(txtDiagnosticsUpgradeDescription);
            tpUpgradeFile.Controls.Add(txtDiagnosticsUpgradePO);
            tpUpgradeFile.Controls.Add(cmbDiagnosticsUpgradeRequiredType);
            tpUpgradeFile.Controls.Add(label32);
            tpUpgradeFile.Controls.Add(label31);
            tpUpgradeFile.Controls.Add(label29);
            tpUpgradeFile.Controls.Add(label27);
            tpUpgradeFile.Controls.Add(label23);
            tpUpgradeFile.Controls.Add(txtDiagnosticsUpgradeSerialNumber);
            tpUpgradeFile.Controls.Add(dgvDiagnosticsLEDIntensityPercentageUpgrade);
            tpUpgradeFile.Font = new System.Drawing.Font("Segoe UI", 12F);
            tpUpgradeFile.Location = new System.Drawing.Point(4, 41);
            tpUpgradeFile.Name = "tpUpgradeFile";
            tpUpgradeFile.Padding = new System.Windows.Forms.Padding(3);
            tpUpgradeFile.Size = new System.Drawing.Size(853, 572);
            tpUpgradeFile.TabIndex = 0;
            tpUpgradeFile.Text = "Upgrade Details";
            tpUpgradeFile.UseVisualStyleBackColor = true;
            // 
            // txtDiagnosticsUpgradeCreatedBy
            // 
            txtDiagnosticsUpgradeCreatedBy.Location = new System.Drawing.Point(15, 456);
            txtDiagnosticsUpgradeCreatedBy.Name = "txtDiagnosticsUpgradeCreatedBy";
            txtDiagnosticsUpgradeCreatedBy.ReadOnly = true;
            txtDiagnosticsUpgradeCreatedBy.Size = new System.Drawing.Size(288, 39);
            txtDiagnosticsUpgradeCreatedBy.TabIndex = 33;
            txtDiagnosticsUpgradeCreatedBy.Visible = false;
            // 
            // label42
            // 
            label42.AutoSize = true;
            label42.Location = new System.Drawing.Point(101, 144);
            label42.Name = "label42";
            label42.Size = new System.Drawing.Size(157, 32);
            label42.TabIndex = 32;
            label42.Text = "MAC Address";
            // 
            // label38
            // 
            label38.AutoSize = true;
            label38.Location = new System.Drawing.Point(101, 348);
            label38.Name = "label38";
            label38.Size = new System.Drawing.Size(150, 32);
            label38.TabIndex = 31;
            label38.Text = "heater Fitted";
            // 
            // btnDiagnosticsUpgradeMainMenu
            // 
            btnDiagnosticsUpgradeMainMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            btnDiagnosticsUpgradeMainMenu.Location = new System.Drawing.Point(15, 511);
            btnDiagnosticsUpgradeMainMenu.Name = "btnDiagnosticsUpgradeMainMenu";
            btnDiagnosticsUpgradeMainMenu.Size = new System.Drawing.Size(116, 38);
            btnDiagnosticsUpgradeMainMenu.TabIndex = 30;
            btnDiagnosticsUpgradeMainMenu.Text = "Main Menu";
            btnDiagnosticsUpgradeMainMenu.UseVisualStyleBackColor = true;
            btnDiagnosticsUpgradeMainMenu.Click += btnDiagnosticsMainMenu_Click;
            // 
            // btnDiagnosticsImportFile
            // 
            btnDiagnosticsImportFile.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            btnDiagnosticsImportFile.Location = new System.Drawing.Point(153, 501);
            btnDiagnosticsImportFile.Name = "btnDiagnosticsImportFile";
            btnDiagnosticsImportFile.Size = new System.Drawing.Size(150, 55);
            btnDiagnosticsImportFile.TabIndex = 29;
            btnDiagnosticsImportFile.Text = "Import File";
            btnDiagnosticsImportFile.UseVisualStyleBackColor = true;
            btnDiagnosticsImportFile.Click += btnDiagnosticsImportFile_Click;
            // 
            // ckbDiagnosticsUpgradeHeated
            // 
            ckbDiagnosticsUpgradeHeated.AutoSize = true;
            ckbDiagnosticsUpgradeHeated.Location = new System.Drawing.Point(510, 363);
            ckbDiagnosticsUpgradeHeated.Name = "ckbDiagnosticsUpgradeHeated";
            ckbDiagnosticsUpgradeHeated.Size = new System.Drawing.Size(22, 21);
            ckbDiagnosticsUpgradeHeated.TabIndex = 28;
            ckbDiagnosticsUpgradeHeated.UseVisualStyleBackColor = true;
            // 
            // ckbDiagnosticsUpgradeDemo
            // 
            ckbDiagnosticsUpgradeDemo.AutoSize = true;
            ckbDiagnosticsUpgradeDemo.Location = new System.Drawing.Point(380, 87);
            ckbDiagnosticsUpgradeDemo.Name = "ckbDiagnosticsUpgradeDemo";
            ckbDiagnosticsUpgradeDemo.Size = new System.Drawing.Size(22, 21);
            ckbDiagnosticsUpgradeDemo.TabIndex = 27;
            ckbDiagnosticsUpgradeDemo.UseVisualStyleBackColor = true;
            ckbDiagnosticsUpgradeDemo.Visible = false;
            // 
            // txtDiagnosticsUpgradeMAC
            // 
            txtDiagnosticsUpgradeMAC.Location = new System.Drawing.Point(510, 146);
            txtDiagnosticsUpgradeMAC.Name = "txtDiagnosticsUpgradeMAC";
            txtDiagnosticsUpgradeMAC.ReadOnly = true;
            txtDiagnosticsUpgradeMAC.Size = new System.Drawing.Size(225, 39);
            txtDiagnosticsUpgradeMAC.TabIndex = 26;
            // 
            // btnDiagnosticsUpgradePreview
            // 
            btnDiagnosticsUpgradePreview.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            btnDiagnosticsUpgradePreview.Location = new System.Drawing.Point(319, 501);
            btnDiagnosticsUpgradePreview.Name = "btnDiagnosticsUpgradePreview";
            btnDiagnosticsUpgradePreview.Size = new System.Drawing.Size(469, 55);
            btnDiagnosticsUpgradePreview.TabIndex = 1;
            btnDiagnosticsUpgradePreview.Text = "Preview";
            btnDiagnosticsUpgradePreview.UseVisualStyleBackColor = true;
            btnDiagnosticsUpgradePreview.Click += btnDiagnosticsUpgradePreview_Click;
            // 
            // btnDiagnosticsUpgradeScales
            // 
            btnDiagnosticsUpgradeScales.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            btnDiagnosticsUpgradeScales.Location = new System.Drawing.Point(510, 399);
            btnDiagnosticsUpgradeScales.Name = "btnDiagnosticsUpgradeScales";
            btnDiagnosticsUpgradeScales.Size = new System.Drawing.Size(226, 55);
            btnDiagnosticsUpgradeScales.TabIndex = 24;
            btnDiagnosticsUpgradeScales.Text = "Upgrade Scales";
            btnDiagnosticsUpgradeScales.UseVisualStyleBackColor = true;
            btnDiagnosticsUpgradeScales.Click += btnDiagnosticsUpgradeScales_Click;
            // 
            // btnDiagnosticsUpgradeWL
            // 
            btnDiagnosticsUpgradeWL.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            btnDiagnosticsUpgradeWL.Location = new System.Drawing.Point(101, 399);
            btnDiagnosticsUpgradeWL.Name = "btnDiagnosticsUpgradeWL";
            btnDiagnosticsUpgradeWL.Size = new System.Drawing.Size(281, 55);
            btnDiagnosticsUpgradeWL.TabIndex = 23;
            btnDiagnosticsUpgradeWL.Text = "Change Filter Wheel";
            btnDiagnosticsUpgradeWL.UseVisualStyleBackColor = true;
            btnDiagnosticsUpgradeWL.Click += btnDiagnosticsUpgradeWL_Click;
            // 
            // txtDiagnosticsUpgradeCurrentType
            // 
            txtDiagnosticsUpgradeCurrentType.Location = new System.Drawing.Point(510, 200);
            txtDiagnosticsUpgradeCurrentType.Name = "txtDiagnosticsUpgradeCurrentType";
            txtDiagnosticsUpgradeCurrentType.ReadOnly = true;
            txtDiagnosticsUpgradeCurrentType.Size = new System.Drawing.Size(225, 39);
            txtDiagnosticsUpgradeCurrentType.TabIndex = 22;
            // 
            // txtDiagnosticsUpgradeDescription
            // 
            txtDiagnosticsUpgradeDescription.Location = new System.Drawing.Point(510, 92);
            txtDiagnosticsUpgradeDescription.Name = "txtDiagnosticsUpgradeDescription";
            txtDiagnosticsUpgradeDescription.ReadOnly = true;
            txtDiagnosticsUpgradeDescription.Size = new System.Drawing.Size(225, 39);
            txtDiagnosticsUpgradeDescription.TabIndex = 21;
            // 
            // txtDiagnosticsUpgradePO
            // 
            txtDiagnosticsUpgradePO.Location = new System.Drawing.Point(510, 309);
            txtDiagnosticsUpgradePO.Name = "txtDiagnosticsUpgradePO";
            txtDiagnosticsUpgradePO.Size = new System.Drawing.Size(225, 39);
            txtDiagnosticsUpgradePO.TabIndex = 20;
            txtDiagnosticsUpgradePO.TextChanged += txtDiagnosticsUpgradePO_TextChanged;
            // 
            // cmbDiagnosticsUpgradeRequiredType
            // 
            cmbDiagnosticsUpgradeRequiredType.FormattingEnabled = true;
            cmbDiagnosticsUpgradeRequiredType.Location = new System.Drawing.Point(510, 254);
            cmbDiagnosticsUpgradeRequiredType.Name = "cmbDiagnosticsUpgradeRequiredType";
            cmbDiagnosticsUpgradeRequiredType.Size = new System.Drawing.Size(225, 40);
            cmbDiagnosticsUpgradeRequiredType.TabIndex = 19;
            cmbDiagnosticsUpgradeRequiredType.SelectedIndexChanged += cmbDiagnosticsUpgradeRequiredType_SelectedIndexChanged;
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Location = new System.Drawing.Point(101, 297);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(272, 32);
            label32.TabIndex = 18;
            label32.Text = "Purchase Order Number";
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new System.Drawing.Point(101, 246);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(239, 32);
            label31.TabIndex = 17;
            label31.Text = "Required Target Type";
            // 
            // label29
            // 
            label29.AutoSize = true;
            label29.Location = new System.Drawing.Point(101, 195);
            label29.Name = "label29";
            label29.Size = new System.Drawing.Size(224, 32);
            label29.TabIndex = 16;
            label29.Text = "Current Target Type";
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Location = new System.Drawing.Point(101, 93);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(135, 32);
            label27.TabIndex = 15;
            label27.Text = "Description";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new System.Drawing.Point(101, 41);
            label23.Name = "label23";
            label23.Size = new System.Drawing.Size(239, 32);
            label23.TabIndex = 14;
            label23.Text = "Target Serial Number";
            // 
            // txtDiagnosticsUpgradeSerialNumber
            // 
            txtDiagnosticsUpgradeSerialNumber.Location = new System.Drawing.Point(510, 38);
            txtDiagnosticsUpgradeSerialNumber.Name = "txtDiagnosticsUpgradeSerialNumber";
            txtDiagnosticsUpgradeSerialNumber.Size = new System.Drawing.Size(225, 39);
            txtDiagnosticsUpgradeSerialNumber.TabIndex = 26;
            txtDiagnosticsUpgradeSerialNumber.TextChanged += txtDiagnosticsUpgradeSerialNumber_TextChanged;
            txtDiagnosticsUpgradeSerialNumber.KeyDown += txtDiagnosticsUpgradeSerialNumber_KeyDown;
            txtDiagnosticsUpgradeSerialNumber.KeyPress += txtDiagnosticsUpgradeSerialNumber_KeyPress;
            txtDiagnosticsUpgradeSerialNumber.Leave += txtDiagnosticsUpgradeSerialNumber_Leave;
            // 
            // tpWaveLengths
            // 
            tpWaveLengths.Controls.Add(btnDiagnosticsUpgradeFWDone);
            tpWaveLengths.Controls.Add(txtDiagnosticsUpgradeFilterWheel);
            tpWaveLengths.Controls.Add(label33);
            tpWaveLengths.Controls.Add(dgvDiagnosticsFilterwheel);
            tpWaveLengths.Font = new System.Drawing.Font("Segoe UI", 12F);
            tpWaveLengths.Location = new System.Drawing.Point(4, 41);
            tpWaveLengths.Name = "tpWaveLengths";
            tpWaveLengths.Padding = new System.Windows.Forms.Padding(3);
            tpWaveLengths.Size = new System.Drawing.Size(853, 572);
            tpWaveLengths.TabIndex = 1;
            tpWaveLengths.Text = "Filter Wheel";
            tpWaveLengths.UseVisualStyleBackColor = true;
            // 
            // btnDiagnosticsUpgradeFWDone
            // 
            btnDiagnosticsUpgradeFWDone.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnDiagnosticsUpgradeFWDone.Location = new System.Drawing.Point(89, 498);
            btnDiagnosticsUpgradeFWDone.Name = "btnDiagnosticsUpgradeFWDone";
            btnDiagnosticsUpgradeFWDone.Size = new System.Drawing.Size(111, 55);
            btnDiagnosticsUpgradeFWDone.TabIndex = 13;
            btnDiagnosticsUpgradeFWDone.Text = "Done";
            btnDiagnosticsUpgradeFWDone.UseVisualStyleBackColor = true;
            btnDiagnosticsUpgradeFWDone.Click += btnDiagnosticsUpgradeFWDone_Click;
            // 
            // txtDiagnosticsUpgradeFilterWheel
            // 
            txtDiagnosticsUpgradeFilterWheel.Location = new System.Drawing.Point(93, 78);
            txtDiagnosticsUpgradeFilterWheel.Name = "txtDiagnosticsUpgradeFilterWheel";
            txtDiagnosticsUpgradeFilterWheel.Size = new System.Drawing.Size(150, 39);
            txtDiagnosticsUpgradeFilterWheel.TabIndex = 12;
            txtDiagnosticsUpgradeFilterWheel.KeyDown += txtDiagnosticsUpgradeFilterWheel_KeyDown;
            txtDiagnosticsUpgradeFilterWheel.KeyPress += txtDiagnosticsUpgradeFilterWheel_KeyPress;
            txtDiagnosticsUpgradeFilterWheel.Leave += txtDiagnosticsUpgradeFilterWheel_Leave;
            // 
            // label33
            // 
            label33.AutoSize = true;
            label33.Location = new System.Drawing.Point(89, 45);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(204, 32);
            label33.TabIndex = 11;
            label33.Text = "Select filter wheel";
            // 
            // dgvDiagnosticsFilterwheel
            // 
            dgvDiagnosticsFilterwheel.AllowUserToAddRows = false;
            dgvDiagnosticsFilterwheel.AllowUserToDeleteRows = false;
            dgvDiagnosticsFilterwheel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDiagnosticsFilterwheel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn5, dataGridViewTextBoxColumn6 });
            dgvDiagnosticsFilterwheel.Location = new System.Drawing.Point(494, 23);
            dgvDiagnosticsFilterwheel.Name = "dgvDiagnosticsFilterwheel";
            dgvDiagnosticsFilterwheel.RowHeadersVisible = false;
            dgvDiagnosticsFilterwheel.RowHeadersWidth = 70;
            dgvDiagnosticsFilterwheel.Size = new System.Drawing.Size(306, 530);
            dgvDiagnosticsFilterwheel.TabIndex = 9;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.HeaderText = "Nominal";
            dataGridViewTextBoxColumn5.MinimumWidth = 8;
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Width = 150;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.HeaderText = "Actual";
            dataGridViewTextBoxColumn6.MinimumWidth = 8;
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.Width = 150;
            // 
            // tpScales
            // 
            tpScales.Controls.Add(chlbDiagnosticsUpgradeScales);
            tpScales.Controls.Add(btnDiagnosticsUpgradeScaleDone);
            tpScales.Controls.Add(btnDiagnosticsUpgradeSetCurrentScales);
            tpScales.Controls.Add(btnDiagnosticsUpgradeSetDefaultScales);
            tpScales.Controls.Add(lbDiagnosticsUpgradeScales);
            tpScales.Location = new System.Drawing.Point(4, 41);
            tpScales.Name = "tpScales";
            tpScales.Size = new System.Drawing.Size(853, 572);
            tpScales.TabIndex = 2;
            tpScales.Text = "Scales";
            tpScales.UseVisualStyleBackColor = true;
            // 
            // chlbDiagnosticsUpgradeScales
            // 
            chlbDiagnosticsUpgradeScales.CheckOnClick = true;
            chlbDiagnosticsUpgradeScales.FormattingEnabled = true;
            chlbDiagnosticsUpgradeScales.Location = new System.Drawing.Point(451, 23);
            chlbDiagnosticsUpgradeScales.Name = "chlbDiagnosticsUpgradeScales";
            chlbDiagnosticsUpgradeScales.Size = new System.Drawing.Size(310, 472);
            chlbDiagnosticsUpgradeScales.TabIndex = 28;
            chlbDiagnosticsUpgradeScales.ItemCheck += chlbDiagnosticsUpgradeScales_ItemCheck;
            // 
            // btnDiagnosticsUpgradeScaleDone
            // 
            btnDiagnosticsUpgradeScaleDone.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnDiagnosticsUpgradeScaleDone.Location = new System.Drawing.Point(89, 498);
            btnDiagnosticsUpgradeScaleDone.Name = "btnDiagnosticsUpgradeScaleDone";
            btnDiagnosticsUpgradeScaleDone.Size = new System.Drawing.Size(111, 55);
            btnDiagnosticsUpgradeScaleDone.TabIndex = 27;
            btnDiagnosticsUpgradeScaleDone.Text = "Done";
            btnDiagnosticsUpgradeScaleDone.UseVisualStyleBackColor = true;
            btnDiagnosticsUpgradeScaleDone.Click += btnDiagnosticsUpgradeScaleDone_Click;
            // 
            // btnDiagnosticsUpgradeSetCurrentScales
            // 
            btnDiagnosticsUpgradeSetCurrentScales.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnDiagnosticsUpgradeSetCurrentScales.Location = new System.Drawing.Point(97, 120);
            btnDiagnosticsUpgradeSetCurrentScales.Name = "btnDiagnosticsUpgradeSetCurrentScales";
            btnDiagnosticsUpgradeSetCurrentScales.Size = new System.Drawing.Size(251, 55);
            btnDiagnosticsUpgradeSetCurrentScales.TabIndex = 26;
            btnDiagnosticsUpgradeSetCurrentScales.Text = "Set Current Scales";
            btnDiagnosticsUpgradeSetCurrentScales.UseVisualStyleBackColor = true;
            btnDiagnosticsUpgradeSetCurrentScales.Click += btnDiagnosticsUnlockScales_Click;
            // 
            // btnDiagnosticsUpgradeSetDefaultScales
            // 
            btnDiagnosticsUpgradeSetDefaultScales.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnDiagnosticsUpgradeSetDefaultScales.Location = new System.Drawing.Point(97, 50);
            btnDiagnosticsUpgradeSetDefaultScales.Name = "btnDiagnosticsUpgradeSetDefaultScales";
            btnDiagnosticsUpgradeSetDefaultScales.Size = new System.Drawing.Size(251, 55);
            btnDiagnosticsUpgradeSetDefaultScales.TabIndex = 24;
            btnDiagnosticsUpgradeSetDefaultScales.Text = "Set Default Scales";
            btnDiagnosticsUpgradeSetDefaultScales.UseVisualStyleBackColor = true;
            btnDiagnosticsUpgradeSetDefaultScales.Click += btnDiagnosticsUpgradeSetDefaultScales_Click;
            // 
            // tpPreview
            // 
            tpPreview.Controls.Add(btnPrintDetails);
            tpPreview.Controls.Add(btnDiagnosticsUpgradeInstrument);
            tpPreview.Controls.Add(txtDiagnosticUpgradePreview);
            tpPreview.Controls.Add(btnDiagnosticsCreateUpgradeFile);
            tpPreview.Controls.Add(btnDiagnosticsUpgradePreviewDone);
            tpPreview.Location = new System.Drawing.Point(4, 41);
            tpPreview.Name = "tpPreview";
            tpPreview.Size = new System.Drawing.Size(853, 572);
            tpPreview.TabIndex = 3;
            tpPreview.Text = "Preview";
            tpPreview.UseVisualStyleBackColor = true;
            // 
            // btnPrintDetails
            // 
            btnPrintDetails.Location = new System.Drawing.Point(417, 498);
            btnPrintDetails.Name = "btnPrintDetails";
            btnPrintDetails.Size = new System.Drawing.Size(158, 55);
            btnPrintDetails.TabIndex = 6;
            btnPrintDetails.Text = "Print Details";
            btnPrintDetails.UseVisualStyleBackColor = true;
            btnPrintDetails.Click += btnPrintDetails_Click;
            // 
            // btnDiagnosticsUpgradeInstrument
            // 
            btnDiagnosticsUpgradeInstrument.Location = new System.Drawing.Point(583, 498);
            btnDiagnosticsUpgradeInstrument.Name = "btnDiagnosticsUpgradeInstrument";
            btnDiagnosticsUpgradeInstrument.Size = new System.Drawing.Size(243, 55);
            btnDiagnosticsUpgradeInstrument.TabIndex = 5;
            btnDiagnosticsUpgradeInstrument.Text = "Upgrade Instrument";
            btnDiagnosticsUpgradeInstrument.UseVisualStyleBackColor = true;
            btnDiagnosticsUpgradeInstrument.Click += btnDiagnosticsUpgradeInstrument_Click;
            // 
            // txtDiagnosticUpgradePreview
            // 
            txtDiagnosticUpgradePreview.Location = new System.Drawing.Point(29, 32);
            txtDiagnosticUpgradePreview.Multiline = true;
            txtDiagnosticUpgradePreview.Name = "txtDiagnosticUpgradePreview";
            txtDiagnosticUpgradePreview.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            txtDiagnosticUpgradePreview.Size = new System.Drawing.Size(798, 451);
            txtDiagnosticUpgradePreview.TabIndex = 4;
            // 
            // btnDiagnosticsCreateUpgradeFile
            // 
            btnDiagnosticsCreateUpgradeFile.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnDiagnosticsCreateUpgradeFile.Location = new System.Drawing.Point(165, 498);
            btnDiagnosticsCreateUpgradeFile.Name = "btnDiagnosticsCreateUpgradeFile";
            btnDiagnosticsCreateUpgradeFile.Size = new System.Drawing.Size(244, 55);
            btnDiagnosticsCreateUpgradeFile.TabIndex = 3;
            btnDiagnosticsCreateUpgradeFile.Text = "Create Upgrade File";
            btnDiagnosticsCreateUpgradeFile.UseVisualStyleBackColor = true;
            btnDiagnosticsCreateUpgradeFile.Click += btnDiagnosticsCreateUpgradeFile_Click;
            // 
            // btnDiagnosticsUpgradePreviewDone
            // 
            btnDiagnosticsUpgradePreviewDone.Font = new System.Drawing.Font("Segoe UI", 12F);
            btnDiagnosticsUpgradePreviewDone.Location = new System.Drawing.Point(29, 498);
            btnDiagnosticsUpgradePreviewDone.Name = "btnDiagnosticsUpgradePreviewDone";
            btnDiagnosticsUpgradePreviewDone.Size = new System.Drawing.Size(128, 55);
            btnDiagnosticsUpgradePreviewDone.TabIndex = 1;
            btnDiagnosticsUpgradePreviewDone.Text = "Done";
            btnDiagnosticsUpgradePreviewDone.UseVisualStyleBackColor = true;
            btnDiagnosticsUpgradePreviewDone.Click += btnDiagnosticsUpgradePreviewDone_Click;
            // 
            // tbScalePassCode
            // 
            tbScalePassCode.Controls.Add(btnDiagnosticsScalePasscodeMainMenu);
            tbScalePassCode.Controls.Add(lblDiagnosticsScalePasscodeMessage);
            tbScalePassCode.Controls.Add(txtDiagnosticsScalePasswordRandomNo);
            tbScalePassCode.Controls.Add(txtDiagnosticsScalePasswordScaleNumber);
            tbScalePassCode.Controls.Add(cmbDiagnosticsScalePasscodeScale);
            tbScalePassCode.Controls.Add(btnDiagnosticsScaleUnlock);
            tbScalePassCode.Controls.Add(txtDiagnosticsScalePasscodeCode);
            tbScalePassCode.Controls.Add(txtDiagnosticsScalePasswordPO);
            tbScalePassCode.Controls.Add(label37);
            tbScalePassCode.Controls.Add(label36);
            tbScalePassCode.Controls.Add(label35);
            tbScalePassCode.Controls.Add(label34);
            tbScalePassCode.Controls.Add(txtDiagnosticsScalePasswordSerialNo);
            tbScalePassCode.Font = new System.Drawing.Font("Segoe UI", 12F);
            tbScalePassCode.Location = new System.Drawing.Point(4, 34);
            tbScalePassCode.Name = "tbScalePassCode";
            tbScalePassCode.Size = new System.Drawing.Size(912, 684);
            tbScalePassCode.TabIndex = 8;
            tbScalePassCode.Text = "Scale Passcode";
            tbScalePassCode.UseVisualStyleBackColor = true;
            // 
            // btnDiagnosticsScalePasscodeMainMenu
            // 
            btnDiagnosticsScalePasscodeMainMenu.Font = new System.Drawing.Font("Segoe UI", 9F);
            btnDiagnosticsScalePasscodeMainMenu.Location = new System.Drawing.Point(34, 618);
            btnDiagnosticsScalePasscodeMainMenu.Name = "btnDiagnosticsScalePasscodeMainMenu";
            btnDiagnosticsScalePasscodeMainMenu.Size = new System.Drawing.Size(116, 38);
            btnDiagnosticsScalePasscodeMainMenu.TabIndex = 22;
            btnDiagnosticsScalePasscodeMainMenu.Text = "Main Menu";
            btnDiagnosticsScalePasscodeMainMenu.UseVisualStyleBackColor = true;
            btnDiagnosticsScalePasscodeMainMenu.Click += btnDiagnosticsMainMenu_Click;
            // 
            // lblDiagnosticsScalePasscodeMessage
            // 
            lblDiagnosticsScalePasscodeMessage.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            lblDiagnosticsScalePasscodeMessage.ForeColor = System.Drawing.Color.Green;
            lblDiagnosticsScalePasscodeMessage.Location = new System.Drawing.Point(146, 422);
            lblDiagnosticsScalePasscodeMessage.Name = "lblDiagnosticsScalePasscodeMessage";
            lblDiagnosticsScalePasscodeMessage.Size = new System.Drawing.Size(667, 38);
            lblDiagnosticsScalePasscodeMessage.TabIndex = 13;
            lblDiagnosticsScalePasscodeMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // txtDiagnosticsScalePasswordRandomNo
            // 
            txtDiagnosticsScalePasswordRandomNo.Location = new System.Drawing.Point(687, 110);
            txtDiagnosticsScalePasswordRandomNo.Name = "txtDiagnosticsScalePasswordRandomNo";
            txtDiagnosticsScalePasswordRandomNo.ReadOnly = true;
            txtDiagnosticsScalePasswordRandomNo.Size = new System.Drawing.Size(73, 39);
            txtDiagnosticsScalePasswordRandomNo.TabIndex = 12;
            // 
            // txtDiagnosticsScalePasswordScaleNumber
            // 
            txtDiagnosticsScalePasswordScaleNumber.Location = new System.Drawing.Point(681, 192);
            txtDiagnosticsScalePasswordScaleNumber.Name = "txtDiagnosticsScalePasswordScaleNumber";
            txtDiagnosticsScalePasswordScaleNumber.ReadOnly = true;
            txtDiagnosticsScalePasswordScaleNumber.Size = new System.Drawing.Size(79, 39);
            txtDiagnosticsScalePasswordScaleNumber.TabIndex = 11;
            // 
            // cmbDiagnosticsScalePasscodeScale
            // 
            cmbDiagnosticsScalePasscodeScale.FormattingEnabled = true;
            cmbDiagnosticsScalePasscodeScale.Location = new System.Drawing.Point(443, 190);
            cmbDiagnosticsScalePasscodeScale.Name = "cmbDiagnosticsScalePasscodeScale";
            cmbDiagnosticsScalePasscodeScale.Size = new System.Drawing.Size(183, 40);
            cmbDiagnosticsScalePasscodeScale.TabIndex = 10;
            cmbDiagnosticsScalePasscodeScale.SelectedIndexChanged += cmbDiagnosticsScalePasscodeScale_SelectedIndexChanged;
            // 
            // btnDiagnosticsScaleUnlock
            // 
            btnDiagnosticsScaleUnlock.Location = new System.Drawing.Point(300, 350);
            btnDiagnosticsScaleUnlock.Name = "btnDiagnosticsScaleUnlock";
            btnDiagnosticsScaleUnlock.Size = new System.Drawing.Size(303, 55);
            btnDiagnosticsScaleUnlock.TabIndex = 9;
            btnDiagnosticsScaleUnlock.Text = "Generate Unlock Code";
            btnDiagnosticsScaleUnlock.UseVisualStyleBackColor = true;
            btnDiagnosticsScaleUnlock.Click += btnDiagnosticsScalePasswordGenerate_Click;
            // 
            // txtDiagnosticsScalePasscodeCode
            // 
            txtDiagnosticsScalePasscodeCode.Location = new System.Drawing.Point(443, 487);
            txtDiagnosticsScalePasscodeCode.Name = "txtDiagnosticsScalePasscodeCode";
            txtDiagnosticsScalePasscodeCode.ReadOnly = true;
            txtDiagnosticsScalePasscodeCode.Size = new System.Drawing.Size(370, 39);
            txtDiagnosticsScalePasscodeCode.TabIndex = 7;
            // 
            // txtDiagnosticsScalePasswordPO
            // 
            txtDiagnosticsScalePasswordPO.Location = new System.Drawing.Point(443, 270);
            txtDiagnosticsScalePasswordPO.Name = "txtDiagnosticsScalePasswordPO";
            txtDiagnosticsScalePasswordPO.Size = new System.Drawing.Size(370, 39);
            txtDiagnosticsScalePasswordPO.TabIndex = 6;
            txtDiagnosticsScalePasswordPO.TextChanged += txtDiagnosticsScalePasswordPO_TextChanged;
            // 
            // label37
            // 
            label37.AutoSize = true;
            label37.Location = new System.Drawing.Point(139, 490);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(70, 32);
            label37.TabIndex = 4;
            label37.Text = "Code";
            // 
            // label36
            // 
            label36.AutoSize = true;
            label36.Location = new System.Drawing.Point(139, 273);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(272, 32);
            label36.TabIndex = 3;
            label36.Text = "Purchase Order Number";
            // 
            // label35
            // 
            label35.AutoSize = true;
            label35.Location = new System.Drawing.Point(139, 193);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(249, 32);
            label35.TabIndex = 2;
            label35.Text = "Select Scale to Unlock";
            // 
            // label34
            // 
            label34.AutoSize = true;
            label34.Location = new System.Drawing.Point(139, 113);
            label34.Name = "label34";
            label34.Size = new System.Drawing.Size(167, 32);
            label34.TabIndex = 1;
            label34.Text = "Serial Number";
            // 
            // txtDiagnosticsScalePasswordSerialNo
            // 
            txtDiagnosticsScalePasswordSerialNo.Location = new System.Drawing.Point(443, 110);
            txtDiagnosticsScalePasswordSerialNo.Name = "txtDiagnosticsScalePasswordSerialNo";
            txtDiagnosticsScalePasswordSerialNo.Size = new System.Drawing.Size(183, 39);
            txtDiagnosticsScalePasswordSerialNo.TabIndex = 0;
            txtDiagnosticsScalePasswordSerialNo.TextChanged += txtDiagnosticsScalePasswordSerialNo_TextChanged;
            txtDiagnosticsScalePasswordSerialNo.KeyDown += txtDiagnosticsScalePasswordSerialNo_KeyDown;
            txtDiagnosticsScalePasswordSerialNo.KeyPress += txtDiagnosticsScalePasswordSerialNo_KeyPress;
            txtDiagnosticsScalePasswordSerialNo.Leave += txtDiagnosticsScalePasswordSerialNo_Leave;
            // 
            // tbUser
            // 
            tbUser.BackColor = System.Drawing.Color.White;
            tbUser.Controls.Add(button7);
            tbUser.Controls.Add(lblUserMessage);
            tbUser.Controls.Add(panel1);
            tbUser.Controls.Add(txtConfirmPassword);
            tbUser.Controls.Add(btnUserSave);
            tbUser.Controls.Add(txtPassword);
            tbUser.Controls.Add(txtUsername);
            tbUser.Controls.Add(label41);
            tbUser.Controls.Add(label40);
            tbUser.Controls.Add(label39);
            tbUser.Font = new System.Drawing.Font("Segoe UI", 12F);
            tbUser.Location = new System.Drawing.Point(4, 37);
            tbUser.Name = "tbUser";
            tbUser.Size = new System.Drawing.Size(921, 692);
            tbUser.TabIndex = 8;
            tbUser.Text = "Users";
            // 
            // button7
            // 
            button7.Font = new System.Drawing.Font("Segoe UI", 9F);
            button7.Location = new System.Drawing.Point(34, 618);
            button7.Name = "button7";
            button7.Size = new System.Drawing.Size(156, 38);
            button7.TabIndex = 13;
            button7.Text = "Main Menu";
            button7.UseVisualStyleBackColor = true;
            button7.Click += btnDiagnosticsMainMenu_Click;
            // 
            // lblUserMessage
            // 
            lblUserMessage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lblUserMessage.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold);
            lblUserMessage.ForeColor = System.Drawing.Color.Crimson;
            lblUserMessage.Location = new System.Drawing.Point(20, 634);
            lblUserMessage.Name = "lblUserMessage";
            lblUserMessage.Size = new System.Drawing.Size(694, 38);
            lblUserMessage.TabIndex = 11;
            lblUserMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            panel1.Controls.Add(rbAdministrator);
            panel1.Controls.Add(rbTelrilixManufacture);
            panel1.Controls.Add(rbTelrilixUser);
            panel1.Controls.Add(rbServiceAgent);
            panel1.Controls.Add(rbUser);
            panel1.Controls.Add(rbUnauthorised);
            panel1.Location = new System.Drawing.Point(401, 332);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(340, 268);
            panel1.TabIndex = 10;
            // 
            // rbAdministrator
            // 
            rbAdministrator.AutoSize = true;
            rbAdministrator.Location = new System.Drawing.Point(13, 222);
            rbAdministrator.Name = "rbAdministrator";
            rbAdministrator.Size = new System.Drawing.Size(183, 36);
            rbAdministrator.TabIndex = 14;
            rbAdministrator.Text = "Administrator";
            rbAdministrator.UseVisualStyleBackColor = true;
            // 
            // rbTelrilixManufacture
            // 
            rbTelrilixManufacture.AutoSize = true;
            rbTelrilixManufacture.Location = new System.Drawing.Point(13, 180);
            rbTelrilixManufacture.Name = "rbTelrilixManufacture";
            rbTelrilixManufacture.Size = new System.Drawing.Size(300, 36);
            rbTelrilixManufacture.TabIndex = 13;
            rbTelrilixManufacture.Text = "Telrilix Manufacture";
            rbTelrilixManufacture.UseVisualStyleBackColor = true;
            // 
            // rbTelrilixUser
            // 
            rbTelrilixUser.AutoSize = true;
            rbTelrilixUser.Location = new System.Drawing.Point(13, 138);
            rbTelrilixUser.Name = "rbTelrilixUser";
            rbTelrilixUser.Size = new System.Drawing.Size(211, 36);
            rbTelrilixUser.TabIndex = 12;
            rbTelrilixUser.Text = "Telrilix User";
            rbTelrilixUser.UseVisualStyleBackColor = true;
            // 
            // rbServiceAgent
            // 
            rbServiceAgent.AutoSize = true;
            rbServiceAgent.Location = new System.Drawing.Point(13, 97);
            rbServiceAgent.Name = "rbServiceAgent";
            rbServiceAgent.Size = new System.Drawing.Size(186, 36);
            rbServiceAgent.TabIndex = 11;
            rbServiceAgent.Text = "Service Agent";
            rbServiceAgent.UseVisualStyleBackColor = true;
            // 
            // rbUser
            // 
            rbUser.AutoSize = true;
            rbUser.Location = new System.Drawing.Point(13, 53);
            rbUser.Name = "rbUser";
            rbUser.Size = new System.Drawing.Size(86, 36);
            rbUser.TabIndex = 10;
            rbUser.Text = "User";
            rbUser.UseVisualStyleBackColor = true;
            // 
            // rbUnauthorised
            // 
            rbUnauthorised.AutoSize = true;
            rbUnauthorised.Checked = true;
            rbUnauthorised.Location = new System.Drawing.Point(13, 12);
            rbUnauthorised.Name = "rbUnauthorised";
            rbUnauthorised.Size = new System.Drawing.Size(182, 36);
            rbUnauthorised.TabIndex = 9;
            rbUnauthorised.TabStop = true;
            rbUnauthorised.Text = "Unauthorised";
            rbUnauthorised.UseVisualStyleBackColor = true;
            // 
            // txtConfirmPassword
            // 
            txtConfirmPassword.Location = new System.Drawing.Point(401, 242);
            txtConfirmPassword.Name = "txtConfirmPassword";
            txtConfirmPassword.PasswordChar = '֎';
            txtConfirmPassword.Size = new System.Drawing.Size(330, 39);
            txtConfirmPassword.TabIndex = 8;
            txtConfirmPassword.TextChanged += txtConfirmPassword_TextChanged;
            // 
            // btnUserSave
            // 
            btnUserSave.Location = new System.Drawing.Point(734, 627);
            btnUserSave.Name = "btnUserSave";
            btnUserSave.Size = new System.Drawing.Size(141, 52);
            btnUserSave.TabIndex = 7;
            btnUserSave.Text = "Save User";
            btnUserSave.UseVisualStyleBackColor = true;
            btnUserSave.Click += btnUserSave_Click;
            // 
            // txtPassword
            // 
            txtPassword.Location = new System.Drawing.Point(401, 168);
            txtPassword.Name = "txtPassword";
            txtPassword.PasswordChar = '֎';
            txtPassword.Size = new System.Drawing.Size(330, 39);
            txtPassword.TabIndex = 4;
            txtPassword.TextChanged += txtPassword_TextChanged;
            // 
            // txtUsername
            // 
            txtUsername.Location = new System.Drawing.Point(401, 87);
            txtUsername.Name = "txtUsername";
            txtUsername.Size = new System.Drawing.Size(330, 39);
            txtUsername.TabIndex = 3;
            txtUsername.TextChanged += txtUsername_TextChanged;
            txtUsername.KeyDown += txtUsername_KeyDown;
            txtUsername.Leave += txtUsername_Leave;
            // 
            // label41
            // 
            label41.AutoSize = true;
            label41.Location = new System.Drawing.Point(243, 93);
            label41.Name = "label41";
            label41.Size = new System.Drawing.Size(126, 32);
            label41.TabIndex = 2;
            label41.Text = "Username:";
            // 
            // label40
            // 
            label40.AutoSize = true;
            label40.Location = new System.Drawing.Point(253, 172);
            label40.Name = "label40";
            label40.Size = new System.Drawing.Size(116, 32);
            label40.TabIndex = 1;
            label40.Text = "Password:";
            // 
            // label39
            // 
            label39.AutoSize = true;
            label39.Location = new System.Drawing.Point(160, 245);
            label39.Name = "label39";
            label39.Size = new System.Drawing.Size(209, 32);
            label39.TabIndex = 0;
            label39.Text = "Confirm Password:";
            // 
            // lblLamp
            // 
            lblLamp.AutoSize = true;
            lblLamp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblLamp.Location = new System.Drawing.Point(89, 763);
            lblLamp.Name = "lblLamp";
            lblLamp.Size = new System.Drawing.Size(44, 25);
            lblLamp.TabIndex = 12;
            lblLamp.Text = "OFF";
            // 
            // lblInstConnected
            // 
            lblInstConnected.AutoSize = true;
            lblInstConnected.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblInstConnected.ForeColor = System.Drawing.Color.Crimson;
            lblInstConnected.Location = new System.Drawing.Point(371, 763);
            lblInstConnected.Name = "lblInstConnected";
            lblInstConnected.Size = new System.Drawing.Size(127, 25);
            lblInstConnected.TabIndex = 11;
            lblInstConnected.Text = "Disconnected";
            // 
            // errorProvider1
            // 
            errorProvider1.ContainerControl = this;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(457, 44);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(140, 32);
            label18.TabIndex = 0;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(384, 95);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(213, 32);
            label21.TabIndex = 1;
            // 
            // txtDiagnosticsCardSize
            // 
            txtDiagnosticsCardSize.Location = new System.Drawing.Point(0, 0);
            txtDiagnosticsCardSize.Name = "txtDiagnosticsCardSize";
            txtDiagnosticsCardSize.Size = new System.Drawing.Size(100, 31);
            txtDiagnosticsCardSize.TabIndex = 0;
            // 
            // txtDiagnosticsCardFreeSpace
            // 
            txtDiagnosticsCardFreeSpace.Location = new System.Drawing.Point(0, 0);
            txtDiagnosticsCardFreeSpace.Name = "txtDiagnosticsCardFreeSpace";
            txtDiagnosticsCardFreeSpace.Size = new System.Drawing.Size(100, 31);
            txtDiagnosticsCardFreeSpace.TabIndex = 0;
            // 
            // btnDiagnosticsGetParams
            // 
            btnDiagnosticsGetParams.Location = new System.Drawing.Point(0, 0);
            btnDiagnosticsGetParams.Name = "btnDiagnosticsGetParams";
            btnDiagnosticsGetParams.Size = new System.Drawing.Size(75, 23);
            btnDiagnosticsGetParams.TabIndex = 0;
            // 
            // btnDiagnosticsGetFileList
            // 
            btnDiagnosticsGetFileList.Location = new System.Drawing.Point(0, 0);
            btnDiagnosticsGetFileList.Name = "btnDiagnosticsGetFileList";
            btnDiagnosticsGetFileList.Size = new System.Drawing.Size(75, 23);
            btnDiagnosticsGetFileList.TabIndex = 0;
            // 
            // lbDiagnosticsFiles
            // 
            lbDiagnosticsFiles.Location = new System.Drawing.Point(0, 0);
            lbDiagnosticsFiles.Name = "lbDiagnosticsFiles";
            lbDiagnosticsFiles.Size = new System.Drawing.Size(120, 96);
            lbDiagnosticsFiles.TabIndex = 0;
            // 
            // txtDiagnosticsFileData
            // 
            txtDiagnosticsFileData.Location = new System.Drawing.Point(0, 0);
            txtDiagnosticsFileData.Name = "txtDiagnosticsFileData";
            txtDiagnosticsFileData.Size = new System.Drawing.Size(100, 31);
            txtDiagnosticsFileData.TabIndex = 0;
            // 
            // lblDiagnosticsNoMeasurementsFiles
            // 
            lblDiagnosticsNoMeasurementsFiles.Location = new System.Drawing.Point(0, 0);
            lblDiagnosticsNoMeasurementsFiles.Name = "lblDiagnosticsNoMeasurementsFiles";
            lblDiagnosticsNoMeasurementsFiles.Size = new System.Drawing.Size(100, 23);
            lblDiagnosticsNoMeasurementsFiles.TabIndex = 0;
            // 
            // lblStatus
            // 
            lblStatus.AutoSize = true;
            lblStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblStatus.ForeColor = System.Drawing.Color.Green;
            lblStatus.Location = new System.Drawing.Point(504, 763);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new System.Drawing.Size(0, 25);
            lblStatus.TabIndex = 0;
            // 
            // lblFilterWheelCount
            // 
            lblFilterWheelCount.AutoSize = true;
            lblFilterWheelCount.Location = new System.Drawing.Point(785, 30);
            lblFilterWheelCount.Size = new System.Drawing.Size(22, 25);
            lblFilterWheelCount.TabIndex = 20;
            lblFilterWheelCount.Text = "0";
            lblFilterWheelCount.Name = "lblFilterWheelCount";
            // 
            // cmbInstType
            // 
            cmbInstType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbInstType.FormattingEnabled = true;
            cmbInstType.Location = new System.Drawing.Point(785, 62);
            cmbInstType.Size = new System.Drawing.Size(125, 33);
            cmbInstType.TabIndex = 21;
            cmbInstType.Name = "cmbInstType";
            // 
            // TextboxInstType
            // 
            TextboxInstType.FormattingEnabled = true;
            TextboxInstType.Location = new System.Drawing.Point(785, 101);
            TextboxInstType.Size = new System.Drawing.Size(125, 33);
            TextboxInstType.TabIndex = 22;
            TextboxInstType.Name = "TextboxInstType";
            // 
            // lbFilterWheelInstruments
            // 
            lbFilterWheelInstruments.Font = new System.Drawing.Font("Segoe UI", 8F);
            lbFilterWheelInstruments.FormattingEnabled = true;
            lbFilterWheelInstruments.HorizontalScrollbar = true;
            lbFilterWheelInstruments.Location = new System.Drawing.Point(785, 140);
            lbFilterWheelInstruments.Size = new System.Drawing.Size(125, 480);
            lbFilterWheelInstruments.TabIndex = 23;
            lbFilterWheelInstruments.Name = "lbFilterWheelInstruments";
            // 
            // lblWorkOrder
            // 
            lblWorkOrder.AutoSize = true;
            lblWorkOrder.Location = new System.Drawing.Point(296, 563);
            lblWorkOrder.Size = new System.Drawing.Size(113, 25);
            lblWorkOrder.TabIndex = 20;
            lblWorkOrder.Text = "Work Order";
            lblWorkOrder.Name = "lblWorkOrder";
            // 
            // txtWorkOrder
            // 
            txtWorkOrder.Location = new System.Drawing.Point(426, 560);
            txtWorkOrder.Size = new System.Drawing.Size(150, 31);
            txtWorkOrder.TabIndex = 21;
            txtWorkOrder.Name = "txtWorkOrder";
            // 
            // chkAutoCalibrate
            // 
            chkAutoCalibrate.AutoSize = true;
            chkAutoCalibrate.Location = new System.Drawing.Point(660, 262);
            chkAutoCalibrate.Size = new System.Drawing.Size(170, 29);
            chkAutoCalibrate.TabIndex = 22;
            chkAutoCalibrate.Text = "Auto Calibrate";
            chkAutoCalibrate.UseVisualStyleBackColor = true;
            chkAutoCalibrate.Name = "chkAutoCalibrate";
            // 
            // nudAutoCalibratePeriod
            // 
            nudAutoCalibratePeriod.Location = new System.Drawing.Point(660, 297);
            nudAutoCalibratePeriod.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            nudAutoCalibratePeriod.Size = new System.Drawing.Size(120, 31);
            nudAutoCalibratePeriod.TabIndex = 23;
            nudAutoCalibratePeriod.Name = "nudAutoCalibratePeriod";
            // 
            // chkAutoGain
            // 
            chkAutoGain.AutoSize = true;
            chkAutoGain.Location = new System.Drawing.Point(660, 335);
            chkAutoGain.Size = new System.Drawing.Size(130, 29);
            chkAutoGain.TabIndex = 24;
            chkAutoGain.Text = "Auto Gain";
            chkAutoGain.UseVisualStyleBackColor = true;
            chkAutoGain.Name = "chkAutoGain";
            // 
            // lbColourScales
            // 
            lbColourScales.FormattingEnabled = true;
            lbColourScales.Location = new System.Drawing.Point(680, 88);
            lbColourScales.Size = new System.Drawing.Size(225, 508);
            lbColourScales.TabIndex = 20;
            lbColourScales.Name = "lbColourScales";
            // 
            // chbProgram_LampManual
            // 
            chbProgram_LampManual.Enabled = false;
            chbProgram_LampManual.Font = new System.Drawing.Font("Segoe UI", 8F);
            chbProgram_LampManual.Location = new System.Drawing.Point(330, 65);
            chbProgram_LampManual.Size = new System.Drawing.Size(140, 20);
            chbProgram_LampManual.TabIndex = 60;
            chbProgram_LampManual.Text = "Lamp Manual";
            chbProgram_LampManual.UseVisualStyleBackColor = true;
            chbProgram_LampManual.Name = "chbProgram_LampManual";
            // 
            // chbProgram_LampAlwaysOff
            // 
            chbProgram_LampAlwaysOff.Enabled = false;
            chbProgram_LampAlwaysOff.Font = new System.Drawing.Font("Segoe UI", 8F);
            chbProgram_LampAlwaysOff.Location = new System.Drawing.Point(470, 65);
            chbProgram_LampAlwaysOff.Size = new System.Drawing.Size(140, 20);
            chbProgram_LampAlwaysOff.TabIndex = 61;
            chbProgram_LampAlwaysOff.Text = "Lamp Always Off";
            chbProgram_LampAlwaysOff.UseVisualStyleBackColor = true;
            chbProgram_LampAlwaysOff.Name = "chbProgram_LampAlwaysOff";
            // 
            // chbProgram_PreWarmingLampOff
            // 
            chbProgram_PreWarmingLampOff.Enabled = false;
            chbProgram_PreWarmingLampOff.Font = new System.Drawing.Font("Segoe UI", 8F);
            chbProgram_PreWarmingLampOff.Location = new System.Drawing.Point(330, 135);
            chbProgram_PreWarmingLampOff.Size = new System.Drawing.Size(140, 20);
            chbProgram_PreWarmingLampOff.TabIndex = 62;
            chbProgram_PreWarmingLampOff.Text = "Pre-warm Lamp Off";
            chbProgram_PreWarmingLampOff.UseVisualStyleBackColor = true;
            chbProgram_PreWarmingLampOff.Name = "chbProgram_PreWarmingLampOff";
            // 
            // chbProgram_PreWarmingLampOn
            // 
            chbProgram_PreWarmingLampOn.Enabled = false;
            chbProgram_PreWarmingLampOn.Font = new System.Drawing.Font("Segoe UI", 8F);
            chbProgram_PreWarmingLampOn.Location = new System.Drawing.Point(330, 155);
            chbProgram_PreWarmingLampOn.Size = new System.Drawing.Size(140, 20);
            chbProgram_PreWarmingLampOn.TabIndex = 63;
            chbProgram_PreWarmingLampOn.Text = "Pre-warm Lamp On";
            chbProgram_PreWarmingLampOn.UseVisualStyleBackColor = true;
            chbProgram_PreWarmingLampOn.Name = "chbProgram_PreWarmingLampOn";
            // 
            // chbProgram_DateEuropean
            // 
            chbProgram_DateEuropean.Enabled = false;
            chbProgram_DateEuropean.Font = new System.Drawing.Font("Segoe UI", 8F);
            chbProgram_DateEuropean.Location = new System.Drawing.Point(330, 175);
            chbProgram_DateEuropean.Size = new System.Drawing.Size(140, 20);
            chbProgram_DateEuropean.TabIndex = 64;
            chbProgram_DateEuropean.Text = "Date European";
            chbProgram_DateEuropean.UseVisualStyleBackColor = true;
            chbProgram_DateEuropean.Name = "chbProgram_DateEuropean";
            // 
            // chbProgrom_decmalcomma
            // 
            chbProgrom_decmalcomma.Enabled = false;
            chbProgrom_decmalcomma.Font = new System.Drawing.Font("Segoe UI", 8F);
            chbProgrom_decmalcomma.Location = new System.Drawing.Point(330, 195);
            chbProgrom_decmalcomma.Size = new System.Drawing.Size(140, 20);
            chbProgrom_decmalcomma.TabIndex = 65;
            chbProgrom_decmalcomma.Text = "Decimal Comma";
            chbProgrom_decmalcomma.UseVisualStyleBackColor = true;
            chbProgrom_decmalcomma.Name = "chbProgrom_decmalcomma";
            // 
            // chbProgram_LanguageUSEnglish
            // 
            chbProgram_LanguageUSEnglish.Enabled = false;
            chbProgram_LanguageUSEnglish.Font = new System.Drawing.Font("Segoe UI", 8F);
            chbProgram_LanguageUSEnglish.Location = new System.Drawing.Point(330, 215);
            chbProgram_LanguageUSEnglish.Size = new System.Drawing.Size(140, 20);
            chbProgram_LanguageUSEnglish.TabIndex = 66;
            chbProgram_LanguageUSEnglish.Text = "US English";
            chbProgram_LanguageUSEnglish.UseVisualStyleBackColor = true;
            chbProgram_LanguageUSEnglish.Name = "chbProgram_LanguageUSEnglish";
            // 
            // lbDiagnosticsUpgradeScales
            // 
            lbDiagnosticsUpgradeScales.FormattingEnabled = true;
            lbDiagnosticsUpgradeScales.Location = new System.Drawing.Point(97, 190);
            lbDiagnosticsUpgradeScales.Size = new System.Drawing.Size(340, 300);
            lbDiagnosticsUpgradeScales.TabIndex = 29;
            lbDiagnosticsUpgradeScales.Name = "lbDiagnosticsUpgradeScales";
            // 
            // dgvDiagnosticsLEDIntensityPercentageUpgrade
            // 
            dgvDiagnosticsLEDIntensityPercentageUpgrade.AllowUserToAddRows = false;
            dgvDiagnosticsLEDIntensityPercentageUpgrade.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvDiagnosticsLEDIntensityPercentageUpgrade.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dgvLEDColumnLED, dgvLEDColumnOptics, dgvLEDColumnIntensity });
            dgvDiagnosticsLEDIntensityPercentageUpgrade.Font = new System.Drawing.Font("Segoe UI", 7F);
            dgvDiagnosticsLEDIntensityPercentageUpgrade.Location = new System.Drawing.Point(742, 23);
            dgvDiagnosticsLEDIntensityPercentageUpgrade.Name = "dgvDiagnosticsLEDIntensityPercentageUpgrade";
            dgvDiagnosticsLEDIntensityPercentageUpgrade.ReadOnly = true;
            dgvDiagnosticsLEDIntensityPercentageUpgrade.RowHeadersVisible = false;
            dgvDiagnosticsLEDIntensityPercentageUpgrade.Size = new System.Drawing.Size(108, 470);
            dgvDiagnosticsLEDIntensityPercentageUpgrade.TabIndex = 30;
            // 
            // dgvLEDColumnLED
            // 
            dgvLEDColumnLED.HeaderText = "LED";
            dgvLEDColumnLED.MinimumWidth = 8;
            dgvLEDColumnLED.Name = "dgvLEDColumnLED";
            dgvLEDColumnLED.ReadOnly = true;
            dgvLEDColumnLED.Width = 60;
            // 
            // dgvLEDColumnOptics
            // 
            dgvLEDColumnOptics.HeaderText = "1/Optics";
            dgvLEDColumnOptics.MinimumWidth = 8;
            dgvLEDColumnOptics.Name = "dgvLEDColumnOptics";
            dgvLEDColumnOptics.ReadOnly = true;
            dgvLEDColumnOptics.Width = 60;
            // 
            // dgvLEDColumnIntensity
            // 
            dgvLEDColumnIntensity.HeaderText = "Intensity";
            dgvLEDColumnIntensity.MinimumWidth = 8;
            dgvLEDColumnIntensity.Name = "dgvLEDColumnIntensity";
            dgvLEDColumnIntensity.ReadOnly = true;
            dgvLEDColumnIntensity.Width = 60;
            // 
            // Form1
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            ClientSize = new System.Drawing.Size(1004, 805);
            Controls.Add(lblStatus);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(tabMain);
            Controls.Add(lblLamp);
            Controls.Add(lblInstConnected);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "Form1";
            Text = "PFXiConfig";
            tabMain.ResumeLayout(false);
            tbMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pbUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbFilterWheel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbInstrument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pbSpanners)).EndInit();
            tbCreateFilterWheel.ResumeLayout(false);
            tbCreateFilterWheel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dataGridView1)).EndInit();
            tbInstBase.ResumeLayout(false);
            tbInstBase.PerformLayout();
            tbFilterWheel.ResumeLayout(false);
            tbFilterWheel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvFilterWheel)).EndInit();
            tbScales.ResumeLayout(false);
            tbScales.PerformLayout();
            tbProgram.ResumeLayout(false);
            tbProgram.PerformLayout();
            tbDiagnostics.ResumeLayout(false);
            tbDiagnosticsMain.ResumeLayout(false);
            tpLampControl.ResumeLayout(false);
            tbFilterWheelControl.ResumeLayout(false);
            tbFilterWheelControl.PerformLayout();
            tbDetector.ResumeLayout(false);
            grbADCGainPot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvDiagnosticsADCGain)).EndInit();
            grbRawADC.ResumeLayout(false);
            grbRawADC.PerformLayout();
            tbScreen.ResumeLayout(false);
            gbScreen.ResumeLayout(false);
            gbBacklight.ResumeLayout(false);
            gbTestScree.ResumeLayout(false);
            tbReference.ResumeLayout(false);
            tbReference.PerformLayout();
            tbUpgradeFile.ResumeLayout(false);
            tbcUpgradeMain.ResumeLayout(false);
            tpUpgradeFile.ResumeLayout(false);
            tpUpgradeFile.PerformLayout();
            tpWaveLengths.ResumeLayout(false);
            tpWaveLengths.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvDiagnosticsFilterwheel)).EndInit();
            tpScales.ResumeLayout(false);
            tpPreview.ResumeLayout(false);
            tpPreview.PerformLayout();
            tbScalePassCode.ResumeLayout(false);
            tbScalePassCode.PerformLayout();
            tbUser.ResumeLayout(false);
            tbUser.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(errorProvider1)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tbMenu;
        private System.Windows.Forms.Button btnUsers;
        private System.Windows.Forms.PictureBox pbUsers;
        private System.Windows.Forms.PictureBox pbFilterWheel;
        private System.Windows.Forms.PictureBox pbInstrument;
        private System.Windows.Forms.PictureBox pbSpanners;
        private System.Windows.Forms.Button btnDiagnosticTools;
        private System.Windows.Forms.Button btnInstruments;
        private System.Windows.Forms.Button btnFilterWheel;
        private System.Windows.Forms.TabPage tbCreateFilterWheel;
        private System.Windows.Forms.CheckBox chkArchive;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnNewFilterWheelNo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtFilterWheelID;
        private System.Windows.Forms.ComboBox cmbFilterWheelType;
        private System.Windows.Forms.Button btnFilterWheelExit;
        private System.Windows.Forms.Button btnSaveFilterWheel;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Nominal;
        private System.Windows.Forms.DataGridViewTextBoxColumn Actual;
        private System.Windows.Forms.TabPage tbInstBase;
        private System.Windows.Forms.Button btnBaseNext;
        private System.Windows.Forms.Button btnMainMenu;
        private System.Windows.Forms.TextBox txtMAC;
        private System.Windows.Forms.Button btnNewInstrument;
        private System.Windows.Forms.TextBox txtStockCode;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtSerialNumber;
        private System.Windows.Forms.Label Label;
        private System.Windows.Forms.CheckBox cbxDemoModel;
        private System.Windows.Forms.CheckBox cbxHeaterFitted;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbInstrumentType;
        private System.Windows.Forms.TabPage tbFilterWheel;
        private System.Windows.Forms.Button btnFilterWheelNext;
        private System.Windows.Forms.Button btnFilterWheelBack;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox cmbFilterWheel;
        private System.Windows.Forms.DataGridView dgvFilterWheel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.TabPage tbScales;
        private System.Windows.Forms.Label lblScales;
        private System.Windows.Forms.Button btnCurrentColourScales;
        private System.Windows.Forms.Button btnClearColourScales;
        private System.Windows.Forms.CheckedListBox chlbScales;
        private System.Windows.Forms.Button btnScaleNext;
        private System.Windows.Forms.Button btnScalesBack;
        private System.Windows.Forms.Button btnDefaultColourScales;
        private System.Windows.Forms.TabPage tbProgram;
        private System.Windows.Forms.CheckBox chkProgram_HeaterFitted;
        private System.Windows.Forms.Label lblProgramResult;
        private System.Windows.Forms.Button btnProgramMainMenu;
        private System.Windows.Forms.ListBox lbProgram_Scales;
        private System.Windows.Forms.Button btnProgramSave;
        private System.Windows.Forms.ComboBox cmbProgram_LogTo;
        private System.Windows.Forms.CheckBox chbProgram_MeasurementLogging;
        private System.Windows.Forms.ComboBox cmbProgram_AveragringMethod;
        private System.Windows.Forms.CheckBox chbProgram_Averageing;
        private System.Windows.Forms.ComboBox cmbProgram_UserSampliIDEntry;
        private System.Windows.Forms.ComboBox cmbProgram_UserIDEntry;
        private System.Windows.Forms.CheckBox chbProgram_CellPathCorrection;
        private System.Windows.Forms.CheckBox chbProgram_PathLengthUnitsMetric;
        private System.Windows.Forms.ComboBox cmbProgram_CellPathLength;
        private System.Windows.Forms.CheckBox chbProgram_HeaterOn;
        private System.Windows.Forms.ComboBox cmbProgram_Observer;
        private System.Windows.Forms.ComboBox cmbProgram_Illuminant;
        private System.Windows.Forms.Button btnProgramInstrument;
        private System.Windows.Forms.Button btnProgramBack;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtProgram_AvgInterval;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.TextBox txtProgram_NoMeasuresToAvg;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtProgram_UserPathLength;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtProgram_HeaterTargetTemp;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtProgrom_FilterWheel;
        private System.Windows.Forms.TextBox txtProgram_MAC;
        private System.Windows.Forms.TextBox txtProgram_Description;
        private System.Windows.Forms.TextBox txtProgram_StockCode;
        private System.Windows.Forms.TextBox txtProgram_SerialNo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabPage tbDiagnostics;
        private System.Windows.Forms.TabControl tbDiagnosticsMain;
        private System.Windows.Forms.TabPage tpLampControl;
        private System.Windows.Forms.Button btnDiagnosticsLampMainMenu;
        private System.Windows.Forms.Label lblDiagnosticsLamp;
        private System.Windows.Forms.Button btnDiagnosticsLamp;
        private System.Windows.Forms.TabPage tbFilterWheelControl;
        private System.Windows.Forms.Button btnDiagnosticsWheelMainMenu;
        private System.Windows.Forms.TextBox txtDiagnosticsStepsEdit;
        private System.Windows.Forms.Label lblDiagnosticsSteps;
        private System.Windows.Forms.Button btnDiagnosticsGoToFilter;
        private System.Windows.Forms.Button btnDiagnosticsPerformHomes;
        private System.Windows.Forms.Button btnDiagnosticsMoveSteps;
        private System.Windows.Forms.Button btnDiagnosticsHome;
        private System.Windows.Forms.TabPage tbDetector;
        private System.Windows.Forms.Button btnDiagnosticsDetectorMainMenu;
        private System.Windows.Forms.GroupBox grbADCGainPot;
        private System.Windows.Forms.DataGridView dgvDiagnosticsADCGain;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.Button btnAutoSetGain;
        private System.Windows.Forms.Button btnDiagnosticsGetGainValues;
        private System.Windows.Forms.GroupBox grbRawADC;
        private System.Windows.Forms.TextBox txtDiagnosticsRawADC;
        private System.Windows.Forms.Button btnDiagnosticsGetADC;
        private System.Windows.Forms.TabPage tbScreen;
        private System.Windows.Forms.GroupBox gbScreen;
        private System.Windows.Forms.Button btnDiagnosticsScreenMainMenu;
        private System.Windows.Forms.GroupBox gbBacklight;
        private System.Windows.Forms.Button btnDiagnosticsBackLight;
        private System.Windows.Forms.GroupBox gbTestScree;
        private System.Windows.Forms.Button btnDiagnosticsReturnScreen;
        private System.Windows.Forms.Button btnDiagnosticsFillScreen;
        private System.Windows.Forms.TabPage tbReference;
        private System.Windows.Forms.Button btnDiagnosticsReferanceMainMenu;
        private System.Windows.Forms.TextBox txtDiagnosticsMeasurementData;
        private System.Windows.Forms.Button btnDiagnosticsSaveRefReadings;
        private System.Windows.Forms.Button btnDiagnosticsGetMeasurementData;
        private System.Windows.Forms.TabPage tbUpgradeFile;
        private System.Windows.Forms.TabControl tbcUpgradeMain;
        private System.Windows.Forms.TabPage tpUpgradeFile;
        private System.Windows.Forms.TextBox txtDiagnosticsUpgradeCreatedBy;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Button btnDiagnosticsUpgradeMainMenu;
        private System.Windows.Forms.Button btnDiagnosticsImportFile;
        private System.Windows.Forms.CheckBox ckbDiagnosticsUpgradeHeated;
        private System.Windows.Forms.CheckBox ckbDiagnosticsUpgradeDemo;
        private System.Windows.Forms.TextBox txtDiagnosticsUpgradeMAC;
        private System.Windows.Forms.Button btnDiagnosticsUpgradePreview;
        private System.Windows.Forms.Button btnDiagnosticsUpgradeScales;
        private System.Windows.Forms.Button btnDiagnosticsUpgradeWL;
        private System.Windows.Forms.TextBox txtDiagnosticsUpgradeCurrentType;
        private System.Windows.Forms.TextBox txtDiagnosticsUpgradeDescription;
        private System.Windows.Forms.TextBox txtDiagnosticsUpgradePO;
        private System.Windows.Forms.ComboBox cmbDiagnosticsUpgradeRequiredType;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtDiagnosticsUpgradeSerialNumber;
        private System.Windows.Forms.TabPage tpWaveLengths;
        private System.Windows.Forms.Button btnDiagnosticsUpgradeFWDone;
        private System.Windows.Forms.TextBox txtDiagnosticsUpgradeFilterWheel;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.DataGridView dgvDiagnosticsFilterwheel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.TabPage tpScales;
        private System.Windows.Forms.CheckedListBox chlbDiagnosticsUpgradeScales;
        private System.Windows.Forms.Button btnDiagnosticsUpgradeScaleDone;
        private System.Windows.Forms.Button btnDiagnosticsUpgradeSetCurrentScales;
        private System.Windows.Forms.Button btnDiagnosticsUpgradeSetDefaultScales;
        private System.Windows.Forms.TabPage tpPreview;
        private System.Windows.Forms.Button btnPrintDetails;
        private System.Windows.Forms.Button btnDiagnosticsUpgradeInstrument;
        private System.Windows.Forms.TextBox txtDiagnosticUpgradePreview;
        private System.Windows.Forms.Button btnDiagnosticsCreateUpgradeFile;
        private System.Windows.Forms.Button btnDiagnosticsUpgradePreviewDone;
        private System.Windows.Forms.TabPage tbScalePassCode;
        private System.Windows.Forms.Button btnDiagnosticsScalePasscodeMainMenu;
        private System.Windows.Forms.Label lblDiagnosticsScalePasscodeMessage;
        private System.Windows.Forms.TextBox txtDiagnosticsScalePasswordRandomNo;
        private System.Windows.Forms.TextBox txtDiagnosticsScalePasswordScaleNumber;
        private System.Windows.Forms.ComboBox cmbDiagnosticsScalePasscodeScale;
        private System.Windows.Forms.Button btnDiagnosticsScaleUnlock;
        private System.Windows.Forms.TextBox txtDiagnosticsScalePasscodeCode;
        private System.Windows.Forms.TextBox txtDiagnosticsScalePasswordPO;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtDiagnosticsScalePasswordSerialNo;
        private System.Windows.Forms.TabPage tbUser;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label lblUserMessage;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbAdministrator;
        private System.Windows.Forms.RadioButton rbTelrilixManufacture;
        private System.Windows.Forms.RadioButton rbTelrilixUser;
        private System.Windows.Forms.RadioButton rbServiceAgent;
        private System.Windows.Forms.RadioButton rbUser;
        private System.Windows.Forms.RadioButton rbUnauthorised;
        private System.Windows.Forms.TextBox txtConfirmPassword;
        private System.Windows.Forms.Button btnUserSave;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label lblLamp;
        private System.Windows.Forms.Label lblInstConnected;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtDiagnosticsCardSize;
        private System.Windows.Forms.TextBox txtDiagnosticsCardFreeSpace;
        private System.Windows.Forms.Button btnDiagnosticsGetParams;
        private System.Windows.Forms.Button btnDiagnosticsGetFileList;
        private System.Windows.Forms.ListBox lbDiagnosticsFiles;
        private System.Windows.Forms.TextBox txtDiagnosticsFileData;
        private System.Windows.Forms.Label lblDiagnosticsNoMeasurementsFiles;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblFilterWheelCount;
        private System.Windows.Forms.ComboBox cmbInstType;
        private System.Windows.Forms.ComboBox TextboxInstType;
        private System.Windows.Forms.ListBox lbFilterWheelInstruments;
        private System.Windows.Forms.Label lblWorkOrder;
        private System.Windows.Forms.TextBox txtWorkOrder;
        private System.Windows.Forms.CheckBox chkAutoCalibrate;
        private System.Windows.Forms.NumericUpDown nudAutoCalibratePeriod;
        private System.Windows.Forms.CheckBox chkAutoGain;
        private System.Windows.Forms.CheckedListBox lbColourScales;
        private System.Windows.Forms.CheckBox chbProgram_LampManual;
        private System.Windows.Forms.CheckBox chbProgram_LampAlwaysOff;
        private System.Windows.Forms.CheckBox chbProgram_PreWarmingLampOff;
        private System.Windows.Forms.CheckBox chbProgram_PreWarmingLampOn;
        private System.Windows.Forms.CheckBox chbProgram_DateEuropean;
        private System.Windows.Forms.CheckBox chbProgrom_decmalcomma;
        private System.Windows.Forms.CheckBox chbProgram_LanguageUSEnglish;
        private System.Windows.Forms.CheckedListBox lbDiagnosticsUpgradeScales;
        private System.Windows.Forms.DataGridView dgvDiagnosticsLEDIntensityPercentageUpgrade;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvLEDColumnLED;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvLEDColumnOptics;
        private System.Windows.Forms.DataGridViewTextBoxColumn dgvLEDColumnIntensity;
    }
}
