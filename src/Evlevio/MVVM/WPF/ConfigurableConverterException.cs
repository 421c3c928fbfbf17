using System;

namespace Evlevio.MVVM.WPF
{
	/// <summary>
	/// Thrown by ConfigurableConverter when a value or target type is not in its table.
	/// </summary>
	public class ConfigurableConverterException : Exception
	{
		public ConfigurableConverterException(string message)
			: base(message)
		{
		}
	}
}
