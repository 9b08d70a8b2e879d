/*
 * Loads the employees for the currently selected locations from the user repository into a
 * bindable list for the view, and lets the view close itself. An AppException during the load
 * shows an error notification instead of filling the list.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Caliburn.Micro;
using Common.DTOs;
using Dispatch.Classes;
using Dispatch.Exceptions;
using Dispatch.Services;
using Dispatch.Static;
using Notification.Wpf;

namespace Dispatch.ViewModels.User
{
	public class EmployeesViewModel : Screen
	{
		
		private readonly UserRepository _userRepository;
		private BindableCollection<EmployeeDto> _employees;
		
		
		public EmployeesViewModel(IHttpClientFactory httpClientFactory)
		{
			_userRepository = new UserRepository(httpClientFactory);
			
			// Not awaited, so the constructor returns at once and Employees stays null until the
			// request finishes.
			GetEmployees();
		}

		public BindableCollection<EmployeeDto> Employees
		{
			get { return _employees; }
			set
			{
				if (Equals(_employees, value)) return;
				_employees = value;
				NotifyOfPropertyChange();
			}
		}

		public async Task CloseWindow()
		{
			await TryCloseAsync();
		}

		private async Task GetEmployees()
		{
			try
			{
				var employees = await _userRepository.GetEmployees(AppState.SelectedLocations);
				
				Employees = new BindableCollection<EmployeeDto>(employees);
			}
			catch (AppException ex)
			{
				NotificationHandler.ShowNotification("Unable to Load Employees", ex.Message, NotificationType.Error);
			}
		}
	}
}
