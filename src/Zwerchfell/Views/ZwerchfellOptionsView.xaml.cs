/*
 * Code-behind that only loads the XAML-defined options view.
 */
using System.Windows.Controls;

namespace Zwerchfell.Views
{
	public partial class ZwerchfellOptionsView : UserControl
	{
		public ZwerchfellOptionsView()
		{
			InitializeComponent();
		}
	}
}
