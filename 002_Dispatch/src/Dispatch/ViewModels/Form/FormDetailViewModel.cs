/*
 * Drives a screen for creating a new form or viewing and editing an existing one, together with
 * the form's file attachments. Which constructor runs decides the mode: the id constructor loads
 * the form and its attachments and sets _editing, and Save then either updates or creates. Each
 * attachment add or delete goes through AttachmentRepository and then reloads the whole attachment
 * list for the current FormId. A successful save or form delete publishes a Form refresh event and
 * closes the screen. Failures appear as error notifications, most of them in the
 * FormDetailNotificationArea.
 */
using Caliburn.Micro;
using Common.DTOs;
using Common.DTOs.Form;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Models;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;
using System.ComponentModel;
using System.Net.Http;

namespace Dispatch.ViewModels.Form;

public class FormDetailViewModel : Screen {
    private readonly AttachmentRepository _attachmentRepository;
    /// <summary>
    /// Set only by the id constructor; Save reads it to choose UpdateForm over CreateForm.
    /// </summary>
    private readonly bool _editing;
    private readonly FormRepository _formRepository;
    private IEventAggregator _eventAggregator;
    private IHttpClientFactory _httpClientFactory;
    private IWindowManager _windowManager;

    #region Constructors

    public FormDetailViewModel(IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory) {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _formRepository = new FormRepository(httpClientFactory);
        _attachmentRepository = new AttachmentRepository(httpClientFactory);
        // A new form starts at the signed-in user's location, falling back to location 1 when
        // AppState has no current user.
        Form = new FormDto {
            LocationId = AppState.CurrentUser?.LocationId ?? 1
        };
        ScreenTitle = "Adding New Form";
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
    }

    public FormDetailViewModel(int id, IWindowManager windowManager, IEventAggregator eventAggregator, IHttpClientFactory httpClientFactory) {
        _windowManager = windowManager;
        _eventAggregator = eventAggregator;
        _httpClientFactory = httpClientFactory;
        _formRepository = new FormRepository(httpClientFactory);
        _attachmentRepository = new AttachmentRepository(httpClientFactory);
        Locations = new BindableCollection<LocationModel>(AppState.Locations);
        // GetForm is started without awaiting, so the constructor returns before loading finishes,
        // and Form and Attachments arrive later through their property-change notifications.
        GetForm(id);
        // Assigned synchronously before the constructor returns, so Save sees edit mode even while
        // the load is still running.
        _editing = true;
        ScreenTitle = @$"Form Detail ({id})";
    }

    #endregion

    #region Properties

    private BindableCollection<AttachmentDto> attachments;

    public BindableCollection<AttachmentDto> Attachments {
        get => attachments;
        set {
            // BindableCollection compares by reference here, so the fresh collection that
            // GetAttachments builds always passes this check and raises the notification that
            // rebinds the list.
            if(Equals(attachments, value)) {
                return;
            }

            attachments = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Attachments)));
        }
    }

    private FormDto form;

    public FormDto Form {
        get => form;
        set {
            if(Equals(form, value)) {
                return;
            }

            form = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Form)));
        }
    }

    private BindableCollection<LocationModel> locations;

    public BindableCollection<LocationModel> Locations {
        get => locations;
        set {
            if(Equals(locations, value)) {
                return;
            }

            locations = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Locations)));
        }
    }

    private string screenTitle;

    public string ScreenTitle {
        get => screenTitle;
        set {
            if(screenTitle == value) {
                return;
            }

            screenTitle = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(ScreenTitle)));
        }
    }

    private LocationModel selectedLocation;

    public LocationModel SelectedLocation {
        get => selectedLocation;
        set {
            if(Equals(selectedLocation, value)) {
                return;
            }

            selectedLocation = value;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(SelectedLocation)));
        }
    }

    #endregion

    #region Functions

    /// <summary>
    /// Only an OK result from the file dialog creates an attachment; cancelling does nothing. The
    /// attachment records the chosen file's full path.
    /// </summary>
    public async Task AddAttachment() {
        System.Windows.Forms.OpenFileDialog attachmentDialog = new();
        if(attachmentDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
            await CreateAttachemnt(attachmentDialog.FileName);
        }
    }

    public async Task CloseWindow() {
        await TryCloseAsync();
    }

    /// <summary>
    /// A null attachment, for example when no row is selected, returns before any dialog is shown.
    /// </summary>
    public async Task DeleteAttachment(AttachmentDto attachment) {
        if(attachment == null) {
            return;
        }

        ConfirmationDialogViewModel viewModel = new("Delete this attachment?", "Delete", "Cancel");
        bool? result = await _windowManager.ShowDialogAsync(viewModel);
        // A dialog result of false or null both count as cancel; only an explicit true goes on to
        // delete.
        if(result != true) {
            return;
        }

        try {
            bool success = await _attachmentRepository.Delete(attachment.AttachmentId);
            if(success) {
                // The list is reloaded from the repository rather than having the item removed
                // locally, so it shows whatever the server now holds for this form.
                await GetAttachments(Form.FormId);
            } else {
                NotificationHandler.ShowNotification("Unable to Delete Attachment", "See log for details.", NotificationType.Error, "FormDetailNotificationArea");
            }
        } catch(AppException ex) {
            NotificationHandler.ShowNotification("Unable to Delete Attachment", ex.Message, NotificationType.Error, "FormDetailNotificationArea");
        }
    }

    /// <summary>
    /// Deletes by Form.FormId. After a confirmed, successful delete, listeners are told to refresh
    /// and the screen closes.
    /// </summary>
    public async Task DeleteForm() {
        ConfirmationDialogViewModel viewModel = new("Delete this form?", "Delete", "Cancel");
        bool? result = await _windowManager.ShowDialogAsync(viewModel);
        if(result != true) {
            return;
        }

        try {
            bool success = await _formRepository.Delete(Form.FormId);
            if(success) {
                await PublishEventAndClose();
            } else {
                NotificationHandler.ShowNotification("Unable to Delete Form", "See log for details.", NotificationType.Error, "FormDetailNotificationArea");
            }
        } catch(AppException ex) {
            NotificationHandler.ShowNotification("Unable to Delete Form", ex.Message, NotificationType.Error, "FormDetailNotificationArea");
        }
    }

    /// <summary>
    /// Both paths reduce to a bool. When CreateForm has caught an AppException, it has already
    /// shown its own notification, and this generic one follows it.
    /// </summary>
    public async Task Save() {
        bool success = false;
        if(_editing) {
            success = await UpdateForm();
        } else {
            success = await CreateForm();
        }

        if(success) {
            await PublishEventAndClose();
        } else {
            NotificationHandler.ShowNotification("Unable to Save Form", "See log for details.", NotificationType.Error, "FormDetailNotificationArea");
        }
    }

    private async Task CreateAttachemnt(string fileName) {
        AttachmentDto newAttachment = new() {
            FormId = Form.FormId,
            Path = fileName
        };

        try {
            int newAttachmentId = await _attachmentRepository.Create(newAttachment);
            // Create returns the new id, and any value of -1 or less means failure. For example,
            // 42 reloads the list and -1 shows the notification.
            if(newAttachmentId > -1) {
                await GetAttachments(Form.FormId);
            } else {
                NotificationHandler.ShowNotification("Unable to Add Attachment", "See log for details.", NotificationType.Error, "FormDetailNotificationArea");
            }
        } catch(AppException ex) {
            NotificationHandler.ShowNotification("Unable to Add Attachment", ex.Message, NotificationType.Error, "FormDetailNotificationArea");
        }
    }

    private async Task<bool> CreateForm() {
        try {
            int newFormId = await _formRepository.Create(Form);
            // Same convention as attachments: an id of 0 or more counts as created, and -1 is
            // reported to Save as failure.
            return newFormId > -1;
        } catch(AppException ex) {
            NotificationHandler.ShowNotification("Unable to Create Form", ex.Message, NotificationType.Error, "FormDetailNotificationArea");
        }

        return false;
    }

    private async Task GetAttachments(int formId) {
        try {
            List<AttachmentDto> result = await _attachmentRepository.GetByForm(formId);
            // The whole collection is replaced rather than cleared and refilled, so the
            // Attachments setter raises a single change notification.
            Attachments = new BindableCollection<AttachmentDto>(result);
        } catch(AppException ex) {
            NotificationHandler.ShowNotification("Unable to Load Form", ex.Message, NotificationType.Error, "FormDetailNotificationArea");
        }
    }

    private async Task GetForm(int id) {
        try {
            // If Get throws, the attachment load is skipped and the existing Form value is kept.
            Form = await _formRepository.Get(id);
            await GetAttachments(id);
        } catch(AppException ex) {
            NotificationHandler.ShowNotification("Unable to Load Form", ex.Message, NotificationType.Error);
        }
    }

    private async Task PublishEventAndClose() {
        // The refresh event is published before the screen closes, so subscribers watching Form
        // entities can reload their lists even though this screen is going away.
        await _eventAggregator.PublishOnBackgroundThreadAsync(new AppEvent { Action = Common.Classes.ActionType.Refresh, Entity = Common.Classes.Entity.Form });
        await TryCloseAsync();
    }

    private async Task<bool> UpdateForm() {
        try {
            // An AppException is caught here and turned into false, so Save shows only its generic
            // "See log for details." notification for failed updates.
            return await _formRepository.Update(Form);
        } catch(AppException) {
            // ignore
        }

        return false;
    }

    #endregion
}
