/*
 * Lets the user pick a stored form and an address and sends it by publishing an AppEvent that
 * carries an EmailMessage. That message is built from the fetched form's subject and body and the
 * paths of its attachments. After publishing, it saves a sent-form record with the current user
 * and local time, then closes. The form list loads once at construction.
 */
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs;
using Common.DTOs.Form;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Form;

public class SendFormViewModel : Screen
{
   private readonly AttachmentRepository _attachmentRepository;
   private readonly FormRepository _formRepository;
   private readonly SentFormRepository _sentFormRepository;
   IEventAggregator _eventAggregator;
   private string _emailAddress;
   private BindableCollection<FormDescriptionDto> _forms;
   private FormDescriptionDto _selectedForm;

   public SendFormViewModel(IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
   {
      _eventAggregator = eventAggregator;
      _formRepository = new FormRepository(httpClientFactory);
      _attachmentRepository = new AttachmentRepository(httpClientFactory);
      _sentFormRepository = new SentFormRepository(httpClientFactory);
      // The load is not awaited; Forms fills in later and notifies through its setter.
      GetForms();
   }

   public string EmailAddress
   {
      get => _emailAddress;
      set
      {
         // Ordinal comparison means a change in letter case alone still counts as a new value and
         // notifies.
         if (string.Equals(_emailAddress, value, System.StringComparison.Ordinal))
            return;
         _emailAddress = value;
         OnPropertyChanged(new PropertyChangedEventArgs(nameof(EmailAddress)));
      }
   }

   public BindableCollection<FormDescriptionDto> Forms
   {
      get => _forms;
      set
      {
         if (Equals(_forms, value))
            return;
         _forms = value;
         OnPropertyChanged(new PropertyChangedEventArgs(nameof(Forms)));
      }
   }

   public FormDescriptionDto SelectedForm
   {
      get => _selectedForm;
      set
      {
         if (Equals(_selectedForm, value))
            return;
         _selectedForm = value;
         OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedForm)));
      }
   }

   public async Task CloseWindow()
   {
      await TryCloseAsync();
   }


   public async Task Send()
   {
      // Returns silently when no form is selected or the address is blank or whitespace, so
      // nothing is fetched or shown.
      if (SelectedForm is null || string.IsNullOrWhiteSpace(EmailAddress))
         return;

      try
      {
         // The selected list entry supplies only the id; subject and body come from the form
         // fetched here.
         var form = await _formRepository.Get(SelectedForm.FormId);
         var attachments = await _attachmentRepository.GetByForm(form.FormId);
         var email = new EmailMessage
         {
             ToAddresses = new System.Collections.Generic.List<string> { EmailAddress },
             Subject = form.Subject,
             Body = form.Body,
             Attachments = new System.Collections.Generic.List<string>(attachments.Select(a => a.Path).ToList())
         };
         

         // Item joins the recipients with ", ", so with the single recipient used here it equals
         // EmailAddress.
         await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent
         {
            Action = ActionType.NewItem,
            Entity = Entity.SentForm,
            Item = string.Join(", ", email.ToAddresses),
            EmailMessage = email
         });

         // The record is created only after the publish completes. If Get or GetByForm throws
         // AppException, nothing is published and the window stays open.
         await CreateSentFormEntry();

         await TryCloseAsync();
      }
      catch (AppException exception)
      {
         // The notification goes to the named area in this dialog instead of the default area used
         // by GetForms.
         NotificationHandler.ShowNotification("Unable to Load Form", exception.Message, NotificationType.Error, "SendFormNotificationArea");
      }
   }

   private async Task CreateSentFormEntry()
   {
      // SentBy reads AppState.CurrentUser, which must be set before Send runs. SentDateTime uses
      // local time.
      var newSentForm = new SentFormDto
      {
         Description = SelectedForm.Description,
         SentDateTime = System.DateTime.Now,
         SentBy = AppState.CurrentUser.UserId,
         EmailAddress = EmailAddress,
         LocationId = SelectedForm.LocationId
      };
      try
      {
         await _sentFormRepository.Create(newSentForm);
      }
      catch (AppException exception)
      {
      }
   }

   private async Task GetForms()
   {
      try
      {
         var form = await _formRepository.GetAll();
         Forms = new BindableCollection<FormDescriptionDto>(form);
      }
      catch (AppException exception)
      {
         NotificationHandler.ShowNotification("Unable to Load Forms", exception.Message, NotificationType.Error);
      }
   }
}
