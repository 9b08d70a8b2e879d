/*
 * Drives the dialog for completing one checklist item, choosing its action from the item's numeric
 * TargetType. ProcessItem takes one of three paths: it dismisses directly, or it publishes a
 * SaveAndClose event for the target record and then dismisses, or for invoice-type items it builds
 * a tow report email through SendInvoice and dismisses only if that email was queued. Dismiss
 * deletes the item on the server, and on success PublishEventAndClose broadcasts reload events and
 * closes the window. The email is not sent here: it is handed off as a SendEmail event through the
 * event aggregator, with a generated PDF and any picked images attached.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.Classes;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Models.Reminder;
using Dispatch.Properties;
using Dispatch.Reports.Tow;
using Dispatch.Services;
using Dispatch.ViewModels.ImageViewer;
using NLog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;

namespace Dispatch.ViewModels.Checklist
{
    public class ChecklistCompletionViewModel : Screen
    {
        private readonly ChecklistModel _checklistItem;
        private readonly ChecklistRepository _checklistRepository;
        private readonly EmailAddressRepository _emailAddressRepository;
        private readonly EmailLogRepository _emailLogRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly ILogger _logger;
        private readonly IMapper _mapper;
        private readonly TowRepository _towRepository;
        private readonly IWindowManager _windowManager;

        private string _processButtonText;
        private string _screenTitle;

        public ChecklistCompletionViewModel(ChecklistModel checklistItem, IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _checklistItem = checklistItem;
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;
            _mapper = mapper;
            // The logger is resolved from the IoC container instead of being injected; the calls
            // below use ?. on it.
            _logger = IoC.Get<ILogger>();
            _checklistRepository = new ChecklistRepository(httpClientFactory);
            _towRepository = new TowRepository(httpClientFactory);
            _emailAddressRepository = new EmailAddressRepository(_mapper, httpClientFactory);
            _emailLogRepository = new EmailLogRepository(httpClientFactory);

            // The button text depends only on TargetType, so it is computed once; any type not
            // matched in GetButtonText gets an empty string.
            ProcessButtonText = GetButtonText();
            ScreenTitle = $"Checklist Item {checklistItem.ChecklistId}";
        }

        public string ProcessButtonText
        {
            get => _processButtonText;
            set
            {
                if (string.Equals(_processButtonText, value, StringComparison.Ordinal))
                {
                    return;
                }

                _processButtonText = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ProcessButtonText)));
            }
        }

        /// <summary>
        /// Hides the process button for items whose target action is None, comparing the stored int
        /// with the enum value.
        /// </summary>
        public bool ProcessItemButtonVisible => _checklistItem?.TargetType != (int)TargetType.None;

        public string ScreenTitle
        {
            get => _screenTitle;
            set
            {
                if (string.Equals(_screenTitle, value, StringComparison.Ordinal))
                {
                    return;
                }

                _screenTitle = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScreenTitle)));
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public async Task Dismiss()
        {
            try
            {
                // Delete can report failure as false, which shows a generic message, or as an
                // AppException, which shows that exception's message; either way the window stays
                // open so the user can retry.
                var result = await _checklistRepository.Delete(_checklistItem.ChecklistId);

                if (result)
                {
                    await PublishEventAndClose();
                }
                else
                {
                    NotificationHandler.ShowNotification("Unable to Delete Checklist Item", "See log for details.", Notification.Wpf.NotificationType.Error, "ChecklistCompletionNotificationArea");
                }
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Delete Checklist Item", e.Message, Notification.Wpf.NotificationType.Error, "ChecklistCompletionNotificationArea");
            }
        }

        public async Task ProcessItem()
        {
            // The stored int is cast to the enum; a value that matches no case falls through the
            // switch and nothing happens.
            switch ((TargetType)_checklistItem.TargetType)
            {
                case TargetType.None:
                    await Dismiss();
                    break;

                case TargetType.InvoiceAndPictures:
                case TargetType.Invoice:
                case TargetType.OwnerInfo:
                    // SendInvoice returns false when TargetId or the tow is missing, the tow fails
                    // to load, the image picker is closed without a choice, or no addresses load;
                    // the item is then kept, not deleted.
                    var result = await SendInvoice();

                    if (result)
                    {
                        await Dismiss();
                    }

                    break;

                case TargetType.OnProperty:
                    // Each SaveAndClose event below names a different entity kind but carries the
                    // checklist's TargetId; subscribers decide how to act on it.
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.Tow, Action = ActionType.SaveAndClose, Id = _checklistItem.TargetId });
                    await Dismiss();
                    await PublishEventAndClose();
                    break;

                case TargetType.VisitorList:
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.Request, Action = ActionType.SaveAndClose, Id = _checklistItem.TargetId });
                    await Dismiss();
                    break;

                case TargetType.TowRequest:
                    await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Entity = Entity.Message, Action = ActionType.SaveAndClose, Id = _checklistItem.TargetId });
                    await Dismiss();
                    break;
            }
        }

        private string CreateInvoicePdf(TowDetailModel tow)
        {
            // The file name in the temp folder is fixed, so each invoice overwrites the previous
            // one; the returned path becomes the email attachment.
            var saveLocation = Path.Combine(Path.GetTempPath(), "Invoice.pdf");
            var report = new IccInvoice(new List<TowDetailModel> { tow });
            report.GenerateReport(saveLocation, false);

            return saveLocation;
        }

        private string GetButtonText()
        {
            var targetType = (TargetType)_checklistItem.TargetType;

            return targetType switch
            {
                TargetType.InvoiceAndPictures => "Send Invoice/Pics",
                TargetType.Invoice => "Send Invoice",
                TargetType.OwnerInfo => "Send Owner Info",
                TargetType.OnProperty => "Update On-Property Status",
                TargetType.VisitorList => "Email Visitor List",
                TargetType.TowRequest => "Update Tow Request",
                _ => string.Empty,
            };
        }

        private async Task<List<EmailAddressModel>> GetEmailAdddresses(int accountId)
        {
            try
            {
                return await _emailAddressRepository.GetByAccount(accountId);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Load Email Addresses", e.Message, Notification.Wpf.NotificationType.Warning, "ChecklistCompletionNotificationArea", 5000);
                // Null tells SendInvoice that the lookup failed, so it shows a dialog and stops
                // instead of sending.
                return null;
            }
        }

        /// <summary>
        /// Maps the picker's three-state result: true returns the chosen picture paths, false means
        /// send without pictures, and null (closed without a choice) means abandon processing.
        /// </summary>
        private async Task<(bool?, List<string>)> GetImagesToSend(TowDetailModel tow)
        {
            var viewModel = new ImageSelectorViewModel(tow, _windowManager);

            // Passing the SetOwnerToThis settings makes the picker open with this dialog's window
            // as its owner.
            var result = await _windowManager.ShowDialogAsync(viewModel, null, SetOwnerToThis());

            if (result == true)
            {
                return (true, viewModel.PictureList);
            }
            else if (result == false)
            {
                return (false, null);
            }

            return (null, null);
        }

        private async Task PublishEventAndClose()
        {
            // Publishes two reload events, an AppEvent and a ClientEvent, the latter carrying the
            // item's LocationId. The window closes only after both have been published.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.Load, Entity = Entity.Checklist });
            await _eventAggregator.PublishOnBackgroundThreadAsync(new ClientEvent { Action = ActionType.Load, Entity = Entity.Checklist, Locations = new List<int> { _checklistItem.LocationId } });

            await TryCloseAsync();
        }

        private async Task<bool> SendInvoice()
        {
            // TargetId is nullable, and without it there is no tow to invoice, so the failure is
            // only logged and the item stays open.
            if (_checklistItem.TargetId == null)
            {
                _logger?.Error("ChecklistCompletion=>SendInvoice(): targetId is null");
                return false;
            }

            TowDetailModel tow;

            try
            {
                tow = await _towRepository.Get(_checklistItem.TargetId.GetValueOrDefault());
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Load Tow", e.Message, Notification.Wpf.NotificationType.Error, "ChecklistCompletionNotificationArea");
                return false;
            }

            if (tow == null)
            {
                _logger?.Error("ChecklistCompletion=>SendInvoice(): tow is null");
                return false;
            }

            // The list starts empty, so Invoice and OwnerInfo items, and InvoiceAndPictures items
            // where the user declines pictures, attach only the PDF.
            var images = new List<string>();

            if (_checklistItem.TargetType == (int)TargetType.InvoiceAndPictures)
            {
                var send = await GetImagesToSend(tow);

                if (send.Item1 == null)
                {
                    // Exit Checklist
                    return false;
                }
                else if (send.Item1 == true)
                {
                    images = send.Item2;
                }
            }

            // The recipients are all addresses configured for the tow's account; only their
            // Address strings go into ToAddresses.
            var addresses = await GetEmailAdddresses(tow.Account.AccountId);

            if (addresses == null)
            {
                await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("There are no email addresses configured for this account."));
                return false;
            }

            var toAddresses = addresses.Select(e => e.Address).ToList();

            // The HTML body interpolates the tow details. A null ELocator yields an empty address
            // through ?., and the date is formatted as month/day/two-digit year with 12-hour time.
            var message = new EmailMessage
            {
                Body = $@"<b>Lakeside Towing Tow Report</b><br><br>
                       A vehicle was recently towed from your property. This is the information regarding that tow:<br><br>
                       ICC Invoice No.: {tow.IccInvoiceNumber}<br>
                       Date/Time Towed: {tow.TowedDateTime:MM/dd/yy h:mm tt}<br>
                       Address: {tow.ELocator?.Address}<br>
                       Vehicle: {tow.VehicleYear} {tow.VehicleMake} {tow.VehicleModel}<br>
                       Plate: {tow.License}<br>
                       Reason for Tow: {tow.ReasonForTow}<br><br>
                       Lakeside Towing<br>
                       100 Example Street<br>
                       Springfield, ST 00000<br><br>
                       Open 24 hours<br>
                       dispatch@towing.example<br>
                       555-0100",
                ToAddresses = toAddresses,
                Subject = $"Tow Report {tow.IccInvoiceNumber}"
            };

            // The invoice PDF is always the first attachment, and any picked images follow it.
            message.Attachments = new System.Collections.Generic.List<string> { CreateInvoicePdf(tow) };

            if (images.Any())
            {
                message.Attachments.AddRange(images);
            }

            // The email is queued for another handler through the aggregator, with the account's
            // property name in Item. Returning true only means the event was published, not that
            // the email was delivered.
            await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = ActionType.SendEmail, EmailMessage = message, Entity = Entity.Tow, Item = tow.Account.PropertyName });

            return true;
        }

        /// <summary>
        /// Builds an ExpandoObject of window settings for the window manager, setting Owner to this
        /// screen's view. If that view is not a Window, Owner is null.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new System.Dynamic.ExpandoObject();
            settings.Owner = GetView() as Window;

            return settings;
        }
    }
}
