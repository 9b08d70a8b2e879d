/*
 * Creates, reads and updates path records keyed by a location id and a computer name. The
 * constructor builds a Refit client over the "api" HttpClient. Each method calls that client once,
 * converts the response with Extensions.DataAccess.ProcessResponse, and rethrows a
 * TaskCanceledException as an AppException with a connection-timeout message.
 */
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Refit;

namespace Dispatch.Services
{
    public class PathRepository
    {
        private readonly IPathData _pathData;

        public PathRepository(IHttpClientFactory httpClientFactory)
        {
            var api = httpClientFactory.CreateClient("api");
            _pathData = RestService.For<IPathData>(api);
        }

        public async Task<int> Create(int locationId, string computerName)
        {
            try
            {
                // Create and Get take the same locationId and computerName pair, so the same two
                // values identify the path in both calls. Create returns an int id.
                var response = await _pathData.Create(locationId, computerName);

                return Extensions.DataAccess.ProcessResponse<int>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<PathModel> Get(int locationId, string computerName)
        {
            try
            {
                var response = await _pathData.Get(locationId, computerName);

                return Extensions.DataAccess.ProcessResponse<PathModel>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        public async Task<bool> Update(PathModel path)
        {
            try
            {
                // Takes a whole PathModel rather than the key pair and returns the bool from
                // ProcessResponse.
                var response = await _pathData.Update(path);

                return Extensions.DataAccess.ProcessResponse<bool>(response);
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
