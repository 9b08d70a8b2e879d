/*
 * Lists accounts on hold for the selected locations and lets the user open one in an account
 * detail window or push a text summary to Slack. The constructor starts loading the list without
 * awaiting it, and the AccountsOnHold setter updates the view when the data arrives. UpdateSlack
 * builds the summary text, then posts a new message or edits the existing one, depending on
 * whether a Slack timestamp is stored in the default values held in AppState. After a first post
 * succeeds, the returned timestamp is saved to the server and copied into AppState so later calls
 * edit that same message.
 */
using AutoMapper;
using Caliburn.Micro;
using Common.DTOs.Account;
using Common.DTOs.OnHold;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Microsoft.AspNetCore.SignalR.Client;
using Notification.Wpf;
using System;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using Point = System.Windows.Point;

namespace Dispatch.ViewModels.Account
{
    public class AccountsOnHoldViewModel : Screen 
    {
        private readonly AccountRepository _accountRepository;
        private readonly DefaultValueRepository _defaultValueRepository;
        private readonly IEventAggregator _eventAggregator;
        private readonly IHttpClientFactory _httpClientFactory;
        private readonly IMapper _mapper;
        private readonly IWindowManager _windowManager;

        private BindableCollection<AccountOnHoldDto> accountsOnHold;
        public AccountsOnHoldViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IMapper mapper, IHttpClientFactory httpClientFactory)
        {
            _windowManager = windowManager;
            _eventAggregator = eventAggregator;            
            _mapper = mapper;
            _httpClientFactory = httpClientFactory;

            _accountRepository = new AccountRepository(_mapper, _httpClientFactory);
            _defaultValueRepository = new DefaultValueRepository(_httpClientFactory);

            // The load is not awaited. A failure shows an error notification and leaves
            // AccountsOnHold null.
            GetAccountsOnHold();
        }      

        public BindableCollection<AccountOnHoldDto> AccountsOnHold
        {
            get { return accountsOnHold; }
            set
            {
                if (Equals(accountsOnHold, value))
                {
                    return;

                }
                accountsOnHold = value;
                NotifyOfPropertyChange(() => AccountsOnHold);
            }
        }

        public async Task AccountSelected(AccountOnHoldDto account)
        {
            if(account == null)
            {
                return;
            }

            var accountDetailViewModel = new AccountDetailViewModel(account.AccountId, _windowManager, _eventAggregator, _mapper, _httpClientFactory);
            // Setting Owner to this screen's window makes the detail window owned by it.
            // ShowWindowAsync opens it without blocking, so several detail windows can be open at
            // once.
            dynamic settings = SetOwnerToThis();
            await _windowManager.ShowWindowAsync(accountDetailViewModel, null, settings);
        }

        public async Task CloseWindow()
        { 
            await TryCloseAsync();
        }

        public async Task UpdateSlack()
        {
            var onHoldList = BuildOnHoldString();
            var defaultValues = AppState.GetDefaultValues(1);

            //No timestamp stored yet, post a brand new slack message
            if(defaultValues.OnHoldListSlackTimeStamp == null)
            {
                await PostSlackOnHoldList(onHoldList, defaultValues.SlackToken);
            }
            //Timestamp exists, just update the existing message
            else
            {
                await UpdateSlackOnHoldList(onHoldList, defaultValues);
            }
            
        }

        /// <summary>
        /// Only accounts with LocationId 1 are included, each followed by a blank line, and
        /// accounts without on-hold entries are skipped. The entry with the earliest StartDate is
        /// used, and because OrderBy sorts null first, an entry with no StartDate is picked over
        /// dated ones.
        /// </summary>
        private string BuildOnHoldString()
        {
            StringBuilder sb = new StringBuilder();           
            
            foreach (var accountOnHold in AccountsOnHold.Where(a => a.LocationId == 1).ToList())
            {
                //Get oldest on hold date
                var onHold = accountOnHold.OnHolds.OrderBy(o => o.StartDate).FirstOrDefault();

                if(onHold != null)
                {
                    // Example: a hold starting in the future at 14:30 on 3 March and ending 17:05
                    // on 5 March gives "Name FROM 03/03 14:30 UNTIL 03/05 5:05 PM". A started hold
                    // with no end gives "Name  UFN", with two spaces because the empty FROM part
                    // is still surrounded by spaces.
                    var fromDateString = onHold.StartDate == null || onHold.StartDate <= DateTime.Now ? string.Empty : $"FROM {onHold.StartDate.Value:MM/dd HH:mm}";
                    var endDateString = onHold.EndDate == null ? "UFN" : $"UNTIL {onHold.EndDate.Value:MM/dd h:mm tt}";

                    sb.Append($"{accountOnHold.PropertyName} {fromDateString} {endDateString}\n\n");
                }                
            }          
               
            return sb.ToString();
        }    

        private async Task GetAccountsOnHold()
        {
            try
            {
                var accounts = await _accountRepository.GetAccountsOnHold(AppState.SelectedLocations);
                AccountsOnHold = new BindableCollection<AccountOnHoldDto>(accounts);
            }
            catch (AppException e)
            {
                NotificationHandler.ShowNotification("Unable to Load Accounts On Hold", e.Message, NotificationType.Error);
            }
        }

        private async Task PostSlackOnHoldList(string onHoldList, string slackToken)
        {
            var slackClient = new SlackClient(slackToken);
            // A new post goes to the channel named here, while UpdateSlackOnHoldList edits in the
            // channel stored in the default values.
            var result = await slackClient.PostMessageAsync("#onholdlist", onHoldList);
                       
            if (result.Success)
            {
                // The timestamp identifies the posted message. It is copied into AppState only if
                // the server save succeeds, so after a failed save the next UpdateSlack posts
                // another new message.
                var success = await _defaultValueRepository.UpdateOnHoldSlackToken(1, result.timeStamp);

                if (success)
                {
                    //Update the default value in app state
                    var defaultValues = AppState.GetDefaultValues(1);
                    defaultValues.OnHoldListSlackTimeStamp = result.timeStamp;
                }
            }
        }

        private dynamic SetOwnerToThis()
        {
            dynamic settings = new ExpandoObject();
            // If the view is not a Window, the as cast yields null and the detail window gets no
            // owner.
            settings.Owner = GetView() as Window;
            return settings;
        }

        private async Task UpdateSlackOnHoldList(string onHoldList, DefaultValueModel defaultValues)
        {
            var slackClient = new SlackClient(defaultValues.SlackToken);
            // The stored channel and timestamp pick the message to replace with the fresh list. A
            // false result only raises a warning and leaves the stored timestamp unchanged.
            var success = await slackClient.UpdateMessageAsync(defaultValues.OnHoldListSlackChannel, defaultValues.OnHoldListSlackTimeStamp, onHoldList);

            if(!success)
            {
                NotificationHandler.ShowNotification("Unable to update Slack message.", "Slack Client returned false.", NotificationType.Warning);
            }
        }
    }
}
