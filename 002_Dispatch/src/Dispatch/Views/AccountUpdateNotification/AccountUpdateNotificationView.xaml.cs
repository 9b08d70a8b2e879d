/*
 * Code-behind for the account update notification window; its constructor only builds the
 * XAML-defined layout through InitializeComponent.
 */
using Dispatch.ViewModels;
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.AccountUpdateNotification
{
	/// <summary>
	/// Interakt logic for AccountUpdateNotificationView.xaml
	/// </summary>
	public partial class AccountUpdateNotificationView : MaterialWindow
	{
		public AccountUpdateNotificationView()
		{
			InitializeComponent();
		}
	}
}
