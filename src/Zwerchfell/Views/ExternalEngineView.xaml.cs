/*
 * Code-behind that only loads the XAML-defined external engine view.
 */
using System.Windows.Controls;

namespace Zwerchfell.Views
{
    public partial class ExternalEngineView : UserControl
    {
        public ExternalEngineView()
        {
            InitializeComponent();
        }
    }
}
