/*
 * Enables visual styles, then runs the shared Form1 as the main window.
 */
using System.Windows.Forms;

namespace Fireplus_DATA_Editer_GROMJC75_PRO
{
	internal static class Program
	{
		[System.STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(My.MyProject.Forms.Form1);
		}
	}
}
