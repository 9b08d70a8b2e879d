/*
 * Code-behind for the account update logs window; its constructor only builds the XAML layout via
 * InitializeComponent.
 */
using Dispatch.ViewModels;
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.AccountUpdateLog
{
	/// <summary>
	/// Interakt logic for AccountUpdateLogsView.xaml
	/// </summary>
	public partial class AccountUpdateLogsView : MaterialWindow
	{
		public AccountUpdateLogsView()
		{
			InitializeComponent();
		}
	}
}
