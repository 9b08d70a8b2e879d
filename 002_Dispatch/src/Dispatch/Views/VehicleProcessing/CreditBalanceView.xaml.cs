/*
 * MaterialWindow code-behind; InitializeComponent in the constructor loads everything from XAML.
 */
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.VehicleProcessing
{
    public partial class CreditBalanceView : MaterialWindow
    {
        public CreditBalanceView()
        {
            InitializeComponent();
        }
    }
}
