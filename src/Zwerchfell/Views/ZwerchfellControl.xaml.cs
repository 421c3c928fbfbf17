/*
 * Code-behind for the display control. Each new size of its content, truncated to whole pixels,
 * goes to the ZwerchfellViewModel in its DataContext.
 */
using Zwerchfell.ViewModels;
using System.Windows.Controls;
using System.Windows;

namespace Zwerchfell.Views
{
	/// <summary>
	/// Interaction logic for ZwerchfellControl.xaml
	/// </summary>
	public partial class ZwerchfellControl : UserControl
	{
		private ZwerchfellViewModel Model
		{
			get { return this.DataContext as ZwerchfellViewModel; }
		}

		public ZwerchfellControl()
		{
			InitializeComponent();
		}

		void Content_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Sizes are ignored while the DataContext is not a ZwerchfellViewModel.
			if (Model != null)
				Model.SetBounds((int)e.NewSize.Width, (int)e.NewSize.Height);
		}
	}
}
