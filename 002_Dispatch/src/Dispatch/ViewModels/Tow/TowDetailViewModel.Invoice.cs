/*
 * Modal prompts for the tow invoice workflow, each shown with this view model as owner and reduced
 * to a value the caller acts on. Yes/no dialogs yield true only on an explicit yes, so a dismissed
 * dialog counts as no.
 */
using Caliburn.Micro;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Dispatch.ViewModels.ImageViewer;
using FluentValidation.Results;
using MimeKit;
using Notification.Wpf;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Tow
{
    public partial class TowDetailViewModel : Screen, IHandle<AppEvent>
    {
        private async Task<bool> SetOwnerToUnclaimed()
        {
            return await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel("Are you sure you want mark this as unclaimed?\n\rThis will clear all release information.", "Yes", "No, Cancel"), null, SetOwnerToThis()) == true;
        }

        private async Task<string> GetNextInvoiceNumber()
        {
            var nextinvoice = string.Empty;
            try
            {
                // Uses the tow's location first; a null tow or a LocationId of 0 falls back to the
                // signed-in user's location.
                nextinvoice = await _towRepository.GetNextInvoiceNumber((Tow?.LocationId ?? 0) != 0 ? Tow?.LocationId ?? 0 : AppState.Token.User.LocationId);
            }
            catch (AppException ae)
            {
                // Only AppException is caught here; the user is asked to enter the number by hand,
                // and the empty string is returned.
                NotificationHandler.ShowNotification("Unable to get next invoice number. Please enter it manually.", ae.Message, NotificationType.Information);
            }
            return nextinvoice;
        }

        private async Task<(bool? saveImages, List<string> images)> ShowGallery()
        {
            var images = new ImageSelectorViewModel(Tow, _windowManager);
            await _windowManager.ShowDialogAsync(images, null, SetOwnerToThis());

            // Three outcomes: true with the selected picture list, false with no list, or null
            // when the dialog closed without a result.
            if (images.Result == true)
                return (true, images.PictureList);
            
            if (images.Result == false)
                return (false, null);

            return (null, null);
        }

        private async Task<bool> GetEmailPermission(bool imagesRequired)
        {
            var imgreq = imagesRequired ? "images required for account" : "images not required for account";

            return await _windowManager.ShowDialogAsync(new ConfirmationDialogViewModel($"Send images with invoice ({imgreq})?", "Yes", "No"), null, SetOwnerToThis()) == true;
        }
    }
}
