/*
 * Code-behind for the accounts clear window; it only loads the XAML-defined layout through
 * InitializeComponent.
 */
using Dispatch.ViewModels;
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.AccountClear
{
	/// <summary>
	/// Interaction logic for AccountsClearView.xaml
	/// </summary>
	public partial class AccountsClearView : MaterialWindow
	{
		public AccountsClearView()
		{
			InitializeComponent();
		}
	}
}
