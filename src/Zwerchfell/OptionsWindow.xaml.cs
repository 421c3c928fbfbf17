/*
 * Code-behind for the options dialog: moving the mouse over the title bar with the left button
 * held drags the window.
 */
using System.Windows.Input;

namespace Zwerchfell
{
	/// <summary>
	/// Interaction logic for OptionsWindow.xaml
	/// </summary>
	public partial class OptionsWindow
	{
		public OptionsWindow()
		{
			InitializeComponent();
		}

		private void TitleBar_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
				DragMove();
		}
	}
}
