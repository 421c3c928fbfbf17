/*
 * Asks a yes/no question in a message box and returns true only when Yes is chosen.
 */
using System.Windows;
using Zwerchfell.Services;

namespace Zwerchfell.Views
{
	public class Confirmation : IConfirmation
	{
		public bool Ask(string question, string title)
		{
			return MessageBox.Show(question, title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
		}
	}
}
