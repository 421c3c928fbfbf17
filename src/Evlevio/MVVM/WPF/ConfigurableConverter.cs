/*
 * A two-way value converter built on a lookup table that each subclass fills in
 * ConfigureConversions, which the base constructor calls once. Convert looks up the input as a
 * key. ConvertBack scans the pairs for the first value equal to the input. A wrong input type, a
 * wrong target type or an entry that isn't configured throws ConfigurableConverterException and
 * gives no fallback value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Globalization;

namespace Evlevio.MVVM.WPF
{
	public abstract class ConfigurableConverter<From, To> : IValueConverter
	{
		private Dictionary<From, To> _conversions;

		public ConfigurableConverter()
		{
			_conversions = new Dictionary<From, To>();
			// This runs before any subclass constructor body, so values those bodies set are not
			// yet available inside ConfigureConversions.
			ConfigureConversions();
		}

		protected abstract void ConfigureConversions();

		protected virtual void AddConversion(From from, To to)
		{
			// Dictionary.Add throws on a duplicate key, so each From value can be added once,
			// while the same To value may be added more than once.
			_conversions.Add(from, to);
		}

		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null input fails the is test and throws here.
			if (!(value is From))
				throw new ConfigurableConverterException(String.Format("The key {0} is not of the input type for this converter", value));
			// The target type must equal To exactly, so a base type such as object is rejected.
			if (typeof(To) != targetType)
				throw new ConfigurableConverterException(String.Format("The requested target type {0} is not of the output type for this converter", targetType.ToString()));
			From fromValue = (From)value;
			To result;
			if (!_conversions.TryGetValue(fromValue, out result))
				throw new ConfigurableConverterException(String.Format("The key {0} is not configured in this converter", fromValue));
			return result;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!(value is To))
				throw new ConfigurableConverterException(String.Format("The value {0} is not of the output type for this converter", value));
			if (typeof(From) != targetType)
				throw new ConfigurableConverterException(String.Format("The requested target type {0} is not of the input type for this converter", targetType.ToString()));
			To toValue = (To)value;
			// This is a linear scan; if two keys share a value, the first key in dictionary
			// enumeration order is returned.
			foreach (From from in _conversions.Keys)
				if (_conversions[from].Equals(toValue))
					return from;
			throw new ConfigurableConverterException(String.Format("The value {0} is not configured in this converter", toValue));
		}

		#endregion
	}
}
