/*
 * Declares private delegate types for the ControlBox form: two for the result combo box, two for
 * sent and received text, and two for the chart and list, all taking one string except the combo
 * box update.
 */
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Win32;

namespace ControlBox
{
	public partial class ControlBox : Form
	{
		private delegate void Delegate_cmbResultUpdate ();
		private delegate void Delegate_cmbResultSet (string data);

		private delegate void Delegate_SndDataToTextBox (string data);
		private delegate void Delegate_RcvDataToTextBox (string data);

		private delegate void Delegate_DrawingChart (string data);
		private delegate void Delegate_DrawingList (string data);
	}
}
