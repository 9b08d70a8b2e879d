/*
 * Code-behind for the yard lists MaterialWindow; the constructor only loads the XAML-defined
 * content through InitializeComponent and adds no logic.
 */
using AutoCompleteTextBox.Editors;
using Dispatch.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Dispatch.Views.YardList
{
    /// <summary>
    /// Interaction logic for YardListsView.xaml
    /// </summary>
    public partial class YardListsView : MaterialDesignExtensions.Controls.MaterialWindow
    {
        public YardListsView()
        {
            InitializeComponent();
        }
    }
}
