/*
 * Loads per-driver tow totals from a starting invoice number and posts a summary of them to a
 * Slack channel. GetTotals fetches the totals through TowRepository and replaces DriverTotals only
 * when the result is non-empty, and it shows a warning when an AppException is caught. The setters
 * for StartingInvoice and DriverTotals re-raise CanGetTotals and CanSlack, which Caliburn uses to
 * enable the matching actions, so Slack becomes available only after totals are loaded. Slack
 * picks the stored defaults for the location of the first driver, then builds a text summary and
 * posts it with that location's token and channel.
 */
using Caliburn.Micro;
using Common.DTOs.Tow;
using Dispatch.Services;
using Notification.Wpf;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Static;

namespace Dispatch.ViewModels.Tow
{
	public class DriverTotalsViewModel: Screen
	{
		#region Constructor

		private readonly TowRepository _towRepository;

		public DriverTotalsViewModel(IHttpClientFactory httpClientFactory)
		{
			_towRepository = new TowRepository(httpClientFactory);
		}

		#endregion

		private BindableCollection<DriverTotal> _driverTotals;
		public BindableCollection<DriverTotal> DriverTotals
		{
			get => _driverTotals;
			set
			{
				if (Equals(_driverTotals, value)) return;
				_driverTotals = value;
				// CanSlack depends on the collection, so it is re-raised whenever a new collection
				// is assigned.
				NotifyOfPropertyChange(() => CanSlack);
				NotifyOfPropertyChange(() => DriverTotals);
			}
		}

		private string _startingInvoice;
		public string StartingInvoice
		{
			get => _startingInvoice;
			set
			{
				if (string.Equals(_startingInvoice, value)) return;
				_startingInvoice = value;
				NotifyOfPropertyChange(() => CanGetTotals);
				NotifyOfPropertyChange(() => StartingInvoice);
			}
		}

		/// <summary>
		/// Caliburn guard for GetTotals: the action is disabled while the invoice is null, empty or
		/// only whitespace.
		/// </summary>
		public bool CanGetTotals => !string.IsNullOrWhiteSpace(StartingInvoice);

		public bool CanSlack => DriverTotals?.Count > 0;

		#region Actions
		public async Task CloseWindow()
		{
			await TryCloseAsync();
		}

		public async void GetTotals()
		{
			// Repeats the guard because the method can also be called directly, bypassing the
			// disabled button.
			if (string.IsNullOrWhiteSpace(StartingInvoice)) return;

			try
			{
				var totals = await _towRepository.GetDriverTotals(StartingInvoice);

				BindableCollection<DriverTotal> driverTotals = new(totals);

				// An empty result leaves the earlier DriverTotals in place, so the old list stays
				// visible and Slack would still post it.
				if (driverTotals.Count == 0)
				{
					NotificationHandler.ShowNotification("No Totals Found", "No totals were found for the given invoice. " +
																			"Make sure the invoice number exists.",
														  NotificationType.Warning);
					return;
				}

				DriverTotals = new BindableCollection<DriverTotal>(driverTotals);
			}
			catch (AppException e)
			{
				NotificationHandler.ShowNotification("Unable to Retrieve Totals", e.Message, NotificationType.Warning);
			}


		}

		public async Task Slack()
		{
			// Only the first driver's LocationId is used to choose the Slack token and channel for
			// the whole message.
			var defaults = AppState.DefaultValues.FirstOrDefault(v => v.LocationId == DriverTotals.First().LocationId);
			
            if (defaults == null)
            {
	            NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Token needs to be entered. An admin will need to do this.",
												  NotificationType.Warning);

				return;
			}

			var slack = new SlackClient(defaults.SlackToken);

			var totalMedium = DriverTotals.Sum(t => t.Medium);
			var totalHeavy = DriverTotals.Sum(t => t.Heavy);
			var totalBoots = DriverTotals.Sum(t => t.Boots);

			// The header always shows the light count, even 0, and adds medium, heavy and boots
			// only when positive; spots are never in the header. For example, totals of 5 light, 0
			// medium, 1 heavy and 2 boots give "Totals: 5 cars, 1 heavy, 2 boots".
			var message = $"Totals: {DriverTotals.Sum(t => t.Light)} cars";

			if (totalMedium > 0)
			{
				message += $", {totalMedium} medium";
			}

			if (totalHeavy > 0)
			{
				message += $", {totalHeavy} {(totalHeavy == 1 ? "heavy" : "heavies")}";
			}

			if (totalBoots > 0)
			{
				message += $", {totalBoots} {(totalBoots == 1 ? "boot" : "boots")}";
			}

			message += " \n";

			foreach (var driver in DriverTotals)
			{
				// Each driver line is preceded by a line break, so the header is followed by one
				// blank line before the first driver.
				message += " \n";
				message += driver.DriverName + ":  ";
				if (driver.Light > 0)
				{
					message += $"{driver.Light} {(driver.Light == 1 ? "car" : "cars")}, ";
				}

				if (driver.Medium > 0)
				{
					message += $"{driver.Medium} medium, ";
				}

				if (driver.Heavy > 0)
				{
					message += $"{driver.Heavy} {(driver.Heavy == 1 ? "heavy" : "heavies")}, ";
				}

				if (driver.Boots > 0)
				{
					message += $"{driver.Boots} {(driver.Boots == 1 ? "boot" : "boots")}, "; 
				}

				if (driver.Spots > 0)
				{
					message += $"{driver.Spots} {(driver.Spots == 1 ? "spot" : "spots")}"; 
				}

				// Every part except spots ends in ", ". Trimming spaces and then commas removes
				// that tail, so "Ann:  2 cars, 1 heavy, " becomes "Ann:  2 cars, 1 heavy". A
				// driver with all counts at zero becomes "Ann:".
				message = message.TrimEnd(' ').TrimEnd(',');
			}

			var response = await slack.PostMessageAsync(defaults.SlackDriverChannel, message);

			// Item1 of the returned tuple is treated as the success flag; only a false value is
			// reported.
			if (!response.Item1)
			{
				NotificationHandler.ShowNotification("Unable to Send to Slack", "Slack Client returned false.",
													  NotificationType.Warning);
			}
        }
		#endregion
	}
}
