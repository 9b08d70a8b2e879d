using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows;
using AutoMapper;
using Caliburn.Micro;
using Dispatch.Helpers;
using Dispatch.Models;
using Dispatch.ViewModels.OnHold;
using Dispatch.ViewModels.Pdf;
using LeadController = Dispatch.Controllers.LeadController;
using Dispatch.ViewModels.SpecialInstruction;
using Dispatch.Extensions;
using Dispatch.Models.SingalR;
using Dispatch.SingalR;
using System.Windows.Shell;
using Microsoft.AspNetCore.SignalR.Client;
using Common.Constants;
using Common.DTOs;
using Common.DTOs.Account;
using Common.DTOs.Comment;
using Common.DTOs.OnHold;
using Common.DTOs.Pager;
using Common.DTOs.Pdf;
using Common.DTOs.RateConfirmation;
using Common.DTOs.SendEmail;
using Common.DTOs.SpecialInstruction;
using Common.DTOs.Status;
using Common.Extensions;
using Common.Http;
using Common.Serializer;
using Dispatch.Interfaces;
using Dispatch.Models.AccountDetail;
using Dispatch.ViewModels.Documents;
using Dispatch.ViewModels.Dialogs;
using NLog;
using Common.Http.Controllers;
using Dispatch.ViewModels.Lead;
using Dispatch.ViewModels.Shipper;
using Dispatch.Util;
using Dispatch.ViewModels.OpenOrderDocument;
using Dispatch.ViewModels.Remit;
using Dispatch.ViewModels.Existing_customer_notKP.EditLaneRates;
using QuestPDF.Fluent;
using QuestPDF.Infrastructure;
using TaskExtensions = Common.Http.TaskExtensions;
using Dispatch.Models.AccountDetail.Pricing;
using Refit;
using Common.DTOs.Core;
using Common.DTOs.Contact;

namespace Dispatch.ViewModels.Account
{
    public partial class AccountDetailViewModel : Screen, IHandle<AppEvent>
    {
        private async Task ShowOnHold(OnHoldDto onHold) 
        {
            if (onHold != null)
            {
                var result = await _windowManager.ShowDialogAsync(new OnHoldViewModel(onHold, Account, _windowManager, _mapper, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());

                if (result == true)
                {
                    await GetOnholds();
                }
            }
        }

        private async Task ShowParkingRule(ParkingRuleModel parkingRule)
        {
            if (parkingRule != null)
            {
                await _windowManager.ShowDialogAsync(new ParkingRuleViewModel(parkingRule.ParkRuleId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
            }
        }

        private async Task ShowAccountWarning(AccountWarningDto warning)
        {
            if (warning != null)
            {
                await _windowManager.ShowDialogAsync(new AccountWarningDetailViewModel(warning.AccountWarningId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
            }
        }
    }
}
