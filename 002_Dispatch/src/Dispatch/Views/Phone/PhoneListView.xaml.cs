/*
 * MaterialWindow code-behind whose constructor only loads the XAML-declared controls through
 * InitializeComponent, with no further logic.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Phone
{
    public partial class PhoneListView : MaterialWindow
    {
        public PhoneListView()
        {
            InitializeComponent();
        }
    }
}
