using Dispatch.ViewModels;
using System.Windows;

namespace Dispatch.Views.Account
{
	/// <summary>
	/// Interaction logic for ParkingRuleView.xaml
	/// </summary>
	public partial class ParkingRuleView : MaterialWindow
	{
		public ParkingRuleView()
		{
			InitializeComponent();
		}
	}
}
