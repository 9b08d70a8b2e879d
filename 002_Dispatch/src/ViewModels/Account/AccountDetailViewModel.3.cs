using AutoMapper;
using Caliburn.Micro;
using Common.Consts;
using Common.DbModels;
using Common.DTOs;
using Common.DTOs.Account;
using Common.DTOs.AccountContact;
using Common.DTOs.AccountContractor;
using Common.DTOs.AccountUpdate;
using Common.DTOs.Address;
using Common.DTOs.ForeignTicket;
using Common.DTOs.FunctionalDate;
using Common.DTOs.HearingDate;
using Common.DTOs.HolidayDate;
using Common.DTOs.ParkingRule;
using Common.DTOs.Permits;
using Common.DTOs.SchoolDate;
using Common.DTOs.SnowDate;
using Common.DTOs.SpecialDate;
using Common.DTOs.TempProhibit;
using Common.DTOs.Tickets;
using Common.DTOs.Violations;
using Common.DTOs.Visitors;
using Common.DTOs.Warnings;
using Common.Enums.Files;
using Common.Extensions;
using Common.Structs;
using Dispatch.Models;
using Common.DTOs.Citations;
using Dispatch.ViewModels.Citations;
using Dispatch.ViewModels.Signs;
using Dispatch.ViewModels.ParkingRule;
using Dispatch.ViewModels.AccountUpdate;
using Dispatch.Reports.CitationTicket;
using Dispatch.Reports.CitationPaperwork;
using Common.RequestModels.Violations;
using Dispatch.Helpers;
using Dispatch.Scanning;
using Microsoft.AspNetCore.SignalR.Client;
using System.Net.Http;

namespace Dispatch.ViewModels.Account
{
    public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
    {
        public async void OpenSignOfInspection()
        {
            await _windowManager.ShowDialogAsync(new SignDetailViewModel(_mapper.Map<AccountNameDto>(Account), _windowManager, _eventAggregator, _mapper, _httpClientFactory), null, SetOwnerToThis());
        }

        public async void SetAllTimes()
        {
            await _windowManager.ShowDialogAsync(
                    new SetAllTimesViewModel(Account.AccountId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
        }

        public async void OpenAccountUpdateDialog(AccountUpdateListDto accountUpdate)
        {
            if (accountUpdate != null)
            {

                await _windowManager.ShowDialogAsync(
                    new AccountUpdateDetailViewModel(accountUpdate.AccountUpdateId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());

            }
        }

        public async void OpenVisitorAddress(VisitorAddressModel address)
        {
            var response =
                await _windowManager.ShowDialogBoxAsync
                    (new AddressDetailViewModel
                    (
                        _eventAggregator,
                        _httpClientFactory,
                        _windowManager,
                        AddressDetailViewModel.DialogType.Visitor,
                        Account.Address,
                        null,
                        address
                    ));
        }

        public async void AddVisitorAddress(VisitorAddressModel address)
        {
            var response = await _windowManager.ShowDialogBoxAsync(new AddressDetailViewModel(_eventAggregator, _httpClientFactory, _windowManager, AddressDetailViewModel.DialogType.Visitor, Account.Address));
        }
    }
}
