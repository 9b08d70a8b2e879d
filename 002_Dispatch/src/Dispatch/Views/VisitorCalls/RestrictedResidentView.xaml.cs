/*
 * Code-behind that only builds this view from its XAML; the view has no logic of its own.
 */
using System.Windows;
using Dispatch.ViewModels.VisitorCalls;

namespace Dispatch.Views.VisitorCalls
{
    /// <summary>
    /// Interaction logic for RestrictedResidentView.xaml
    /// </summary>
    public partial class RestrictedResidentView
    {
        public RestrictedResidentView()
        {
            InitializeComponent();
        }
        
    }
}
