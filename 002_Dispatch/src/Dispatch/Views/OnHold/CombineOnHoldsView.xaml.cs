/*
 * Partial MaterialWindow class whose constructor calls InitializeComponent to build the interface
 * declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using MaterialDesignExtensions.Controls;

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
