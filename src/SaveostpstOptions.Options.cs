/*
 * Radio-button handlers store a fixed six-character code in saveAsOption and disable
 * panelAdvanceOption, while the advanced checkbox switches three related controls on or off. Small
 * helpers write progress messages to lblStatus. processcompleted restores the form after a run and
 * opens destinationPSTPath.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CymeFen
{
	public partial class SaveostpstOptions : Form
	{
		private void rdn_bySubject_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires on uncheck as well as check, so each of these handlers
			// overwrites saveAsOption, and the last box toggled decides its value.
			saveAsOption = "FF0000";
			// No handler here sets panelAdvanceOption back to enabled, so once any of these
			// options fires the panel stays disabled.
			this.panelAdvanceOption.Enabled = false;
		}

		private void rdn_NewMails_CheckedChanged(object sender, EventArgs e)
		{
			saveAsOption = "9362A5";
			this.panelAdvanceOption.Enabled = false;
		}

		private void rdn_SharePoint_CheckedChanged(object sender, EventArgs e)
		{
			saveAsOption = "182C61";
			this.panelAdvanceOption.Enabled = false;
		}

		private void rdn_IncludeSub_CheckedChanged(object sender, EventArgs e)
		{
			saveAsOption = "7B68EE";
			this.panelAdvanceOption.Enabled = false;
		}

		private void chkAdvanceOption_CheckedChanged(object sender, EventArgs e)
		{
			// The handler reads chkAdvanceOption rather than the sender, so all three controls follow
			// that one box both ways.
			if (this.chkAdvanceOption.Checked)
			{
				this.advLabel.Enabled = true;
				this.cmbAdvance.Enabled = true;
				this.lblAdvance.Enabled = true;
				return;
			}
			this.advLabel.Enabled = false;
			this.cmbAdvance.Enabled = false;
			this.lblAdvance.Enabled = false;
		}

		private void rdn_AllMails_CheckedChanged(object sender, EventArgs e)
		{
			saveAsOption = "b2b2b2";
			this.panelAdvanceOption.Enabled = false;
		}

		private void rdn_NdayEmails_CheckedChanged(object sender, EventArgs e)
		{
			saveAsOption = "CC0000";
			this.panelAdvanceOption.Enabled = false;
		}

		private void labelstatusdisplaytxt()
		{
			// Writes the same text as labelstatusdisplaycompleted and the last step of
			// processcompleted.
			this.lblStatus.Text = "Process Completed";
		}

		private void labelstatusdisplayfilecreate()
		{
			this.lblStatus.Text = "Please wait creation PST files...";
		}

		private void labelstatusdisplayprotection()
		{
			// Shows the same message as labelstatusdisplayprotectionwait.
			this.lblStatus.Text = "Please wait creation PST files with protection...";
		}

		private void labelstatusdisplaycompleted()
		{
			this.lblStatus.Text = "Process Completed";
		}

		private void labelstatusdisplaypreview()
		{
			this.lblStatus.Text = "Please wait creation of text file with HTML format mailbox";
		}

		private void labelstatusdisplayprotectionwait()
		{
			this.lblStatus.Text = "Please wait creation PST files with protection...";
		}

		private void processcompleted()
		{
			// Clears the progress bar and re-enables Save and Browse so the user can start another
			// run.
			this.progbar.Value = 0;
			this.lblHeader.Text = "Save Window";
			this.lblMessage.Text = "You can find the Resultant files at PST file location";
			this.btnSave.Enabled = true;
			this.loadingCircle2.Visible = false;
			this.loadingCircle2.Active = false;
			this.btnBrowse.Enabled = true;
			// Process.Start passes destinationPSTPath to the system to open. It runs before the
			// final status line, so if the call throws, lblStatus keeps its earlier message.
			Process.Start(this.destinationPSTPath);
			this.lblStatus.Text = "Process Completed";
		}

		private void closewindow()
		{
			// Closes this form through the base Form.Close.
			base.Close();
		}
	}
}
