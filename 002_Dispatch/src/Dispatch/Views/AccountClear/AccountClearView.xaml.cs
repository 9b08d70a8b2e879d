/*
 * Code-behind for the account clear window; it only loads the XAML-defined layout through
 * InitializeComponent.
 */
using Dispatch.ViewModels;
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.AccountClear
{
	/// <summary>
	/// Interakt logic for AccountClearView.xaml
	/// </summary>
	public partial class AccountClearView : MaterialWindow
	{
		public AccountClearView()
		{
			InitializeComponent();
		}
	}
}
