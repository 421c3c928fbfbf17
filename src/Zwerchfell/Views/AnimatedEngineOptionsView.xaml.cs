using System.Windows.Controls;

namespace Zwerchfell.Views
{
	public partial class AnimatedEngineOptionsView : UserControl
	{
		/// <summary>
		/// Profile list and breath lengths of the options page.
		/// </summary>
		public AnimatedEngineOptionsView()
		{
			InitializeComponent();
		}
	}
}
