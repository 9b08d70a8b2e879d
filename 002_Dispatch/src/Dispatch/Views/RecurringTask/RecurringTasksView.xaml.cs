using Dispatch.ViewModels.RecurringTask;

namespace Dispatch.Views.RecurringTask
{
    /// <summary>
    /// Interaction logic for RecurringTasksView.xaml
    /// </summary>
    public partial class RecurringTasksView
    {
        public RecurringTasksView()
        {
            // Loads the XAML content; named controls exist only after this call.
            InitializeComponent();
        }
    }
}
