using Dispatch.ViewModels;
using System.Windows;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Account
{
	/// <summary>
	/// Interaction logic for ParkingRuleView.xaml
	/// </summary>
	public partial class ParkingRuleView : MaterialWindow
	{
		/// <summary>
		/// InitializeComponent loads the controls named by this class's XAML.
		/// </summary>
		public ParkingRuleView()
		{
			InitializeComponent();
		}
	}
}
