/*
 * Handles the main menu's exit button. When the status display is hidden, it saves the chosen
 * serial port in the current user's registry settings and closes the form; otherwise it clears and
 * hides the progress display and sets opengpscom.
 */
using System;
using System.Windows.Forms;
using LanriMex;

namespace LanriMex
{
	public partial class MainMenu : System.Windows.Forms.Form
	{
		private void ExitButton_Click(object sender, System.EventArgs e)
		{
			if (!status.Visible)
			{
				// The index starts at zero, so the first list entry is saved as port 1.
				m_intPort = SerPort.SelectedIndex + 1;

				try
				{
					System.Security.Permissions.RegistryPermission rp = new System.Security.Permissions.RegistryPermission(System.Security.Permissions.RegistryPermissionAccess.Read | System.Security.Permissions.RegistryPermissionAccess.Write, @"HKEY_CURRENT_USER\Software\0");
					rp.Demand();

					Microsoft.Win32.RegistryKey key;
					using (Microsoft.Win32.RegistryKey software = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true))
					using (Microsoft.Win32.RegistryKey company = software.CreateSubKey("GarvaRio, Inc"))
					using (Microsoft.Win32.RegistryKey app = company.CreateSubKey(m_sAppText))
						key = app.CreateSubKey("Settings");
					key.SetValue("ComPort",m_intPort.ToString());
					key.Close();
				}
				catch(Exception ex)
				{
					// Save errors only go to the console, and the form still closes.
					Console.WriteLine("Error: " + ex.Message);             //Error.
				}

				Close();

				return;
			}

			labelProgress.Text="";
			status.Visible = false;
			opengpscom=true;
		}
	}
}
