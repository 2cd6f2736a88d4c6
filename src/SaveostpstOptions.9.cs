using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace CymeFen
{
	public partial class SaveostpstOptions : Form
	{
		private void cbsingleperf_CheckedChanged(object sender, EventArgs e)
		{
			// CheckedChanged fires on uncheck as well as check, so each of these handlers
			// overwrites bTBR49sA2x, and the last box toggled decides its value.
			bTBR49sA2x = "FF0000";
			this.u3vkC2njnO.Enabled = false;
		}

		private void cbmultipleperf_CheckedChanged(object sender, EventArgs e)
		{
			bTBR49sA2x = "9362A5";
			this.u3vkC2njnO.Enabled = false;
		}

		private void cbprotectionenable_CheckedChanged(object sender, EventArgs e)
		{
			bTBR49sA2x = "182C61";
			this.u3vkC2njnO.Enabled = false;
		}

		private void cbprotectiondisable_CheckedChanged(object sender, EventArgs e)
		{
			bTBR49sA2x = "7B68EE";
			this.u3vkC2njnO.Enabled = false;
		}

		private void cbfilesplit_CheckedChanged(object sender, EventArgs e)
		{
			// The handler reads a9AkL3c3C3 rather than the sender, so all three controls follow
			// that one box both ways.
			if (this.a9AkL3c3C3.Checked)
			{
				this.HGVkhNKfHV.Enabled = true;
				this.C0ukNV59mE.Enabled = true;
				this.DHFkg3sy7I.Enabled = true;
				return;
			}
			this.HGVkhNKfHV.Enabled = false;
			this.C0ukNV59mE.Enabled = false;
			this.DHFkg3sy7I.Enabled = false;
		}

		private void cbmsg_CheckedChanged(object sender, EventArgs e)
		{
			bTBR49sA2x = "b2b2b2";
			this.u3vkC2njnO.Enabled = false;
		}

		private void cbprotectionenabledisable_CheckedChanged(object sender, EventArgs e)
		{
			bTBR49sA2x = "CC0000";
			this.u3vkC2njnO.Enabled = false;
		}

		private void labelstatusdisplaytxt()
		{
			this.JXKkQmcW5B.Text = "Process Completed";
		}

		private void labelstatusdisplayfilecreate()
		{
			this.JXKkQmcW5B.Text = "Please wait creation PST files...";
		}

		private void labelstatusdisplayprotection()
		{
			this.JXKkQmcW5B.Text = "Please wait creation PST files with protection...";
		}

		private void labelstatusdisplaycompleted()
		{
			this.JXKkQmcW5B.Text = "Process Completed";
		}

		private void labelstatusdisplaypreview()
		{
			this.JXKkQmcW5B.Text = "Please wait creation of text file with HTML format mailbox";
		}

		private void labelstatusdisplayprotectionwait()
		{
			this.JXKkQmcW5B.Text = "Please wait creation PST files with protection...";
		}

		private void processcompleted()
		{
			// The bar goes back to zero so a later run starts empty.
			this.aJYkbSuns9.Value = 0;
			this.JhrksNt1mo.Text = "Save Window";
			this.DUUkwSmDCo.Text = "You can find the Resultant files at PST file location";
			this.kxwkrdCkMu.Enabled = true;
			this.qPsk0HxkGJ.Visible = false;
			this.qPsk0HxkGJ.Active = false;
			this.og7k5HGOnK.Enabled = true;
			// If the start throws, the status text below is never set, so it stays on its earlier
			// message.
			Process.Start(this.xDMkJ8uRAd);
			this.JXKkQmcW5B.Text = "Process Completed";
		}

		private void closewindow()
		{
			base.Close();
		}
	}
}
