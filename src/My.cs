/*
 * Gives one shared Form1, created on first use and again only after disposal, for Main, TableForm
 * handlers and tests; also names the print title font.
 */
namespace Fireplus_DATA_Editer_GROMJC75_PRO.My
{
	internal static class MyProject
	{
		internal static readonly MyForms Forms = new MyForms();

		internal sealed class MyForms
		{
			private Form1 m_Form1;

			public Form1 Form1
			{
				get
				{
					if (m_Form1 == null || m_Form1.IsDisposed)
					{
						m_Form1 = new Form1();
					}
					return m_Form1;
				}
			}
		}
	}
}

namespace Fireplus_DATA_Editer_GROMJC75_PRO.My.Resources
{
	internal static class Resources
	{
		internal static string graph_title_fonttype
		{
			get { return "MS UI Gothic"; }
		}
	}
}
