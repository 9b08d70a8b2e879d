/*
 * Lists deleted records fetched through a repository and filtered by a search model that holds a
 * start date, an end date and the selected locations. The constructor gives the search model a
 * default one-week window and starts the first load; after that, the list reloads only when Search
 * is called. Start and end values are edited through two dialogs. Opening a dialog splits the
 * search model's value into separate date and time fields, saving joins them back into the search
 * model, and cancelling leaves the search model unchanged.
 */
using Caliburn.Micro;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models.Deleted_Record;
using Dispatch.Services;
using Dispatch.Static;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.ViewModels.Manager
{
    public class DeletedRecordsViewModel : Screen
    {
        /// <summary>
        /// Built once from the injected client factory, and every load goes through it.
        /// </summary>
        private readonly DeletedRecordRepository _deletedRecordRepository;
        private BindableCollection<DeletedRecordModel> _deletedRecords;
        /// <summary>
        /// The end dialog edits this field and EndTime as working copies; they reach SearchModel
        /// only in EndDateTimeDialogSave.
        /// </summary>
        private DateTime _endDate;
        private bool _endDateTimeDialogIsOpen;
        private DateTime _endTime;
        /// <summary>
        /// Created inline so the constructor can set its dates and locations before the first load
        /// reads it.
        /// </summary>
        private DeletedRecordSearchModel _searchModel = new DeletedRecordSearchModel();
        private DateTime _startDate;
        private bool _startDateTimeDialogIsOpen;
        private DateTime _startTime;

        public DeletedRecordsViewModel(IHttpClientFactory httpClientFactory)
        {
            _deletedRecordRepository = new DeletedRecordRepository(httpClientFactory);
            InitializeSarchModel();
            // Called without await, so the constructor returns before the list arrives, and
            // DeletedRecords stays null until the request completes.
            GetDeletedRecords();
        }

        public BindableCollection<DeletedRecordModel> DeletedRecords
        {
            get { return _deletedRecords; }
            set
            {
                // Skips the change notification when the same collection is assigned again; each
                // load builds a new collection, so a reload notifies the view.
                if (Equals(_deletedRecords, value))
                {
                    return;
                }

                _deletedRecords = value;
                NotifyOfPropertyChange(() => DeletedRecords);
            }
        }

        public DateTime EndDate
        {
            get { return _endDate; }
            set
            {
                if (DateTime.Equals(_endDate,value))
                {return;}
                _endDate = value;
                NotifyOfPropertyChange(() => EndDate);
            }
        }

        public bool EndDateTimeDialogIsOpen
        {
            get { return _endDateTimeDialogIsOpen; }
            set
            {
                if (_endDateTimeDialogIsOpen == value)
                {
                    return;
                }

                _endDateTimeDialogIsOpen = value;
                NotifyOfPropertyChange(() => EndDateTimeDialogIsOpen);
            }
        }

        public DateTime EndTime
        {
            get { return _endTime; }
            set
            {
                if (DateTime.Equals(_endTime, value))
                {return;}

                _endTime = value;
                NotifyOfPropertyChange(() => EndTime);
            }
        }

        public DeletedRecordSearchModel SearchModel
        {
            get { return _searchModel; }
            set
            {
                if (Equals(_searchModel, value))
                {
                    return;
                }

                _searchModel = value;
                NotifyOfPropertyChange(() => SearchModel);
            }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
            set
            {
                if (DateTime.Equals(_startDate, value))
                { return; }
                _startDate = value;
                NotifyOfPropertyChange(() => StartDate);
            }
        }

        public bool StartDateTimeDialogIsOpen
        {
            get { return _startDateTimeDialogIsOpen; }
            set
            {
                if (_startDateTimeDialogIsOpen == value)
                {
                    return;
                }

                _startDateTimeDialogIsOpen = value;
                NotifyOfPropertyChange(() => StartDateTimeDialogIsOpen);
            }
        }

        public DateTime StartTime
        {
            get { return _startTime; }
            set
            {
                if (DateTime.Equals(_startTime, value))
                {
                    return;
                }

                _startTime = value;
                NotifyOfPropertyChange(() => StartTime);
            }
        }

        public async Task CloseWindow()
        {
            await TryCloseAsync();
        }

        public void EndDateTimeDialogCancel()
        {
            EndDateTimeDialogIsOpen = false;
        }

        public void EndDateTimeDialogSave()
        {
            EndDateTimeDialogIsOpen = false;
            // This is the only place the combined end value is written back, and the list is not
            // reloaded until Search runs.
            SearchModel.EndDate = TimeHelper.DateTimeFromDateAndTime(EndDate, EndTime);
        }

        public void OpenEndDateTimeDialog()
        {
            
            (var date, var time) = TimeHelper.DateAndTimeFromDate(SearchModel.EndDate);
            // Reloads the dialog fields from the current search value, so edits from an earlier
            // cancelled dialog are dropped and the dialog reopens on the value actually being
            // searched.
            EndDate = date;
            EndTime = time;
            EndDateTimeDialogIsOpen = true;
        }

        public void OpenStartDateTimeDialog()
        {
            (var date, var time) = TimeHelper.DateAndTimeFromDate(SearchModel.StartDate);
            // Same pattern as the end dialog: the working fields are refreshed from
            // SearchModel.StartDate every time the dialog opens.
            StartDate = date;
            StartTime = time;
            StartDateTimeDialogIsOpen = true;
        }

        public async Task Search()
        {
            await GetDeletedRecords();
        }

        public void StartDateTimeDialogCancel()
        {
            StartDateTimeDialogIsOpen = false;
        }

        public void StartDateTimeDialogSave()
        {
            StartDateTimeDialogIsOpen = false;
            SearchModel.StartDate = TimeHelper.DateTimeFromDateAndTime(StartDate, StartTime);
        }

        private async Task GetDeletedRecords()
        {
            // The whole search model, including the locations copied at start-up, is sent on each
            // call; the result replaces the collection rather than being merged into it.
            var records = await _deletedRecordRepository.Get(SearchModel);
            DeletedRecords = new BindableCollection<DeletedRecordModel>(records);
        }

        private void InitializeSarchModel()
        {
            // The end must be set first because the start is derived from it.
            SearchModel.EndDate = DateTime.Now;
            SearchModel.StartDate = SetInitialStartDate(SearchModel.EndDate);
            // Copies the selected locations into a new list, so later changes to the AppState
            // selection don't alter this screen's search.
            SearchModel.Locations = new List<int>(AppState.SelectedLocations);

        }

        /// <summary>
        /// Despite its parameter name, this receives the end date; it steps back seven days and
        /// drops the time of day. For example, an end of Wednesday 15:30 yields the previous
        /// Wednesday at 00:00, giving a window of seven days plus the hours already elapsed on the
        /// end day.
        /// </summary>
        private DateTime SetInitialStartDate(DateTime startDate)
        {
            var date = startDate.AddDays(-7);
            return new DateTime(date.Year,date.Month,date.Day,0,0,0);
        }
    }
}
