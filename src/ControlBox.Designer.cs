namespace ControlBox
{
    partial class ControlBox
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlBox));
            serialPort = new System.IO.Ports.SerialPort(components);
            bgwScenarioProcess = new System.ComponentModel.BackgroundWorker();
            grpSnroSel = new System.Windows.Forms.GroupBox();
            btnEdit = new System.Windows.Forms.Button();
            btnSave = new System.Windows.Forms.Button();
            btnRun = new System.Windows.Forms.Button();
            lblSnroSel1 = new System.Windows.Forms.Label();
            pbScenarioSend = new System.Windows.Forms.ProgressBar();
            cmbSelectScenario = new System.Windows.Forms.ComboBox();
            grpExit = new System.Windows.Forms.GroupBox();
            lblExit1 = new System.Windows.Forms.Label();
            btnExit = new System.Windows.Forms.Button();
            grpRsltDisp = new System.Windows.Forms.GroupBox();
            btnCalibration = new System.Windows.Forms.Button();
            btnOrganize = new System.Windows.Forms.Button();
            btnPrint = new System.Windows.Forms.Button();
            lblRsltDisp1 = new System.Windows.Forms.Label();
            cmbSelectResult = new System.Windows.Forms.ComboBox();
            grpUsbCon = new System.Windows.Forms.GroupBox();
            lblUsbCon2 = new System.Windows.Forms.Label();
            cmbSelectConMode = new System.Windows.Forms.ComboBox();
            btnConnect = new System.Windows.Forms.Button();
            lblUsbCon1 = new System.Windows.Forms.Label();
            cmbSelectComPort = new System.Windows.Forms.ComboBox();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            grpResult = new System.Windows.Forms.GroupBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            grpGraph = new System.Windows.Forms.GroupBox();
            chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            grpList = new System.Windows.Forms.GroupBox();
            dgvCalibration = new System.Windows.Forms.DataGridView();
            lvResultList = new System.Windows.Forms.ListView();
            columnNum = new System.Windows.Forms.ColumnHeader();
            columnMois = new System.Windows.Forms.ColumnHeader();
            columnTemp = new System.Windows.Forms.ColumnHeader();
            columnTime = new System.Windows.Forms.ColumnHeader();
            GrpAve = new System.Windows.Forms.GroupBox();
            lblDetermin2 = new System.Windows.Forms.Label();
            lblDetermin1 = new System.Windows.Forms.Label();
            lblTempAve1 = new System.Windows.Forms.Label();
            lblTempAve2 = new System.Windows.Forms.Label();
            lblMoisAve1 = new System.Windows.Forms.Label();
            lblMoisAve2 = new System.Windows.Forms.Label();
            grpMode = new System.Windows.Forms.GroupBox();
            cbAutoSaveMode = new System.Windows.Forms.CheckBox();
            cbOverWriteMode = new System.Windows.Forms.CheckBox();
            cbLabelMode = new System.Windows.Forms.CheckBox();
            cbSizeKeepMode = new System.Windows.Forms.CheckBox();
            cbColorMode = new System.Windows.Forms.CheckBox();
            grpDebug = new System.Windows.Forms.GroupBox();
            lblScenario = new System.Windows.Forms.Label();
            cbLogMode = new System.Windows.Forms.CheckBox();
            cbEnglishMode = new System.Windows.Forms.CheckBox();
            cbPerrMode = new System.Windows.Forms.CheckBox();
            cbGrayPrintMode = new System.Windows.Forms.CheckBox();
            cbMasterMode = new System.Windows.Forms.CheckBox();
            label3 = new System.Windows.Forms.Label();
            cbDebugMode = new System.Windows.Forms.CheckBox();
            tbSndMonitor = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            tbRcvMonitor = new System.Windows.Forms.TextBox();
            cbSettingInitialize = new System.Windows.Forms.CheckBox();
            tbSndText = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            btnClear = new System.Windows.Forms.Button();
            label2 = new System.Windows.Forms.Label();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            grpSnroSel.SuspendLayout();
            grpExit.SuspendLayout();
            grpRsltDisp.SuspendLayout();
            grpUsbCon.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            grpResult.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            grpGraph.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chart1)).BeginInit();
            grpList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dgvCalibration)).BeginInit();
            GrpAve.SuspendLayout();
            grpMode.SuspendLayout();
            grpDebug.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort
            // 
            serialPort.Parity = System.IO.Ports.Parity.Odd;
            serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(serialPort_DataReceived);
            // 
            // bgwScenarioProcess
            // 
            bgwScenarioProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(bgwScenarioProcess_DoWork);
            bgwScenarioProcess.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(bgwScenarioProcess_ProgressChanged);
            bgwScenarioProcess.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(bgwScenarioProcess_RunWorkerCompleted);
            // 
            // grpSnroSel
            // 
            grpSnroSel.Controls.Add(btnEdit);
            grpSnroSel.Controls.Add(btnSave);
            grpSnroSel.Controls.Add(btnRun);
            grpSnroSel.Controls.Add(lblSnroSel1);
            grpSnroSel.Controls.Add(pbScenarioSend);
            grpSnroSel.Controls.Add(cmbSelectScenario);
            resources.ApplyResources(grpSnroSel, "grpSnroSel");
            grpSnroSel.ForeColor = System.Drawing.Color.SteelBlue;
            grpSnroSel.MinimumSize = new System.Drawing.Size(274, 119);
            grpSnroSel.Name = "grpSnroSel";
            grpSnroSel.TabStop = false;
            // 
            // btnEdit
            // 
            btnEdit.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(btnEdit, "btnEdit");
            btnEdit.ForeColor = System.Drawing.Color.SteelBlue;
            btnEdit.Name = "btnEdit";
            btnEdit.UseVisualStyleBackColor = false;
            btnEdit.Click += new System.EventHandler(btnEdit_Click);
            // 
            // btnSave
            // 
            btnSave.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.ForeColor = System.Drawing.Color.SteelBlue;
            btnSave.Name = "btnSave";
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new System.EventHandler(btnSave_Click);
            // 
            // btnRun
            // 
            btnRun.BackColor = System.Drawing.Color.SkyBlue;
            resources.ApplyResources(btnRun, "btnRun");
            btnRun.ForeColor = System.Drawing.Color.White;
            btnRun.Name = "btnRun";
            btnRun.UseVisualStyleBackColor = false;
            btnRun.Click += new System.EventHandler(btnRun_Click);
            // 
            // lblSnroSel1
            // 
            resources.ApplyResources(lblSnroSel1, "lblSnroSel1");
            lblSnroSel1.ForeColor = System.Drawing.Color.DimGray;
            lblSnroSel1.Name = "lblSnroSel1";
            // 
            // pbScenarioSend
            // 
            pbScenarioSend.ForeColor = System.Drawing.Color.LightSkyBlue;
            resources.ApplyResources(pbScenarioSend, "pbScenarioSend");
            pbScenarioSend.Name = "pbScenarioSend";
            // 
            // cmbSelectScenario
            // 
            cmbSelectScenario.BackColor = System.Drawing.Color.AliceBlue;
            cmbSelectScenario.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cmbSelectScenario, "cmbSelectScenario");
            cmbSelectScenario.ForeColor = System.Drawing.Color.SteelBlue;
            cmbSelectScenario.FormattingEnabled = true;
            cmbSelectScenario.Name = "cmbSelectScenario";
            cmbSelectScenario.DropDown += new System.EventHandler(cmbSelectScenario_DropDown);
            cmbSelectScenario.SelectedIndexChanged += new System.EventHandler(cmbSelectScenario_SelectedIndexChanged);
            // 
            // grpExit
            // 
            grpExit.Controls.Add(lblExit1);
            grpExit.Controls.Add(btnExit);
            resources.ApplyResources(grpExit, "grpExit");
            grpExit.ForeColor = System.Drawing.Color.DimGray;
            grpExit.MinimumSize = new System.Drawing.Size(274, 66);
            grpExit.Name = "grpExit";
            tableLayoutPanel1.SetRowSpan(grpExit, 2);
            grpExit.TabStop = false;
            // 
            // lblExit1
            // 
            resources.ApplyResources(lblExit1, "lblExit1");
            lblExit1.ForeColor = System.Drawing.Color.DimGray;
            lblExit1.Name = "lblExit1";
            // 
            // btnExit
            // 
            btnExit.BackColor = System.Drawing.Color.DarkGray;
            btnExit.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(btnExit, "btnExit");
            btnExit.ForeColor = System.Drawing.Color.White;
            btnExit.Name = "btnExit";
            btnExit.UseVisualStyleBackColor = false;
            btnExit.Click += new System.EventHandler(btnExit_Click);
            // 
            // grpRsltDisp
            // 
            grpRsltDisp.Controls.Add(btnCalibration);
            grpRsltDisp.Controls.Add(btnOrganize);
            grpRsltDisp.Controls.Add(btnPrint);
            grpRsltDisp.Controls.Add(lblRsltDisp1);
            grpRsltDisp.Controls.Add(cmbSelectResult);
            resources.ApplyResources(grpRsltDisp, "grpRsltDisp");
            grpRsltDisp.ForeColor = System.Drawing.Color.Peru;
            grpRsltDisp.MinimumSize = new System.Drawing.Size(274, 119);
            grpRsltDisp.Name = "grpRsltDisp";
            grpRsltDisp.TabStop = false;
            // 
            // btnCalibration
            // 
            btnCalibration.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(btnCalibration, "btnCalibration");
            btnCalibration.ForeColor = System.Drawing.Color.White;
            btnCalibration.Name = "btnCalibration";
            btnCalibration.UseVisualStyleBackColor = false;
            btnCalibration.Click += new System.EventHandler(btnCalibration_Click);
            // 
            // btnOrganize
            // 
            btnOrganize.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(btnOrganize, "btnOrganize");
            btnOrganize.ForeColor = System.Drawing.Color.Peru;
            btnOrganize.Name = "btnOrganize";
            btnOrganize.UseVisualStyleBackColor = false;
            btnOrganize.Click += new System.EventHandler(btnOrganize_Click);
            // 
            // btnPrint
            // 
            btnPrint.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(btnPrint, "btnPrint");
            btnPrint.ForeColor = System.Drawing.Color.Peru;
            btnPrint.Name = "btnPrint";
            btnPrint.UseVisualStyleBackColor = false;
            btnPrint.Click += new System.EventHandler(btnPrint_Click);
            btnPrint.MouseLeave += new System.EventHandler(btnPrint_MouseLeave);
            btnPrint.MouseHover += new System.EventHandler(btnPrint_MouseHover);
            // 
            // lblRsltDisp1
            // 
            resources.ApplyResources(lblRsltDisp1, "lblRsltDisp1");
            lblRsltDisp1.ForeColor = System.Drawing.Color.DimGray;
            lblRsltDisp1.Name = "lblRsltDisp1";
            // 
            // cmbSelectResult
            // 
            cmbSelectResult.BackColor = System.Drawing.Color.Linen;
            cmbSelectResult.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cmbSelectResult, "cmbSelectResult");
            cmbSelectResult.ForeColor = System.Drawing.Color.Peru;
            cmbSelectResult.FormattingEnabled = true;
            cmbSelectResult.Name = "cmbSelectResult";
            cmbSelectResult.DropDown += new System.EventHandler(cmbSelectResult_DropDown);
            cmbSelectResult.SelectedIndexChanged += new System.EventHandler(cmbSelectResult_SelectedIndexChanged);
            // 
            // grpUsbCon
            // 
            grpUsbCon.Controls.Add(lblUsbCon2);
            grpUsbCon.Controls.Add(cmbSelectConMode);
            grpUsbCon.Controls.Add(btnConnect);
            grpUsbCon.Controls.Add(lblUsbCon1);
            grpUsbCon.Controls.Add(cmbSelectComPort);
            resources.ApplyResources(grpUsbCon, "grpUsbCon");
            grpUsbCon.ForeColor = System.Drawing.Color.IndianRed;
            grpUsbCon.MinimumSize = new System.Drawing.Size(274, 119);
            grpUsbCon.Name = "grpUsbCon";
            grpUsbCon.TabStop = false;
            // 
            // lblUsbCon2
            // 
            resources.ApplyResources(lblUsbCon2, "lblUsbCon2");
            lblUsbCon2.ForeColor = System.Drawing.Color.DimGray;
            lblUsbCon2.Name = "lblUsbCon2";
            // 
            // cmbSelectConMode
            // 
            cmbSelectConMode.BackColor = System.Drawing.Color.MistyRose;
            cmbSelectConMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cmbSelectConMode, "cmbSelectConMode");
            cmbSelectConMode.ForeColor = System.Drawing.Color.IndianRed;
            cmbSelectConMode.FormattingEnabled = true;
            cmbSelectConMode.Name = "cmbSelectConMode";
            cmbSelectConMode.SelectedIndexChanged += new System.EventHandler(cmbSelectConMode_SelectedIndexChanged);
            // 
            // btnConnect
            // 
            btnConnect.BackColor = System.Drawing.Color.Salmon;
            resources.ApplyResources(btnConnect, "btnConnect");
            btnConnect.ForeColor = System.Drawing.Color.White;
            btnConnect.Name = "btnConnect";
            btnConnect.UseVisualStyleBackColor = false;
            btnConnect.Click += new System.EventHandler(btnConnect_Click);
            // 
            // lblUsbCon1
            // 
            resources.ApplyResources(lblUsbCon1, "lblUsbCon1");
            lblUsbCon1.ForeColor = System.Drawing.Color.DimGray;
            lblUsbCon1.Name = "lblUsbCon1";
            // 
            // cmbSelectComPort
            // 
            cmbSelectComPort.BackColor = System.Drawing.Color.MistyRose;
            cmbSelectComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(cmbSelectComPort, "cmbSelectComPort");
            cmbSelectComPort.ForeColor = System.Drawing.Color.IndianRed;
            cmbSelectComPort.FormattingEnabled = true;
            cmbSelectComPort.Name = "cmbSelectComPort";
            cmbSelectComPort.DropDown += new System.EventHandler(cmbSelectComPort_DropDown);
            cmbSelectComPort.SelectedIndexChanged += new System.EventHandler(cmbSelectComPort_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 280F));
            tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(grpResult, 1, 0);
            tableLayoutPanel1.Controls.Add(grpMode, 0, 5);
            tableLayoutPanel1.Controls.Add(grpDebug, 1, 3);
            tableLayoutPanel1.Controls.Add(grpUsbCon, 0, 0);
            tableLayoutPanel1.Controls.Add(grpRsltDisp, 0, 2);
            tableLayoutPanel1.Controls.Add(grpExit, 0, 3);
            tableLayoutPanel1.Controls.Add(grpSnroSel, 0, 1);
            tableLayoutPanel1.MinimumSize = new System.Drawing.Size(994, 590);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 6;
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 125F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            // 
            // grpResult
            // 
            grpResult.Controls.Add(tableLayoutPanel2);
            resources.ApplyResources(grpResult, "grpResult");
            grpResult.ForeColor = System.Drawing.Color.Peru;
            grpResult.Name = "grpResult";
            tableLayoutPanel1.SetRowSpan(grpResult, 3);
            grpResult.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.ColumnCount = 2;
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            tableLayoutPanel2.Controls.Add(grpGraph, 0, 0);
            tableLayoutPanel2.Controls.Add(grpList, 1, 1);
            tableLayoutPanel2.Controls.Add(GrpAve, 1, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 2;
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 64F));
            tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            // 
            // grpGraph
            // 
            grpGraph.Controls.Add(chart1);
            resources.ApplyResources(grpGraph, "grpGraph");
            grpGraph.Name = "grpGraph";
            tableLayoutPanel2.SetRowSpan(grpGraph, 2);
            grpGraph.TabStop = false;
            // 
            // chart1
            // 
            resources.ApplyResources(chart1, "chart1");
            chart1.Name = "chart1";
            // 
            // grpList
            // 
            grpList.Controls.Add(dgvCalibration);
            grpList.Controls.Add(lvResultList);
            resources.ApplyResources(grpList, "grpList");
            grpList.Name = "grpList";
            grpList.TabStop = false;
            // 
            // dgvCalibration
            // 
            dgvCalibration.AllowUserToOrderColumns = true;
            dgvCalibration.BackgroundColor = System.Drawing.Color.White;
            dgvCalibration.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dgvCalibration.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(dgvCalibration, "dgvCalibration");
            dgvCalibration.GridColor = System.Drawing.Color.DimGray;
            dgvCalibration.Name = "dgvCalibration";
            dgvCalibration.RowTemplate.Height = 21;
            dgvCalibration.KeyDown += new System.Windows.Forms.KeyEventHandler(dgvCalibration_KeyDown);
            // 
            // lvResultList
            // 
            lvResultList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lvResultList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnNum, columnMois, columnTemp, columnTime });
            lvResultList.Cursor = System.Windows.Forms.Cursors.Arrow;
            resources.ApplyResources(lvResultList, "lvResultList");
            lvResultList.FullRowSelect = true;
            lvResultList.GridLines = true;
            lvResultList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            lvResultList.Name = "lvResultList";
            lvResultList.UseCompatibleStateImageBehavior = false;
            // 
            // columnNum
            // 
            resources.ApplyResources(columnNum, "columnNum");
            // 
            // columnMois
            // 
            resources.ApplyResources(columnMois, "columnMois");
            // 
            // columnTemp
            // 
            resources.ApplyResources(columnTemp, "columnTemp");
            // 
            // columnTime
            // 
            resources.ApplyResources(columnTime, "columnTime");
            // 
            // GrpAve
            // 
            GrpAve.Controls.Add(lblDetermin2);
            GrpAve.Controls.Add(lblDetermin1);
            GrpAve.Controls.Add(lblTempAve1);
            GrpAve.Controls.Add(lblTempAve2);
            GrpAve.Controls.Add(lblMoisAve1);
            GrpAve.Controls.Add(lblMoisAve2);
            resources.ApplyResources(GrpAve, "GrpAve");
            GrpAve.Name = "GrpAve";
            GrpAve.TabStop = false;
            // 
            // lblDetermin2
            // 
            resources.ApplyResources(lblDetermin2, "lblDetermin2");
            lblDetermin2.ForeColor = System.Drawing.Color.SeaGreen;
            lblDetermin2.Name = "lblDetermin2";
            // 
            // lblDetermin1
            // 
            resources.ApplyResources(lblDetermin1, "lblDetermin1");
            lblDetermin1.ForeColor = System.Drawing.Color.SeaGreen;
            lblDetermin1.Name = "lblDetermin1";
            // 
            // lblTempAve1
            // 
            resources.ApplyResources(lblTempAve1, "lblTempAve1");
            lblTempAve1.ForeColor = System.Drawing.Color.IndianRed;
            lblTempAve1.Name = "lblTempAve1";
            // 
            // lblTempAve2
            // 
            resources.ApplyResources(lblTempAve2, "lblTempAve2");
            lblTempAve2.ForeColor = System.Drawing.Color.IndianRed;
            lblTempAve2.Name = "lblTempAve2";
            // 
            // lblMoisAve1
            // 
            resources.ApplyResources(lblMoisAve1, "lblMoisAve1");
            lblMoisAve1.ForeColor = System.Drawing.Color.RoyalBlue;
            lblMoisAve1.Name = "lblMoisAve1";
            // 
            // lblMoisAve2
            // 
            resources.ApplyResources(lblMoisAve2, "lblMoisAve2");
            lblMoisAve2.ForeColor = System.Drawing.Color.RoyalBlue;
            lblMoisAve2.Name = "lblMoisAve2";
            // 
            // grpMode
            // 
            tableLayoutPanel1.SetColumnSpan(grpMode, 2);
            grpMode.Controls.Add(cbAutoSaveMode);
            grpMode.Controls.Add(cbOverWriteMode);
            grpMode.Controls.Add(cbLabelMode);
            grpMode.Controls.Add(cbSizeKeepMode);
            grpMode.Controls.Add(cbColorMode);
            resources.ApplyResources(grpMode, "grpMode");
            grpMode.ForeColor = System.Drawing.Color.DimGray;
            grpMode.Name = "grpMode";
            grpMode.TabStop = false;
            // 
            // cbAutoSaveMode
            // 
            resources.ApplyResources(cbAutoSaveMode, "cbAutoSaveMode");
            cbAutoSaveMode.ForeColor = System.Drawing.Color.DimGray;
            cbAutoSaveMode.Name = "cbAutoSaveMode";
            cbAutoSaveMode.UseVisualStyleBackColor = true;
            cbAutoSaveMode.CheckedChanged += new System.EventHandler(cbAutoSaveMode_CheckedChanged);
            // 
            // cbOverWriteMode
            // 
            resources.ApplyResources(cbOverWriteMode, "cbOverWriteMode");
            cbOverWriteMode.ForeColor = System.Drawing.Color.DimGray;
            cbOverWriteMode.Name = "cbOverWriteMode";
            cbOverWriteMode.UseVisualStyleBackColor = true;
            cbOverWriteMode.CheckedChanged += new System.EventHandler(cbOverWriteMode_CheckedChanged);
            // 
            // cbLabelMode
            // 
            resources.ApplyResources(cbLabelMode, "cbLabelMode");
            cbLabelMode.ForeColor = System.Drawing.Color.DimGray;
            cbLabelMode.Name = "cbLabelMode";
            cbLabelMode.UseVisualStyleBackColor = true;
            cbLabelMode.CheckedChanged += new System.EventHandler(cbLabelMode_CheckedChanged);
            // 
            // cbSizeKeepMode
            // 
            resources.ApplyResources(cbSizeKeepMode, "cbSizeKeepMode");
            cbSizeKeepMode.ForeColor = System.Drawing.Color.DimGray;
            cbSizeKeepMode.Name = "cbSizeKeepMode";
            cbSizeKeepMode.UseVisualStyleBackColor = true;
            cbSizeKeepMode.CheckedChanged += new System.EventHandler(cbSizeKeepMode_CheckedChanged);
            // 
            // cbColorMode
            // 
            resources.ApplyResources(cbColorMode, "cbColorMode");
            cbColorMode.ForeColor = System.Drawing.Color.DimGray;
            cbColorMode.Name = "cbColorMode";
            cbColorMode.UseVisualStyleBackColor = false;
            cbColorMode.CheckedChanged += new System.EventHandler(cbColorMode_CheckedChanged);
            // 
            // grpDebug
            // 
            grpDebug.BackColor = System.Drawing.Color.DimGray;
            grpDebug.Controls.Add(lblScenario);
            grpDebug.Controls.Add(cbLogMode);
            grpDebug.Controls.Add(cbEnglishMode);
            grpDebug.Controls.Add(cbPerrMode);
            grpDebug.Controls.Add(cbGrayPrintMode);
            grpDebug.Controls.Add(cbMasterMode);
            grpDebug.Controls.Add(label3);
            grpDebug.Controls.Add(cbDebugMode);
            grpDebug.Controls.Add(tbSndMonitor);
            grpDebug.Controls.Add(label12);
            grpDebug.Controls.Add(tbRcvMonitor);
            grpDebug.Controls.Add(cbSettingInitialize);
            grpDebug.Controls.Add(tbSndText);
            grpDebug.Controls.Add(label1);
            grpDebug.Controls.Add(btnClear);
            grpDebug.Controls.Add(label2);
            resources.ApplyResources(grpDebug, "grpDebug");
            grpDebug.ForeColor = System.Drawing.Color.LightGray;
            grpDebug.Name = "grpDebug";
            tableLayoutPanel1.SetRowSpan(grpDebug, 2);
            grpDebug.TabStop = false;
            // 
            // lblScenario
            // 
            resources.ApplyResources(lblScenario, "lblScenario");
            lblScenario.ForeColor = System.Drawing.Color.Salmon;
            lblScenario.Name = "lblScenario";
            // 
            // cbLogMode
            // 
            resources.ApplyResources(cbLogMode, "cbLogMode");
            cbLogMode.ForeColor = System.Drawing.Color.LightGray;
            cbLogMode.Name = "cbLogMode";
            cbLogMode.UseVisualStyleBackColor = true;
            cbLogMode.CheckedChanged += new System.EventHandler(cbLogMode_CheckedChanged);
            // 
            // cbEnglishMode
            // 
            resources.ApplyResources(cbEnglishMode, "cbEnglishMode");
            cbEnglishMode.ForeColor = System.Drawing.Color.LightGray;
            cbEnglishMode.Name = "cbEnglishMode";
            cbEnglishMode.UseVisualStyleBackColor = true;
            cbEnglishMode.CheckedChanged += new System.EventHandler(cbEnglishMode_CheckedChanged);
            // 
            // cbPerrMode
            // 
            resources.ApplyResources(cbPerrMode, "cbPerrMode");
            cbPerrMode.ForeColor = System.Drawing.Color.LightGray;
            cbPerrMode.Name = "cbPerrMode";
            cbPerrMode.UseVisualStyleBackColor = true;
            cbPerrMode.CheckedChanged += new System.EventHandler(cbPerrMode_CheckedChanged);
            // 
            // cbGrayPrintMode
            // 
            resources.ApplyResources(cbGrayPrintMode, "cbGrayPrintMode");
            cbGrayPrintMode.ForeColor = System.Drawing.Color.LightGray;
            cbGrayPrintMode.Name = "cbGrayPrintMode";
            cbGrayPrintMode.UseVisualStyleBackColor = true;
            cbGrayPrintMode.CheckedChanged += new System.EventHandler(cbGrayPrintMode_CheckedChanged);
            // 
            // cbMasterMode
            // 
            resources.ApplyResources(cbMasterMode, "cbMasterMode");
            cbMasterMode.ForeColor = System.Drawing.Color.LightGray;
            cbMasterMode.Name = "cbMasterMode";
            cbMasterMode.UseVisualStyleBackColor = true;
            cbMasterMode.CheckedChanged += new System.EventHandler(cbMasterMode_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.ForeColor = System.Drawing.Color.YellowGreen;
            label3.Name = "label3";
            // 
            // cbDebugMode
            // 
            resources.ApplyResources(cbDebugMode, "cbDebugMode");
            cbDebugMode.ForeColor = System.Drawing.Color.LightGray;
            cbDebugMode.Name = "cbDebugMode";
            cbDebugMode.UseVisualStyleBackColor = true;
            cbDebugMode.CheckedChanged += new System.EventHandler(cbDebugMode_CheckedChanged);
            // 
            // tbSndMonitor
            // 
            tbSndMonitor.BackColor = System.Drawing.Color.Gray;
            tbSndMonitor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(tbSndMonitor, "tbSndMonitor");
            tbSndMonitor.ForeColor = System.Drawing.Color.SkyBlue;
            tbSndMonitor.Name = "tbSndMonitor";
            tbSndMonitor.ReadOnly = true;
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.ForeColor = System.Drawing.Color.LightGray;
            label12.Name = "label12";
            // 
            // tbRcvMonitor
            // 
            tbRcvMonitor.BackColor = System.Drawing.Color.Gray;
            tbRcvMonitor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(tbRcvMonitor, "tbRcvMonitor");
            tbRcvMonitor.ForeColor = System.Drawing.Color.Plum;
            tbRcvMonitor.Name = "tbRcvMonitor";
            tbRcvMonitor.ReadOnly = true;
            // 
            // cbSettingInitialize
            // 
            resources.ApplyResources(cbSettingInitialize, "cbSettingInitialize");
            cbSettingInitialize.ForeColor = System.Drawing.Color.LightGray;
            cbSettingInitialize.Name = "cbSettingInitialize";
            cbSettingInitialize.UseVisualStyleBackColor = true;
            cbSettingInitialize.CheckedChanged += new System.EventHandler(cbSettingInitialize_CheckedChanged);
            // 
            // tbSndText
            // 
            tbSndText.BackColor = System.Drawing.Color.Gray;
            tbSndText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(tbSndText, "tbSndText");
            tbSndText.ForeColor = System.Drawing.Color.GreenYellow;
            tbSndText.Name = "tbSndText";
            tbSndText.ReadOnly = true;
            tbSndText.KeyDown += new System.Windows.Forms.KeyEventHandler(tbSndText_KeyDown);
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.ForeColor = System.Drawing.Color.SkyBlue;
            label1.Name = "label1";
            // 
            // btnClear
            // 
            btnClear.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            btnClear.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(btnClear, "btnClear");
            btnClear.ForeColor = System.Drawing.Color.LightGray;
            btnClear.Name = "btnClear";
            btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += new System.EventHandler(btnClear_Click);
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.ForeColor = System.Drawing.Color.Plum;
            label2.Name = "label2";
            // 
            // toolTip1
            // 
            toolTip1.BackColor = System.Drawing.Color.White;
            toolTip1.ForeColor = System.Drawing.Color.Peru;
            toolTip1.IsBalloon = true;
            toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            toolTip1.ToolTipTitle = "Calibration Procedure";
            // 
            // ControlBox
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            Controls.Add(tableLayoutPanel1);
            ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            Name = "ControlBox";
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(ControlBox_FormClosed);
            Load += new System.EventHandler(ControlBox_Load);
            grpSnroSel.ResumeLayout(false);
            grpSnroSel.PerformLayout();
            grpExit.ResumeLayout(false);
            grpExit.PerformLayout();
            grpRsltDisp.ResumeLayout(false);
            grpRsltDisp.PerformLayout();
            grpUsbCon.ResumeLayout(false);
            grpUsbCon.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            grpResult.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            grpGraph.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chart1)).EndInit();
            grpList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(dgvCalibration)).EndInit();
            GrpAve.ResumeLayout(false);
            GrpAve.PerformLayout();
            grpMode.ResumeLayout(false);
            grpMode.PerformLayout();
            grpDebug.ResumeLayout(false);
            grpDebug.PerformLayout();
            ResumeLayout(false);
        }
    }
}
