/*
 * Attached SetFocused property that gives an element keyboard focus when it loads; setting it to
 * true also makes the element focusable.
 */
using System.Windows;
using System;

namespace Zwerchfell.Views
{
	public static class FrameworkElementLoader
	{
		public static readonly DependencyProperty SetFocusedProperty =
			DependencyProperty.RegisterAttached("SetFocused", typeof(bool), typeof(FrameworkElementLoader), new UIPropertyMetadata(false, new PropertyChangedCallback(OnSetFocusedChanged)));

		public static bool GetSetFocused(FrameworkElement obj)
		{
			return (bool)obj.GetValue(SetFocusedProperty);
		}

		public static void SetSetFocused(FrameworkElement obj, bool value)
		{
			obj.SetValue(SetFocusedProperty, value);
		}

		private static void OnSetFocusedChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			FrameworkElement element = (FrameworkElement)obj;
			// Removing the handler before adding it keeps one Loaded handler. After the flag is
			// set to false, the handler stays attached but does nothing, because it checks the
			// flag again.
			element.Loaded -= OnElementLoaded;
			if (GetSetFocused(element))
				element.Focusable = true;
			element.Loaded += OnElementLoaded;
		}

		private static void OnElementLoaded(object sender, EventArgs e)
		{
			FrameworkElement element = (FrameworkElement)sender;
			if (GetSetFocused(element))
				element.Focus();
		}
	}
}
