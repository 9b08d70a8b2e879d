using Common.DTOs.Police;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Refit;

namespace Dispatch.Services
{
    /// <summary>
    /// Client for the police-department API. List methods return PoliceDepartmentNameDto with only
    /// ids and names, while Get, Create and Update use the full DTO.
    /// </summary>
    public class PoliceDepartmentRepository
    {
        private readonly IPoliceDepartmentData _policeDepartmentData;

        public PoliceDepartmentRepository(IHttpClientFactory httpClientFactory)
        {
            var api = httpClientFactory.CreateClient("api");
            // Refit generates IPoliceDepartmentData over the named "api" client, once per
            // repository instance.
            _policeDepartmentData = RestService.For<IPoliceDepartmentData>(api);
        }

        /// <summary>
        /// Creates a police department
        /// </summary>
        /// <param name="PoliceDepartmentDto"></param>
        /// <returns>Created police department's id</returns>
        public async Task<int> Create(PoliceDepartmentDto PoliceDepartmentDto)
        {
            try
            {
                var response = await _policeDepartmentData.Create(PoliceDepartmentDto);

                // The int is the new department's id.
                return Extensions.DataAccess.ProcessResponse<int>(response);
            }
            catch (TaskCanceledException)
            {
                // HttpClient raises TaskCanceledException on timeout. It is turned into
                // AppException, while other exceptions propagate.
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets a police department by id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>police department on success</returns>
        public async Task<PoliceDepartmentDto> Get(int id)
        {
            try
            {
                var response = await _policeDepartmentData.Get(id);

                return Extensions.DataAccess.ProcessResponse<PoliceDepartmentDto>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets a list of police departments' id and names
        /// </summary>
        public async Task<List<PoliceDepartmentNameDto>> GetAll()
        {
            try
            {
                // Fetches every department regardless of location. Use GetByLocations or GetNames
                // to narrow the list.
                var response = await _policeDepartmentData.GetAll();

                return Extensions.DataAccess.ProcessResponse<List<PoliceDepartmentNameDto>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets a list of police departments' id and names by locations given
        /// </summary>
        public async Task<List<PoliceDepartmentNameDto>> GetByLocations(List<int> locations)
        {
            try
            {
                // Calls the data interface's Get overload that takes a list, not the single-id Get
                // used above.
                var response = await _policeDepartmentData.Get(locations);

                return Extensions.DataAccess.ProcessResponse<List<PoliceDepartmentNameDto>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Gets a list of police departments' id and names searched using locations and search term
        /// </summary>
        public async Task<List<PoliceDepartmentNameDto>> GetNames(List<int> locations, string searchTerm)
        {
            try
            {
                // Both locations and searchTerm are passed through unchanged, and neither is
                // checked for null or empty here.
                var response = await _policeDepartmentData.GetNames(locations, searchTerm);

                return Extensions.DataAccess.ProcessResponse<List<PoliceDepartmentNameDto>>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Updates a police department
        /// </summary>
        /// <param name="PoliceDepartmentDto"></param>
        /// <returns>True on success</returns>
        public async Task<bool> Update(PoliceDepartmentDto PoliceDepartmentDto)
        {
            try
            {
                // Sends the full DTO. The result is a bool, not the updated record.
                var response = await _policeDepartmentData.Update(PoliceDepartmentDto);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
