/*
 * A secondary form that hands its user actions back to the frmMain given to its constructor, which
 * holds the actual state. Changing a device's address spin box asks the parent to clear that
 * device's measure results. Toggling a device's enable box reports that device's index to the
 * parent. Closing the form sets the parent's stop flag.
 */
using System;
using System.Windows.Forms;

namespace CydeTia
{
	public partial class measure : Form
	{
		/// <summary>
		/// Set once by the constructor and used by every handler, each of which swallows any
		/// exception raised through it.
		/// </summary>
		private frmMain parent;

		public measure(frmMain p)
		{
			InitializeComponent();
			parent = p;
		}

		private void measure_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				// The empty catch keeps a failure here from escaping the close handler.
				parent._ProdTestStop = true;
			}
			catch
			{
			}
		}

		private void measure_Load(object sender, EventArgs e)
		{
		}

		private void nudAdrDevA_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				parent.clearMeasureForm();
			}
			catch
			{
			}
		}

		private void nudAdrDevB_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				parent.clearMeasureFormDevB();
			}
			catch
			{
			}
		}

		private void nudAdrDevC_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				parent.clearMeasureFormDevC();
			}
			catch
			{
			}
		}

		private void nudAdrDevD_ValueChanged(object sender, EventArgs e)
		{
			try
			{
				parent.clearMeasureFormDevD();
			}
			catch
			{
			}
		}

		private void enDevA_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				// The enable boxes for devices A to D pass the fixed indexes 5 to 8, always with
				// true.
				parent.UpdateConStatDevices(5, true);
			}
			catch
			{
			}
		}

		private void enDevB_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				parent.UpdateConStatDevices(6, true);
			}
			catch
			{
			}
		}

		private void enDevC_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				parent.UpdateConStatDevices(7, true);
			}
			catch
			{
			}
		}

		private void enDevD_CheckedChanged(object sender, EventArgs e)
		{
			try
			{
				parent.UpdateConStatDevices(8, true);
			}
			catch
			{
			}
		}
	}
}
