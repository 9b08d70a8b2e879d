/*
 * Code-behind for the new-account window, which sets keyboard focus on the account text box once
 * the window has loaded.
 */
using Dispatch.ViewModels;
using System.Windows;
using System.Windows.Input;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Account
{
	/// <summary>
	/// Interaction logic for NewAccountView.xaml
	/// </summary>
	public partial class NewAccountView : MaterialWindow
	{
		public NewAccountView()
		{
			InitializeComponent();
		}
		private void MaterialWindow_Loaded(object sender, RoutedEventArgs e)
		{
			Keyboard.Focus(AccountTextBox);
		}
	}
}
