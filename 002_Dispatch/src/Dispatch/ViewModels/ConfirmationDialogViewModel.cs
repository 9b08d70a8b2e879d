/*
 * Backs a confirmation dialog. The constructor fills four text properties, and each setter returns
 * early on an unchanged value, otherwise stores it and raises change notifications. Two read-only
 * flags derive visibility from whether the cancel and checkbox texts are empty. Confirm and Cancel
 * close the screen with a true or false dialog result.
 */
namespace Dispatch.ViewModels
{
	using System;
	using System.ComponentModel;
	using System.Threading.Tasks;
	using Caliburn.Micro;

	public class ConfirmationDialogViewModel : Screen
	{
		private string cancelText;
		private string checkboxText;
		private string confirmText;
		private string contentText;
		private bool optionalcheckbox;

		/// <summary>
		/// The defaults give a Yes/Cancel dialog with no checkbox; an empty cancelText hides the
		/// cancel button, and a non-empty checkBoxText shows the checkbox.
		/// </summary>
		public ConfirmationDialogViewModel( string contentText, string confirmText = "Yes", string cancelText = "Cancel", string checkBoxText = "")
		{
			this.ContentText = contentText;
			this.ConfirmText = confirmText;
			this.CancelText = cancelText;
			this.CheckboxText = checkBoxText;
		}

		public bool CancelButtonVisible => !String.IsNullOrEmpty(this.CancelText);

		public string CancelText
		{
			get => this.cancelText;
			set
			{
				if (String.Equals(this.cancelText, value, StringComparison.Ordinal))
				{
					return;
				}
				this.cancelText = value;
				// CancelButtonVisible has no setter, so its change is announced here; for example,
				// changing CancelText from "Cancel" to "" turns it to false.
				this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.CancelButtonVisible)));
				this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.CancelText)));
			}
		}

		public string CheckboxText
		{
			get => this.checkboxText;
			set
			{
				if (String.Equals(this.checkboxText, value, StringComparison.Ordinal))
				{
					return;
				}
				this.checkboxText = value;
				this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.CheckboxVisible)));
				this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.CheckboxText)));
			}
		}

		public bool CheckboxVisible => !String.IsNullOrEmpty(this.CheckboxText);

		public string ConfirmText
		{
			get => this.confirmText;
			set
			{
				if (String.Equals(this.confirmText, value, StringComparison.Ordinal))
				{
					return;
				}
				this.confirmText = value;
				this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.ConfirmText)));
			}
		}

		public string ContentText
		{
			get => this.contentText;
			set
			{
				if (String.Equals(this.contentText, value, StringComparison.Ordinal))
				{
					return;
				}
				this.contentText = value;
				this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.ContentText)));
			}
		}

		/// <summary>
		/// Tracks whether the optional checkbox is ticked; it is not part of the dialog result and
		/// stays readable on the view model after closing.
		/// </summary>
		public bool OptionalCheckBox
		{
			get => this.optionalcheckbox;
			set
			{
				if (this.optionalcheckbox == value)
				{
					return;
				}
				this.optionalcheckbox = value;
				this.OnPropertyChanged(new PropertyChangedEventArgs(nameof(this.OptionalCheckBox)));
			}
		}

		public async Task Cancel()
		{
			await this.TryCloseAsync(false);
		}

		public async Task Confirm()
		{
			// Passes true as the dialog result, while Cancel passes false.
			await this.TryCloseAsync(true);
		}
	}
}
