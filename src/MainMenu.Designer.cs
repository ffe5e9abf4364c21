namespace LanriMex
{
	partial class MainMenu
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ProgramGpsCollar = new System.Windows.Forms.Button();
			this.DownloadData = new System.Windows.Forms.Button();
			this.RemoteDownload = new System.Windows.Forms.Button();
			this.EraseData = new System.Windows.Forms.Button();
			this.convertData = new System.Windows.Forms.Button();
			this.Diagnostics = new System.Windows.Forms.Button();
			this.testWildlink = new System.Windows.Forms.Button();
			this.Help = new System.Windows.Forms.Button();
			this.ExitButton = new System.Windows.Forms.Button();
			this.RemoteReset = new System.Windows.Forms.Button();
			this.gps = new System.Windows.Forms.Button();
			this.version = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.sn = new System.Windows.Forms.Label();
			this.logo = new System.Windows.Forms.PictureBox();
			this.ProductModel = new System.Windows.Forms.ComboBox();
			this.gpsCollarID = new System.Windows.Forms.ComboBox();
			this.SerPort = new System.Windows.Forms.ComboBox();
			this.serNum = new System.Windows.Forms.TextBox();
			this.status = new System.Windows.Forms.StatusStrip();
			this.labelProgress = new System.Windows.Forms.ToolStripStatusLabel();
			this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
			this.status.SuspendLayout();
			this.SuspendLayout();
			// 
			// ProgramGpsCollar
			// 
			this.ProgramGpsCollar.BackColor = System.Drawing.Color.Lime;
			this.ProgramGpsCollar.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ProgramGpsCollar.Location = new System.Drawing.Point(24, 96);
			this.ProgramGpsCollar.Name = "ProgramGpsCollar";
			this.ProgramGpsCollar.Size = new System.Drawing.Size(150, 36);
			this.ProgramGpsCollar.TabIndex = 0;
			this.ProgramGpsCollar.Text = "Program";
			this.ProgramGpsCollar.UseVisualStyleBackColor = false;
			this.ProgramGpsCollar.Click += new System.EventHandler(this.ProgramGpsCollar_Click);
			// 
			// DownloadData
			// 
			this.DownloadData.BackColor = System.Drawing.Color.Lime;
			this.DownloadData.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DownloadData.Location = new System.Drawing.Point(24, 144);
			this.DownloadData.Name = "DownloadData";
			this.DownloadData.Size = new System.Drawing.Size(150, 36);
			this.DownloadData.TabIndex = 1;
			this.DownloadData.Text = "Download";
			this.DownloadData.UseVisualStyleBackColor = false;
			this.DownloadData.Click += new System.EventHandler(this.DownloadData_Click);
			// 
			// RemoteDownload
			// 
			this.RemoteDownload.BackColor = System.Drawing.Color.Lime;
			this.RemoteDownload.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RemoteDownload.Location = new System.Drawing.Point(24, 192);
			this.RemoteDownload.Name = "RemoteDownload";
			this.RemoteDownload.Size = new System.Drawing.Size(150, 36);
			this.RemoteDownload.TabIndex = 2;
			this.RemoteDownload.Text = "RemoteDownload";
			this.RemoteDownload.UseVisualStyleBackColor = false;
			this.RemoteDownload.Click += new System.EventHandler(this.RemoteDownload_Click);
			// 
			// EraseData
			// 
			this.EraseData.BackColor = System.Drawing.Color.Yellow;
			this.EraseData.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.EraseData.Location = new System.Drawing.Point(24, 240);
			this.EraseData.Name = "EraseData";
			this.EraseData.Size = new System.Drawing.Size(150, 36);
			this.EraseData.TabIndex = 3;
			this.EraseData.Text = "Erase";
			this.EraseData.UseVisualStyleBackColor = false;
			this.EraseData.Click += new System.EventHandler(this.EraseData_Click);
			// 
			// convertData
			// 
			this.convertData.BackColor = System.Drawing.Color.Lime;
			this.convertData.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.convertData.Location = new System.Drawing.Point(24, 288);
			this.convertData.Name = "convertData";
			this.convertData.Size = new System.Drawing.Size(150, 36);
			this.convertData.TabIndex = 4;
			this.convertData.Text = "Convert";
			this.convertData.UseVisualStyleBackColor = false;
			this.convertData.Click += new System.EventHandler(this.convertData_Click);
			// 
			// Diagnostics
			// 
			this.Diagnostics.BackColor = System.Drawing.Color.Cyan;
			this.Diagnostics.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Diagnostics.Location = new System.Drawing.Point(24, 336);
			this.Diagnostics.Name = "Diagnostics";
			this.Diagnostics.Size = new System.Drawing.Size(150, 36);
			this.Diagnostics.TabIndex = 5;
			this.Diagnostics.Text = "Diagnostics";
			this.Diagnostics.UseVisualStyleBackColor = false;
			this.Diagnostics.Visible = false;
			this.Diagnostics.Click += new System.EventHandler(this.Diagnostics_Click);
			// 
			// testWildlink
			// 
			this.testWildlink.BackColor = System.Drawing.Color.Cyan;
			this.testWildlink.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.testWildlink.Location = new System.Drawing.Point(200, 288);
			this.testWildlink.Name = "testWildlink";
			this.testWildlink.Size = new System.Drawing.Size(150, 36);
			this.testWildlink.TabIndex = 6;
			this.testWildlink.Text = "Test Wildlink";
			this.testWildlink.UseVisualStyleBackColor = false;
			this.testWildlink.Click += new System.EventHandler(this.testWildlink_Click);
			// 
			// Help
			// 
			this.Help.BackColor = System.Drawing.Color.White;
			this.Help.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Help.Location = new System.Drawing.Point(200, 336);
			this.Help.Name = "Help";
			this.Help.Size = new System.Drawing.Size(150, 36);
			this.Help.TabIndex = 7;
			this.Help.Text = "Help";
			this.Help.UseVisualStyleBackColor = false;
			this.Help.Click += new System.EventHandler(this.Help_Click);
			// 
			// ExitButton
			// 
			this.ExitButton.BackColor = System.Drawing.Color.Red;
			this.ExitButton.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExitButton.Location = new System.Drawing.Point(376, 336);
			this.ExitButton.Name = "ExitButton";
			this.ExitButton.Size = new System.Drawing.Size(110, 36);
			this.ExitButton.TabIndex = 8;
			this.ExitButton.Text = "Exit";
			this.ExitButton.UseVisualStyleBackColor = false;
			this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
			// 
			// RemoteReset
			// 
			this.RemoteReset.BackColor = System.Drawing.Color.Orange;
			this.RemoteReset.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RemoteReset.Location = new System.Drawing.Point(376, 240);
			this.RemoteReset.Name = "RemoteReset";
			this.RemoteReset.Size = new System.Drawing.Size(110, 36);
			this.RemoteReset.TabIndex = 9;
			this.RemoteReset.Text = "RemoteReset";
			this.RemoteReset.UseVisualStyleBackColor = false;
			this.RemoteReset.Visible = false;
			this.RemoteReset.Click += new System.EventHandler(this.RemoteReset_Click);
			// 
			// gps
			// 
			this.gps.BackColor = System.Drawing.Color.Orange;
			this.gps.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gps.Location = new System.Drawing.Point(376, 288);
			this.gps.Name = "gps";
			this.gps.Size = new System.Drawing.Size(110, 36);
			this.gps.TabIndex = 10;
			this.gps.Text = "gps";
			this.gps.UseVisualStyleBackColor = false;
			this.gps.Visible = false;
			this.gps.Click += new System.EventHandler(this.gps_Click);
			// 
			// version
			// 
			this.version.ForeColor = System.Drawing.Color.Cyan;
			this.version.Location = new System.Drawing.Point(376, 72);
			this.version.Name = "version";
			this.version.Size = new System.Drawing.Size(110, 20);
			this.version.Text = "Version 1.0";
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.Cyan;
			this.label1.Location = new System.Drawing.Point(200, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(150, 20);
			this.label1.Text = "Logger Program";
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.Cyan;
			this.label2.Location = new System.Drawing.Point(200, 192);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(150, 20);
			this.label2.Text = "Serial Port";
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Cyan;
			this.label3.Location = new System.Drawing.Point(200, 144);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 20);
			this.label3.Text = "Model";
			// 
			// sn
			// 
			this.sn.ForeColor = System.Drawing.Color.Cyan;
			this.sn.Location = new System.Drawing.Point(376, 144);
			this.sn.Name = "sn";
			this.sn.Size = new System.Drawing.Size(110, 20);
			this.sn.Text = "Serial #";
			this.sn.Visible = false;
			// 
			// logo
			// 
			this.logo.BackColor = System.Drawing.Color.Black;
			this.logo.Location = new System.Drawing.Point(24, 12);
			this.logo.Name = "logo";
			this.logo.Size = new System.Drawing.Size(326, 72);
			this.logo.TabStop = false;
			this.logo.DoubleClick += new System.EventHandler(this.logo_DoubleClick);
			// 
			// ProductModel
			// 
			this.ProductModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ProductModel.Items.AddRange(new object[] {
			"W500",
			"W501"});
			this.ProductModel.Location = new System.Drawing.Point(264, 144);
			this.ProductModel.Name = "ProductModel";
			this.ProductModel.Size = new System.Drawing.Size(86, 24);
			this.ProductModel.TabIndex = 20;
			this.ProductModel.SelectedIndexChanged += new System.EventHandler(this.ProductModel_SelectedIndexChanged);
			// 
			// gpsCollarID
			// 
			this.gpsCollarID.Location = new System.Drawing.Point(200, 116);
			this.gpsCollarID.Name = "gpsCollarID";
			this.gpsCollarID.Size = new System.Drawing.Size(286, 24);
			this.gpsCollarID.TabIndex = 21;
			// 
			// SerPort
			// 
			this.SerPort.Location = new System.Drawing.Point(200, 212);
			this.SerPort.Name = "SerPort";
			this.SerPort.Size = new System.Drawing.Size(150, 24);
			this.SerPort.TabIndex = 22;
			// 
			// serNum
			// 
			this.serNum.Location = new System.Drawing.Point(376, 164);
			this.serNum.Name = "serNum";
			this.serNum.Size = new System.Drawing.Size(110, 22);
			this.serNum.TabIndex = 23;
			this.serNum.Visible = false;
			// 
			// status
			// 
			this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.labelProgress,
			this.progressBar});
			this.status.Location = new System.Drawing.Point(0, 388);
			this.status.Name = "status";
			this.status.Size = new System.Drawing.Size(510, 24);
			// 
			// labelProgress
			// 
			this.labelProgress.Name = "labelProgress";
			this.labelProgress.Size = new System.Drawing.Size(260, 19);
			// 
			// progressBar
			// 
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(200, 18);
			this.progressBar.Maximum = 100;
			this.progressBar.Step = 10;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// MainMenu
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(510, 412);
			this.Controls.Add(this.ProgramGpsCollar);
			this.Controls.Add(this.DownloadData);
			this.Controls.Add(this.RemoteDownload);
			this.Controls.Add(this.EraseData);
			this.Controls.Add(this.convertData);
			this.Controls.Add(this.Diagnostics);
			this.Controls.Add(this.testWildlink);
			this.Controls.Add(this.Help);
			this.Controls.Add(this.ExitButton);
			this.Controls.Add(this.RemoteReset);
			this.Controls.Add(this.gps);
			this.Controls.Add(this.version);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.sn);
			this.Controls.Add(this.logo);
			this.Controls.Add(this.ProductModel);
			this.Controls.Add(this.gpsCollarID);
			this.Controls.Add(this.SerPort);
			this.Controls.Add(this.serNum);
			this.Controls.Add(this.status);
			this.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "MainMenu";
			this.Text = "LanriMex";
			this.Load += new System.EventHandler(this.MainMenu_Load);
			((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
			this.status.ResumeLayout(false);
			this.status.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
