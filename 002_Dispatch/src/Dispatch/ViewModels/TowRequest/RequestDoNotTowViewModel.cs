/*
 * Shows a list of do-not-tow entries in a Caliburn.Micro screen; Cancel and Save only close it,
 * passing false or true as the dialog result for whoever opened it.
 */
using Caliburn.Micro;
using Dispatch.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.TowRequest
{
    public class RequestDoNotTowViewModel : Screen
    {
        BindableCollection<DoNotTowModel> _doNotTows;

        public RequestDoNotTowViewModel(List<DoNotTowModel> doNotTows)
        {
            DoNotTows = new BindableCollection<DoNotTowModel>(doNotTows);
        }

        public BindableCollection<DoNotTowModel> DoNotTows
        {
            get { return _doNotTows; }
            set
            {
                // Assigning the same collection again returns early, so no property-change
                // notification is raised.
                if (Equals(_doNotTows, value))
                {
                    return;
                }

                _doNotTows = value;
                NotifyOfPropertyChange(() => DoNotTows);
            }
        }

        public async Task Cancel()
        {
            // False marks the dialog as dismissed.
            await TryCloseAsync(false);
        }

        public async Task Save()
        {
            // Nothing is stored here; true only signals confirmation to the opener.
            await TryCloseAsync(true);
        }
    }
}
