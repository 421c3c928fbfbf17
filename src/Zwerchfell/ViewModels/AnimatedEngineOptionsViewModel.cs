/*
 * Backs the Animation options page. InitValues fills Profiles with copies of the config's profiles
 * and selects the current one; Inhale, Exhale and Pause then edit only the selected copy.
 * ApplyValues replaces the config's profiles with fresh copies and sets the current profile, which
 * saves the file and restarts AnimatedEngine through CurrentProfileChanged. Validation through
 * IDataErrorInfo keeps IsValid up to date, so OptionsViewModel can refuse to apply.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Evlevio.MVVM.WPF;
using Zwerchfell.Config;
using Zwerchfell.Properties;
using Zwerchfell.Services;

namespace Zwerchfell.ViewModels
{
	/// <summary>
	/// The Animation page: edits copies of the profiles, which reach the config only on ApplyValues.
	/// </summary>
	public class AnimatedEngineOptionsViewModel : OptionPageViewModel, IDataErrorInfo
	{
		private readonly IAnimatedEngineConfig _config;
		private readonly IConfirmation _confirmation;
		private readonly ICommand _newCommand;
		private readonly ICommand _deleteCommand;
		private ProfileElement _selectedProfile;

		public ObservableCollection<ProfileElement> Profiles { get; private set; }

		/// <summary>
		/// Also raises change notices for the three lengths, because they read through the
		/// selection and the view must refresh them when another profile is picked.
		/// </summary>
		public ProfileElement SelectedProfile
		{
			get { return _selectedProfile; }
			set
			{
				_selectedProfile = value;
				OnPropertyChanged("SelectedProfile");
				OnPropertyChanged("Inhale");
				OnPropertyChanged("Exhale");
				OnPropertyChanged("Pause");
			}
		}

		public int Inhale
		{
			// With no selection, the lengths read 0 and writes are dropped.
			get { return SelectedProfile != null ? SelectedProfile.Inhale : 0; }
			set
			{
				if (SelectedProfile != null)
					SelectedProfile.Inhale = value;
			}
		}

		public int Exhale
		{
			get { return SelectedProfile != null ? SelectedProfile.Exhale : 0; }
			set
			{
				if (SelectedProfile != null)
					SelectedProfile.Exhale = value;
			}
		}

		public int Pause
		{
			get { return SelectedProfile != null ? SelectedProfile.Pause : 0; }
			set
			{
				if (SelectedProfile != null)
					SelectedProfile.Pause = value;
			}
		}

		public ICommand NewCommand
		{
			get { return _newCommand; }
		}

		public ICommand DeleteCommand
		{
			get { return _deleteCommand; }
		}

		/// <summary>
		/// Reading validation also sets IsValid: the page is valid while no profile has a negative
		/// length.
		/// </summary>
		public string this[string columnName]
		{
			get
			{
				// The value stays null for any other column name, and the lifted comparison null <
				// 0 is false, so those columns never report an error.
				int? value = null;
				switch (columnName)
				{
					case "Inhale":
						value = Inhale;
						break;
					case "Exhale":
						value = Exhale;
						break;
					case "Pause":
						value = Pause;
						break;
				}
				string result = value < 0 ? Resources.NotLessThanZero : null;
				// Checks every profile, not only the column asked about. A negative length left in
				// an unselected profile therefore keeps the page invalid.
				IsValid = Profiles.All(p => p.Inhale >= 0 && p.Exhale >= 0 && p.Pause >= 0);
				return result;
			}
		}

		public string Error
		{
			get { return null; }
		}

		public AnimatedEngineOptionsViewModel(IAnimatedEngineConfig config, IConfirmation confirmation)
		{
			_config = config;
			_confirmation = confirmation;
			Header = Resources.Animation;
			Profiles = new ObservableCollection<ProfileElement>();
			_newCommand = new DelegateCommand(NewCommandExecute);
			_deleteCommand = new DelegateCommand(DeleteCommandExecute);
		}

		public override void InitValues()
		{
			base.InitValues();
			// Clearing first lets InitValues run again each time the dialog opens.
			Profiles.Clear();
			foreach (ProfileElement profile in _config.Profiles)
				Profiles.Add(Copy(profile));
			ProfileElement current = _config.CurrentProfile;
			// Falls back to the first profile when there is no current profile or no copy has its
			// name. With an empty list the selection is null.
			SelectedProfile = Profiles.FirstOrDefault(p => current != null && p.Name == current.Name) ?? Profiles.FirstOrDefault();
			// Freshly loaded values count as valid; the indexer recomputes IsValid on the next
			// validation read.
			IsValid = true;
		}

		public override void ApplyValues()
		{
			base.ApplyValues();
			// Adding copies again keeps this page's list separate from the config after Apply, so
			// later edits stay local until the next Apply.
			_config.Profiles.Clear();
			foreach (ProfileElement profile in Profiles)
				_config.Profiles.Add(Copy(profile));
			// Looks up the newly added element by name, so the current profile points into the
			// config's collection. The setter then saves the whole file, including the replaced
			// profiles.
			_config.CurrentProfile = SelectedProfile != null ? _config.Profiles[SelectedProfile.Name] : null;
		}

		private static ProfileElement Copy(ProfileElement profile)
		{
			ProfileElement copy = new ProfileElement();
			copy.Name = profile.Name;
			copy.Inhale = profile.Inhale;
			copy.Exhale = profile.Exhale;
			copy.Pause = profile.Pause;
			return copy;
		}

		/// <summary>
		/// The new profile is named after the first number that no other profile's name has.
		/// </summary>
		private void NewCommandExecute(object parameter)
		{
			// Example: when a profile named Profile 1 exists, number 1 is taken, so the loop moves
			// on to 2 and the result is Profile 2.
			int number = 0;
			string name;
			do
				name = Resources.Profile + " " + ++number;
			while (Profiles.Any(p => p.Name == name));
			// A new profile has all lengths 0 until it is edited.
			ProfileElement profile = new ProfileElement();
			profile.Name = name;
			Profiles.Add(profile);
			SelectedProfile = profile;
		}

		private void DeleteCommandExecute(object parameter)
		{
			if (SelectedProfile != null && _confirmation.Ask(Resources.AskDeleteProfile, Resources.Confirm))
			{
				Profiles.Remove(SelectedProfile);
				// Selects the first remaining profile, or null when none is left.
				SelectedProfile = Profiles.FirstOrDefault();
			}
		}
	}
}
