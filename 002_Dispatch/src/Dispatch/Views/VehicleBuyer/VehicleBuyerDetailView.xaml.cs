/*
 * MaterialWindow whose code-behind only runs InitializeComponent to load its markup.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.VehicleBuyer
{
	public partial class VehicleBuyerDetailView : MaterialWindow
	{
		public VehicleBuyerDetailView()
		{
			InitializeComponent();
		}
	}
}
