/*
 * Partial MaterialWindow class whose only logic is the constructor, which builds the window's
 * XAML-declared controls through InitializeComponent and nothing else.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.PropertyManagement
{
    public partial class PropertyMgmtMergeView : MaterialWindow
    {
        public PropertyMgmtMergeView()
        {
            InitializeComponent();
        }
    }
}
