/*
 * Startup for the main form. The constructor shows a prompt before the controls are built. On
 * load, the handler makes sure the GPS folder, its logger-program subfolder and the logger list
 * XML file exist; a missing file is written with one "New Logger Program" entry. It then fills the
 * collar ID box from that file and starts a 100 ms timer with its tick counter reset.
 */
using System;
using System.IO.Ports;	
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Xml;

namespace LanriMex
{
	public partial class MainMenu : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button ProgramGpsCollar;
		private System.Windows.Forms.Button DownloadData;
		private System.Windows.Forms.Button ExitButton;

		private System.Windows.Forms.PictureBox logo;
		private System.Windows.Forms.Label version;
		private System.Windows.Forms.StatusStrip status;
		private System.Windows.Forms.ToolStripStatusLabel labelProgress;
		private System.Windows.Forms.ToolStripProgressBar progressBar;
		private System.Windows.Forms.Button EraseData;
		private System.Windows.Forms.ComboBox gpsCollarID;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox SerPort;
		private XmlTextWriter xtw;
		private bool opengpscom = false;
		public string m_sAppText = "LanriMex";
		private bool diagnosticsConfirmed = false;
		/// <summary>
		/// Tick counter, reset to zero on load just before the timer starts.
		/// </summary>
		private int m_intTicks = 0;
		private int m_intPort = 0;
		
		private System.Windows.Forms.Timer timer1;
		private SerialPort gpsCom;
		private System.Windows.Forms.Button Help;
        private Button RemoteReset;

		private System.Windows.Forms.Button convertData;
		private System.Windows.Forms.Button RemoteDownload;
		private Button testWildlink;
        private Label label3;
        private ComboBox ProductModel;
        private Button Diagnostics;
        private TextBox serNum;
        private Label sn;
        private Button gps;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public MainMenu()
		{
            // This runs before InitializeComponent, so the prompt appears before any control of
            // this form exists.
            MessageBox.Show("Attach wildlink to computer.", "Before proceeding");
			//
			// Required for Windows Form Designer support
			//

			InitializeComponent();
		}

        private void MainMenu_Load(object sender, System.EventArgs e)
		{
            // get paths
            DirectoryInfo gpsDir = new DirectoryInfo("C:/Northwind Labs/GPS");
			// A newly created GPS folder cannot already hold the subfolder or list file, so both
			// are made here without checks.
			if(gpsDir.Exists == false)
			{
				gpsDir.Create();
                DirectoryInfo logDir = new DirectoryInfo("C:/Northwind Labs/GPS/GPS_LOGGER_PROGRAMS");
				logDir.Create();
				xtw = new XmlTextWriter( "C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsLoggerList.xml", null );
	
				xtw.WriteStartDocument();
				xtw.WriteStartElement( "LoggerList" );
			
				xtw.WriteElementString("LoggerID", "New Logger Program");
			
				xtw.WriteEndElement();
				xtw.WriteEndDocument();
				xtw.Flush();		
				xtw.Close();
			}
			else
			{
				DirectoryInfo logDir = new DirectoryInfo("C:/Northwind Labs/GPS/GPS_LOGGER_PROGRAMS");
				// Rewrites the list file if the subfolder or the file is missing. Create does
				// nothing for a folder that already exists, and an existing list file is left
				// unchanged.
				if(logDir.Exists == false || File.Exists("C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsLoggerList.xml") == false)
				{
					logDir.Create();
					xtw = new XmlTextWriter( "C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsLoggerList.xml", null );
	
					xtw.WriteStartDocument();
					xtw.WriteStartElement( "LoggerList" );
			
					xtw.WriteElementString("LoggerID", "New Logger Program");
			
					xtw.WriteEndElement();
					xtw.WriteEndDocument();
					xtw.Flush();		
					xtw.Close();
				}
			}

			gpsCollarID.Text = "New Logger Program";
            ProductModel.Text = "W500";
            labelProgress.Text = "";
			status.Visible = false;
			// get config list and fill gpsCollarIDs

			XmlDocument doc = new XmlDocument();
			// With no resolver, loading does not fetch external DTDs or entities.
			doc.XmlResolver = null;
			doc.Load( "C:\\Northwind Labs\\GPS\\GPS_LOGGER_PROGRAMS\\GpsLoggerList.xml" );
		
			
			for( int i = 0; i < doc.DocumentElement.ChildNodes.Count; i++ )
			{
				// Each child of the root is read through its first child node, the text. The
				// default file yields one item, "New Logger Program".
				gpsCollarID.Items.Add( doc.DocumentElement.ChildNodes[i].ChildNodes[0].Value );
			}

			m_intTicks = 0;
			timer1.Enabled = true;
			timer1.Interval = 100;
			timer1.Start();

			
		}
	}
}
