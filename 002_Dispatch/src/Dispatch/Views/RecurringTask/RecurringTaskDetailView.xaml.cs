/*
 * Code-behind for a XAML view that holds no logic of its own.
 */
using Dispatch.ViewModels.RecurringTask;
using System.Windows.Controls;

namespace Dispatch.Views.RecurringTask
{
    /// <summary>
    /// Interaction logic for RecurringTaskDetailView.xaml
    /// </summary>
    public partial class RecurringTaskDetailView
    {
        public RecurringTaskDetailView()
        {
            // InitializeComponent has to run before any element named in the markup is used, since
            // it creates them.
            InitializeComponent();
        }
    }
}
