using System.Windows;
using System.Windows.Controls;

namespace Dispatch.Views.OnHold
{
    public partial class CombineOnHoldsView : MaterialWindow
    {
        public CombineOnHoldsView()
        {
            InitializeComponent();
        }
    }
}
