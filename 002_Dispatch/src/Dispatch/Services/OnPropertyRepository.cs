/*
 * Talks to the on-property endpoints: creating, reading, updating and deleting records, assigning
 * and unassigning drivers, and listing active or completed records filtered by location ids. The
 * constructor creates one Refit client over the "api" HttpClient, and every method makes a single
 * call through it. Each method converts the awaited response into its return type with
 * Extensions.DataAccess.ProcessResponse and turns a TaskCanceledException into an AppException
 * with a connection-timeout message. Delete alone also catches every other exception and returns
 * false instead of throwing.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.On_Property;
using Refit;

namespace Dispatch.Services
{
    public class OnPropertyRepository
    {
        /// <summary>
        /// Shared by all methods and never reassigned after construction.
        /// </summary>
        private readonly IOnPropertyData _onPropertyData;

        public OnPropertyRepository(IHttpClientFactory httpClientFactory)
        {
            var api = httpClientFactory.CreateClient("api");
            _onPropertyData = RestService.For<IOnPropertyData>(api);
        }

        /// <summary>
        /// Assigns driver to onProperty
        /// </summary>
        /// <param name="id"></param>
        /// <param name="driverId"></param>
        /// <returns>true on success</returns>
        public async Task<bool> AssignDriver(int id, int driverId)
        {
            try
            {
                // The on-property id comes first and the driver id second, matching UnassignDriver
                // below. Swapping the two would still compile, since both are int.
                var response = await _onPropertyData.AssignDriver(id, driverId);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Creates a new OnProperty
        /// </summary>
        /// <param name="onProperty"></param>
        /// <returns>New OnProperty Id</returns>
        public async Task<int> Create(OnPropertyCreateUpdateModel onProperty)
        {
            try
            {
                // Create returns the new record's int id from ProcessResponse, while Update
                // returns only a bool. Callers that must refer to the new record later should keep
                // this value.
                var response = await _onPropertyData.Create(onProperty);

                return Extensions.DataAccess.ProcessResponse<int>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Deletes a OnProperty
        /// </summary>
        /// <param name="id">id of OnProperty</param>
        /// <param name="userId">id of User deleting</param>
        /// <returns>true on success</returns>
        public async Task<bool> Delete(int id, int userId)
        {
            try
            {
                var response = await _onPropertyData.Delete(id, userId);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
            catch(Exception)
            {
                // Any other failure, including one raised inside ProcessResponse, yields false. A
                // false result can therefore come from the response itself or from any exception,
                // and the exception details are discarded.
                return false;
            }
        }

        /// <summary>
        /// Gets a OnProperty
        /// </summary>
        /// <param name="id"></param>
        /// <returns>OnPropertyCreateUpdateModel</returns>
        public async Task<OnPropertyCreateUpdateModel> Get(int id)
        {
            try
            {
                // Returns OnPropertyCreateUpdateModel, the same type that Create and Update take,
                // so a fetched record can be edited and passed back to Update.
                var response = await _onPropertyData.Get(id);

                return Extensions.DataAccess.ProcessResponse<OnPropertyCreateUpdateModel>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// get a list of active onProperties
        /// </summary>
        /// <returns>List of OnPropertyModel</returns>
        public async Task<List<OnPropertyModel>> GetActive(List<int> locations)
        {
            try
            {
                // The location ids are forwarded unchanged. GetCompleted and SearchCompleted take
                // the same list shape, so one set of selected locations can drive all three
                // queries.
                var response = await _onPropertyData.GetActive(locations);

                return Extensions.DataAccess.ProcessResponse<List<OnPropertyModel>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets recently completed onProperties
        /// </summary>
        /// <param name="count">Number you want to get.</param>
        public async Task<List<OnPropertyModel>> GetCompleted(List<int> locations, int count)
        {
            try
            {
                // The count is forwarded as given; this method applies no limit or range of its
                // own.
                var response = await _onPropertyData.GetCompleted(locations, count);

                return Extensions.DataAccess.ProcessResponse<List<OnPropertyModel>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<List<OnPropertyModel>> SearchCompleted(List<int> locations, string SearchTerm)
        {
            try
            {
                // The search counterpart of GetCompleted: it takes a search term in place of count
                // and returns the same OnPropertyModel list type.
                var response = await _onPropertyData.SearchCompleted(locations, SearchTerm);

                return Extensions.DataAccess.ProcessResponse<List<OnPropertyModel>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Unassign driver to onProperty
        /// </summary>
        /// <param name="id"></param>
        /// <param name="driverId"></param>
        /// <returns>true on success</returns>
        public async Task<bool> UnassignDriver(int id, int driverId)
        {
            try
            {
                var response = await _onPropertyData.UnassignDriver(id, driverId);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Updates a OnProperty
        /// </summary>
        /// <param name="onProperty"></param>
        /// <returns>Success</returns>
        public async Task<bool> Update(OnPropertyCreateUpdateModel onProperty)
        {
            try
            {
                var response = await _onPropertyData.Update(onProperty);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
