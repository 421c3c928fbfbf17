/*
 * Converters for the views. Two table converters map a flag to a window state and to a white or
 * black brush; the third turns an integer stroke thickness into a negative half offset.
 */
using System.Windows;
using System;
using Evlevio.MVVM.WPF;
using System.Windows.Media;
using System.Windows.Data;
using System.Globalization;

namespace Zwerchfell.Views
{
	class WindowStateConverter : ConfigurableConverter<bool, System.Windows.WindowState>
	{
		protected override void ConfigureConversions()
		{
			AddConversion(true, WindowState.Maximized);
			AddConversion(false, WindowState.Normal);
		}
	}

	class BorderBrushConverter : ConfigurableConverter<bool, Brush>
	{
		protected override void ConfigureConversions()
		{
			AddConversion(true, Brushes.White);
			AddConversion(false, Brushes.Black);
		}
	}

	class TranslateByStrokeConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The integer division runs before the cast to double: a thickness of 5 gives -5/2 =
			// -2, then -2.0.
			return (double)(-(int)value / 2);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		#endregion
	}
}
