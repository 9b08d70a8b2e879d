/*
 * Looks up a phone number and opens the matching modal dialog, each owned by this view model's
 * window. A number with its spaces removed must be ten characters long before the visitor call
 * repository is queried. A match opens the visitor vehicles dialog; no match opens a resident
 * detail dialog for that number.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.ViewModels.VisitorCalls;
using Dispatch.ViewModels.Form;
using Notification.Wpf;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels
{
    public partial class MainViewModel : Screen,
        IHandle<AppEvent>,
        IHandle<ClientEvent>
    {
        private async Task SendVisitorInformationClicked() {
            await _windowManager.ShowDialogAsync(new SendFormViewModel(
                _eventAggregator, _httpClientFactory), null,
                    SetOwnerToThis());
        }
        public async Task GetByPhone(string phoneNumber)
        {
            try
            {
                // Only spaces are removed: "555 123 4567" becomes ten characters, while
                // "555-123-4567" stays twelve and the method returns without any dialog.
                var phoneNumberWithoutDash = phoneNumber.Replace(" ", string.Empty);
                if (phoneNumberWithoutDash.Length != 10) { return; }
                var info = await _visitorCallRepository.GetByPhone(phoneNumberWithoutDash);
                if (info is not null)
                {
                    // The entry field is cleared only on a match; with no match the number is kept
                    // and passed to the resident dialog.
                    VisitorPhoneNumber = string.Empty;
                    await _windowManager.ShowDialogAsync(
                        new VisitorVehiclesViewModel(info, _windowManager,
                        _eventAggregator, _mapper, _httpClientFactory),
                        null, SetOwnerToThis());
                    return;
                }
                await _windowManager.ShowDialogAsync(
                    new ResidentDetailViewModel(phoneNumberWithoutDash,
                    _windowManager, _eventAggregator, _mapper, _httpClientFactory),
                    null, SetOwnerToThis());
            }
            catch (AppException ex)
            {
                // Only AppException is turned into a notification here; any other exception
                // reaches the caller.
                NotificationHandler.ShowNotification("Error Retrieving Visitor Info", ex.Message);
            }
        }
    }
}
