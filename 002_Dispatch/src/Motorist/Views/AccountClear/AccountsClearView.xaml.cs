using Dispatch.ViewModels;
using System.Windows;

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
