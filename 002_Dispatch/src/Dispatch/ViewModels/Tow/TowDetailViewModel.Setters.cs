/*
 * Helpers for the tow detail screen that write derived values onto the bound Tow model and set
 * visibility flags. SetReleaseValues compares the status the screen opened with
 * (_startingTowStatus) against the current Tow.Status. Leaving Unclaimed stamps release and
 * payment data through SetReleaseTimeAndUser. Returning to Unclaimed clears those fields through
 * SetUnclaimedValues, but only after SetOwnerToUnclaimed yields true. Moving between released
 * statuses restamps them.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Account;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Static;
using Dispatch.ViewModels.DoNotTow;
using Dispatch.ViewModels.TowNote;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.SignalR.Client;
using MessageBox = System.Windows.MessageBox;

namespace Dispatch.ViewModels.Tow
{
    public partial class TowDetailViewModel : Screen, IHandle<AppEvent>
    {
        /// <summary>
        /// Returns a dynamic object whose Owner is this screen's view as a Window, or null when the
        /// view is not a Window.
        /// </summary>
        private dynamic SetOwnerToThis()
        {
            dynamic settings = new System.Dynamic.ExpandoObject();
            settings.Owner = GetView() as Window;

            return settings;
        }

        private void SetOxcartFee(AccountNameDto account)
        {
            if (account is null) return;

            // The fee is hidden and cleared only when the account does not add it and no amount
            // exists; an existing amount keeps the field visible.
            if (!account.AddOxcartFee && !Tow.Oxcart.HasValue)
            {
                OxcartFeeVisible = false;
                Tow.Oxcart = null;

                return;
            }

            OxcartFeeVisible = true;

            // An amount already on the tow is never replaced by the default.
            if (Tow.Oxcart.HasValue) return;

            // Defaults are looked up by the tow's location; with no default fee, Oxcart stays
            // null.
            var defValues = AppState.GetDefaultValues(Tow.LocationId);
            if (!defValues.OxcartFee.HasValue) return;

            Tow.Oxcart = defValues.OxcartFee;
        }

        private void SetReleaseTimeAndUser()
        {
            // This guard stops repeated calls from restamping; SetReleaseValues nulls the time
            // first when it wants a fresh stamp.
            if (Tow.ReleasedDateTime != null) return;

            Tow.ReleasedDateTime = TimeHelper.RoundUp(DateTime.Now, 5);
            Tow.ReleasedByNavigation = AppState.Token.User;

            // Redeemed, Valuation and Note record the calculated fee and storage days as paid now,
            // and Surplus records zero paid. Impounded, Scrapped and other statuses get only the
            // release stamp.
            switch ((TowStatus)Tow.Status)
            {
                case TowStatus.Redeemed:
                case TowStatus.Valuation:
                case TowStatus.Note:
                    Tow.PayAmount = Tow.CalculatedTotalFee;
                    Tow.DaysOfStorage = Tow.CalculatedDaysOfStorage;
                    Tow.PayDate = DateTime.Now;
                    break;
                case TowStatus.Surplus:
                    Tow.PayAmount = 0;
                    Tow.PayDate = DateTime.Now;
                    break;
                default:
                    break;
            }

            NotifyOfPropertyChange("Tow");
        }

        private async Task SetReleaseValues()
        {
            switch (_startingTowStatus)
            {
                case TowStatus.Unclaimed:
                    if ((TowStatus)Tow.Status is TowStatus.Redeemed or TowStatus.Valuation or TowStatus.Note or TowStatus.Surplus or TowStatus.Impounded or TowStatus.Scrapped)
                    {
                        SetReleaseTimeAndUser();
                    }

                    break;
                case TowStatus.Redeemed:
                case TowStatus.Valuation:
                case TowStatus.Note:
                case TowStatus.Surplus:
                case TowStatus.Impounded:
                case TowStatus.Scrapped:
                    if (Tow.Status == (int)TowStatus.Unclaimed)
                    {
                        // If this yields false, the release and payment fields are left untouched
                        // even though Status is Unclaimed.
                        if (!await SetOwnerToUnclaimed()) return;

                        SetUnclaimedValues(Tow);
                    }
                    else
                    {
                        // Clearing the time lets SetReleaseTimeAndUser pass its guard and restamp
                        // payment for the new status.
                        Tow.ReleasedDateTime = null;
                        SetReleaseTimeAndUser();
                    }

                    break;
                default:
                    break;
            }
        }

        private void SetStorageString()
        {
            // With a null Tow, the days and rate render as empty text; a missing rate renders as
            // zero currency.
            StorageString = $"Storage: {Tow?.CalculatedDaysOfStorage} days @ {Tow?.StorageRate.GetValueOrDefault():C}/day";
        }

        private void SetSupressWarningVisibility()
        {
            // With no account or no SupressReason value, the warning defaults to visible.
            SupressWarningVisible = Tow.Account?.SupressReason ?? true;
        }

        private void SetTowFees()
        {
            Tow.DaysOfStorage = Tow.CalculatedDaysOfStorage;
        }

        /// <summary>
        /// Blanks every release, payment, buyer and storage-day field so the tow no longer carries
        /// release data; the notification names "Tow" whichever model is passed.
        /// </summary>
        private void SetUnclaimedValues(TowDetailModel tow)
        {
            tow.ReleasedByNavigation = null;
            tow.ReleasedDateTime = null;
            tow.ReleasedToFirstName = string.Empty;
            tow.ReleasedToLastName = string.Empty;
            tow.ReleasedToAddress1 = string.Empty;
            tow.ReleasedToCity = string.Empty;
            tow.ReleasedToState = string.Empty;
            tow.ReleasedToZip = string.Empty;
            tow.ReleasedToDlnumber = string.Empty;

            tow.PayDate = null;
            tow.PayAmount = null;
            tow.PayMethod = null;
            tow.PayExpirationDate = string.Empty;
            tow.PayNumber = string.Empty;

            tow.Buyer = null;
            tow.DaysOfStorage = null;

            NotifyOfPropertyChange("Tow");
        }

        private void ShowHelp()
        {
            AppState.ShowHelp("TowDetail");
        }
    }
}
