/*
 * Loads the list of form descriptions from the form repository and opens modal detail dialogs for
 * a new form or a chosen one, each owned by this screen's window. The constructor subscribes to
 * the event aggregator and starts the first load. Later, any Form Refresh AppEvent reruns the same
 * load. OnScreenClosing removes the subscription.
 */
using Caliburn.Micro;
using Common.Classes;
using Common.DTOs.Form;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Notification.Wpf;
using System.ComponentModel;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

using Application = System.Windows.Application;

namespace Dispatch.ViewModels.Form;

public class FormsViewModel : Screen, IHandle<AppEvent>
{
   private readonly IEventAggregator _eventAggregator;
   private readonly FormRepository _formRepository;
   private readonly IHttpClientFactory _httpClientFactory;
   private readonly IWindowManager _windowManager;
   private BindableCollection<FormDescriptionDto> _forms;

   public FormsViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory)
   {
      _windowManager = windowManager;
      _eventAggregator = eventAggregator;
      // This subscription stays active until OnScreenClosing unsubscribes, and until then Form
      // refresh events reach HandleAsync.
      _eventAggregator.SubscribeOnBackgroundThread(this);
      _httpClientFactory = httpClientFactory;
      _formRepository = new FormRepository( httpClientFactory );
      // The load is not awaited, so the constructor returns before Forms is filled; the setter
      // raises the change notification when data arrives.
      GetForms();
   }

   public BindableCollection<FormDescriptionDto> Forms
   {
      get => _forms;
      set
      {
         // BindableCollection is compared by reference here, so each new instance built by
         // GetForms counts as a change and notifies.
         if( Equals( _forms, value ) )
            return;
         _forms = value;
         OnPropertyChanged( new PropertyChangedEventArgs( nameof( Forms ) ) );
      }
   }

   public async Task CloseWindow()
   {
      await TryCloseAsync();
   }

   public async Task HandleAsync(AppEvent message, CancellationToken cancellationToken)
   {
      // Other entities or actions are ignored, so only a Form Refresh triggers a reload.
      if (message.Entity == Entity.Form && message.Action == ActionType.Refresh)
         await GetForms();
   }

   public async Task NewForm()
   {
      await _windowManager.ShowDialogAsync(
          new FormDetailViewModel(_windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
   }


   public void OnScreenClosing()
   {
      _eventAggregator.Unsubscribe(this);
   }

   public async Task ShowDetail(FormDescriptionDto form)
   {
      // A null selection does nothing, so no dialog opens.
      if (form != null)
      {
         await _windowManager.ShowDialogAsync(
             new FormDetailViewModel(form.FormId, _windowManager, _eventAggregator, _httpClientFactory), null, SetOwnerToThis());
      }
   }

   private async Task GetForms()
   {
      try
      {
         var form = await _formRepository.GetAll();
         // Replacing the whole collection gives bindings a single Forms change.
         Forms = new BindableCollection<FormDescriptionDto>(form);
      }
      catch (AppException exception)
      {
         // Only AppException is caught; any other exception propagates out of GetForms.
         NotificationHandler.ShowNotification("Unable to Load Forms", exception.Message, NotificationType.Error);
      }
   }

   /// <summary>
   /// Builds the settings object passed to ShowDialogAsync; if the view is not a Window, Owner is
   /// null.
   /// </summary>
   private dynamic SetOwnerToThis()
   {
      dynamic settings = new System.Dynamic.ExpandoObject();
      settings.Owner = GetView() as Window;
      return settings;
   }
}
