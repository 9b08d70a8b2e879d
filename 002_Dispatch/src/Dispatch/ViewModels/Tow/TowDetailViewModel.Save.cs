/*
 * Saves the tow being edited. It first checks that an account is set and that a tow with status 6
 * has a voiding reason. It then maps Tow to a TowCreateUpdateModel and sends it to the tow
 * repository, as an update when _editing is set or as a create otherwise. On success it publishes
 * client and app events and updates the vehicle processing status against the status the tow
 * started with. It also runs follow-up checks when the status changes into SoldRedispatch or Void,
 * and can close the screen. Failures show a dialog or a notification and return false.
 */
using AutoMapper;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Static;
using NLog;
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using Refit;
using Caliburn.Micro;

namespace Dispatch.ViewModels.Tow
{
    public partial class TowDetailViewModel : Screen, IHandle<AppEvent>
    {
        /// <summary>
        /// Returns true only when the repository reports success. A validation failure, a failed
        /// save or an AppException all return false, and other exceptions propagate. Each await
        /// uses ConfigureAwait(true) so that dialogs and notifications resume on the captured
        /// context.
        /// </summary>
        public async Task<bool> TryTowSaveAsync(bool closeOnSave = false)
        {
            if (Tow.Account == null)
            {
                // The dialog is owned by this view through SetOwnerToThis, and the save stops
                // before anything is mapped.
                _ = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Account must be entered.",
                    "OK", null), settings: SetOwnerToThis()).ConfigureAwait(true);
                return false;
            }

            // This is awaited before mapping, so any change it makes to Tow is picked up by the
            // mapper below.
            if (Tow.Account.AllowAddAddress && Tow.ELocator == null && !string.IsNullOrWhiteSpace(AddressText))
            {
                await AddElocateAddress().ConfigureAwait(true);
            }

            if (Tow.Status == 6 && string.IsNullOrWhiteSpace(Tow.VoidedReason))
            {
                // Unlike the account check, this dialog is shown without an owner setting.
                _ = await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Reason for voiding this tow must be entered.",
                    "OK", null)).ConfigureAwait(true);
                return false;
            }
            else
            {
                // ReasonText is copied onto Tow before mapping so the saved model carries the
                // current reason text.
                Tow.ReasonForTow = ReasonText;
                var mapped = _mapper.Map<TowCreateUpdateModel>(Tow);
                // Find returns null when no location matches, and the null-coalescing test then
                // leaves InvoicePrinted as mapped. For example, a location with InvoicesNotPrinted
                // set to true forces InvoicePrinted to true on every save there.
                var loc = AppState.Locations.Find(l => l.LocationId == mapped.LocationId);
                if (loc?.InvoicesNotPrinted ?? false)
                {
                    mapped.InvoicePrinted = true;
                }
                try
                {
                    bool saved;
                    if (_editing)
                    {
                        // Logging brackets the update only for a tow that started as Dispatched
                        // and is saved with status 0 while still having a posted time.
                        if (mapped.Status == 0 && mapped.PostedDateTime is not null && _startingTowStatus == TowStatus.Dispatched)
                        {
                            _logger.Info($"PostedDateTime not null before update: Time:{DateTime.Now}, {mapped.TowId}/{mapped.IccInvoiceNumber} : {mapped.PostedDateTime} {mapped.PostedShift}");
                        }
                        saved = await _towRepository.Update(mapped).ConfigureAwait(true);
                        if (mapped.Status == 0 && mapped.PostedDateTime is not null && _startingTowStatus == TowStatus.Dispatched)
                        {
                            _logger.Info($"PostedDateTime not null after update: Time:{DateTime.Now}, {mapped.TowId}/{mapped.IccInvoiceNumber} : {mapped.PostedDateTime} {mapped.PostedShift}");
                        }
                    }
                    else
                    {
                        if (mapped.PostedDateTime is not null)
                        {
                            _logger.Info($"PostedDateTime not null before create: Time:{DateTime.Now}, {mapped.TowId}/{mapped.IccInvoiceNumber} : {mapped.PostedDateTime} {mapped.PostedShift}");
                        }
                        // Create returns the new id, and a value of 0 or less counts as failure
                        // further down.
                        var towID = await _towRepository.Create(mapped).ConfigureAwait(true);
                        if (towID > 0)
                        {
                            await CheckTowCount().ConfigureAwait(true);
                        }    
                        if (mapped.PostedDateTime is not null)
                        {
                            _logger.Info($"PostedDateTime not null after create: Time:{DateTime.Now}, {mapped.TowId}/{mapped.IccInvoiceNumber} : {mapped.PostedDateTime} {mapped.PostedShift}");
                        }
                        // The new id is stored on the model so that UpdateStatus below receives
                        // it.
                        mapped.TowId = towID;

                        if (!_editing)
                        {
                            // This is called for every create, even when towID is not positive.
                            await NeedToSendInvoice(Tow, towID).ConfigureAwait(true);
                        }
                        // For example, a towID of 0 gives saved as false and leads to the error
                        // notification.
                        saved = towID > 0;
                    }

                    if (saved)
                    {
                        await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent
                        {
                            Action = ActionType.Load,
                            Entity = Entity.Tow,
                            EntityId = Tow.TowId,
                            Locations = new List<int> { Tow.LocationId }
                        }).ConfigureAwait(true);
                        // The starting status is passed so the repository can compare it with the
                        // saved one.
                        await _vehicleProcessingRepository.UpdateStatus(mapped, _startingTowStatus).ConfigureAwait(true);

                        // Follow-up checks run only on a transition, so a tow that was already in
                        // SoldRedispatch when opened triggers neither check.
                        if (_startingTowStatus != TowStatus.SoldRedispatch)
                        {
                            if (Tow.Status == (int)TowStatus.SoldRedispatch)
                            {
                                await CheckSendOwnerInfo().ConfigureAwait(true);
                            }
                            else if (Tow.Status == (int)TowStatus.Void)
                            {
                                await CheckCreateNewTow().ConfigureAwait(true);
                            }
                        }

                        // An Add event for Tow is published whichever branch is taken.
                        if (_startingTowStatus != TowStatus.SoldRedispatch && Tow.Status == (int)TowStatus.SoldRedispatch)
                        {
                            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                            {
                                Action = ActionType.Add,
                                Entity = Entity.Tow
                            }).ConfigureAwait(true);
                        }
                        else
                        {
                            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
                            {
                                Action = ActionType.Add,
                                Entity = Entity.Tow
                            }).ConfigureAwait(true);
                        }
                        await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent
                        {
                            Action = ActionType.Save,
                            Entity = Entity.Tow,
                            Locations = new List<int> { Tow.LocationId }
                        }).ConfigureAwait(true);

                        // Closing happens only after all events are published, and the method
                        // returns true whatever the outcome of the close.
                        if (closeOnSave)
                        {
                            await TryCloseAsync().ConfigureAwait(true);
                        }
                        return true;
                    }
                    else
                    {
                        // The repository returned false or a non-positive id, and the message
                        // points the user to the log.
                        NotificationHandler.ShowNotification("Unable to " + (_editing ? "Update" : "Create") + " Tow", "See log for details.", Notification.Wpf.NotificationType.Error, "TowDetailNotificationArea");
                        return false;
                    }
                }
                catch (AppException ex)
                {
                    // Only AppException is caught here and shown with its message. Execution then
                    // falls through to return false.
                    NotificationHandler.ShowNotification("Unable to " + (_editing ? "Update" : "Create") + " Tow", ex.Message, Notification.Wpf.NotificationType.Error, "TowDetailNotificationArea");
                }
                return false;
            }
        }
    }
}
