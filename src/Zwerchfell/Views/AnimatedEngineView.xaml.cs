/*
 * Code-behind that only loads the XAML-defined animated engine view.
 */
using System.Windows.Controls;

namespace Zwerchfell.Views
{
    public partial class AnimatedEngineView : UserControl
    {
        public AnimatedEngineView()
        {
            InitializeComponent();
        }
    }
}
