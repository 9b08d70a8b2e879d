/*
 * Code-behind for a MaterialWindow; its constructor just loads the XAML layout.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.VehicleBuyer
{
	public partial class VehicleBuyersView : MaterialWindow
	{
		public VehicleBuyersView()
		{
			InitializeComponent();
		}
	}
}
