/*
 * Code-behind for the account update detail window; its constructor only builds the XAML-defined
 * layout through InitializeComponent.
 */
using Dispatch.Properties;
using Dispatch.ViewModels;
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.AccountUpdate
{
	/// <summary>
	/// Interakt logic for AccountUpdateDetailView.xaml
	/// </summary>
	public partial class AccountUpdateDetailView : MaterialWindow
	{
		public AccountUpdateDetailView()
		{
			InitializeComponent();
		}
	}
}
