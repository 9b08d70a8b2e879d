/*
 * Code-behind for a MaterialWindow whose only logic is the constructor, which builds the window's
 * XAML-declared layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Extensions.DependencyInjection;
using MaterialDesignExtensions.Controls;

namespace Dispatch.Views.Manager
{
    public partial class DeletedRecordsView : MaterialWindow
    {
        public DeletedRecordsView()
        {
            InitializeComponent();
        }
    }
}
