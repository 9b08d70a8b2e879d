/*
 * Partial MaterialWindow class whose only work is building its XAML-declared layout through
 * InitializeComponent in the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Passes
{
    public partial class PassView : MaterialWindow
    {
        public PassView()
        {
            InitializeComponent();
        }
    }
}
