/*
 * Code-behind for the main window: holding the left button while the mouse moves drags the window,
 * and clicking a menu item checks the radio button used as its icon.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Zwerchfell
{
	public partial class MainWindow
	{
		public MainWindow()
		{
			InitializeComponent();
		}

		private void Window_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed)
			{
				DragMove();
			}
		}

		private void RadioMenuItem_Click(object sender, RoutedEventArgs e)
		{
			var menuItem = (MenuItem)sender;
			var radioButton = (RadioButton)menuItem.Icon;
			radioButton.IsChecked = true;
		}
	}
}
