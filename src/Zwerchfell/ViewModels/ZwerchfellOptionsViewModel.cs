/*
 * Options page for stroke thickness. InitValues copies it from the view config, IDataErrorInfo
 * rejects negative values, and ApplyValues writes it back.
 */
using System.ComponentModel;
using Zwerchfell.Config;
using Zwerchfell.Properties;

namespace Zwerchfell.ViewModels
{
	public class ZwerchfellOptionsViewModel : OptionPageViewModel, IDataErrorInfo
	{
		private IZwerchfellViewConfig _config;

		public int StrokeThickness { get; set; }

		public string this[string columnName]
		{
			get
			{
				string result = null;
				switch (columnName)
				{
					case "StrokeThickness":
						if (StrokeThickness < 0)
							result = Resources.NotLessThanZero;
						break;
				}
				// IsValid reflects only the last column checked; any name other than
				// StrokeThickness sets it true.
				IsValid = result == null;
				return result;
			}
		}

		public string Error
		{
			get { return null; }
		}

		public ZwerchfellOptionsViewModel(IZwerchfellViewConfig config)
		{
			_config = config;
			Header = Resources.Display;
		}

		public override void InitValues()
		{
			base.InitValues();
			StrokeThickness = _config.StrokeThickness;
			IsValid = true;
		}

		public override void ApplyValues()
		{
			base.ApplyValues();
			_config.StrokeThickness = this.StrokeThickness;
		}
	}
}
