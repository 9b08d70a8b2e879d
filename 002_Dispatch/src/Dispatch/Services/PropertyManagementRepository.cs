/*
 * Wraps the HTTP API for property management records in async methods that the rest of the
 * application awaits. The constructor takes the named "api" client from the factory, and Refit
 * generates an IPropertyManagementData implementation on top of it. Each method passes its
 * arguments unchanged to the matching interface method, awaits the reply and unwraps it with
 * ProcessResponse. A TaskCanceledException, which HttpClient raises when a request times out,
 * becomes an AppException with a fixed connection-failure message. Every other exception reaches
 * the caller unchanged.
 */
using Common.DTOs;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class PropertyManagementRepository
    {
        private readonly IPropertyManagementData _propertyManagementData;

        /// <summary>
        /// Builds the Refit proxy once for each repository instance, and every later call shares
        /// it.
        /// </summary>
        public PropertyManagementRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            // Requests go through whatever base address and handlers were registered for the "api"
            // client name.
            _propertyManagementData = RestService.For<IPropertyManagementData>(client);
        }

        /// <summary>
        /// Sends the id and the address in a single request and returns the integer that
        /// ProcessResponse unwraps from the reply.
        /// </summary>
        public async Task<int> AddEmailAddressToAllAccounts(int id, string email)
        {
            try
            {
                return (await _propertyManagementData.AddEmailAddressToAllAccounts(id, email)).ProcessResponse();                
            }
            catch (TaskCanceledException)
            {
                // Callers get only this fixed text in place of the cancellation exception, so the
                // details of the timeout end here.
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the integer that ProcessResponse extracts from the create reply.
        /// </summary>
        public async Task<int> Create(PropertyManagementModel propertyManagement)
        {
            try
            {
                return (await _propertyManagementData.Create(propertyManagement)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the model that ProcessResponse unwraps from the reply to the second awaited
        /// request.
        /// </summary>
        public async Task<PropertyManagementModel> Get(int id)
        {
            try
            {
                var data = await _propertyManagementData.Get(id);
                return (await _propertyManagementData.Get(id)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends the location list and the includeInactive flag as given. This method does not
        /// check for an empty list, so the server decides what it means.
        /// </summary>
        public async Task<List<PropertyManagementNameModel>> GetByLocation(List<int> locations, bool includeInactive)
        {
            try
            {
                return (await _propertyManagementData.GetByLocation(locations, includeInactive)).ProcessResponse();                
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends all the ids to merge in one request and returns the boolean from the reply.
        /// </summary>
        public async Task<bool> Merge(List<int> propertyMgmtIds)
        {
            try
            {
                return (await _propertyManagementData.Merge(propertyMgmtIds)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        } 
        
        /// <summary>
        /// Works like GetByLocation but also sends searchTerm, which is passed on exactly as
        /// received, including null or empty values.
        /// </summary>
        public async Task<List<PropertyManagementNameModel>> SearchNames(List<int> locations, string searchTerm, bool includeInactive)
        {
            try
            {
                return (await _propertyManagementData.SearchNames(locations, searchTerm, includeInactive)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the boolean from ProcessResponse, not an updated model.
        /// </summary>
        public async Task<bool> Update(PropertyManagementModel propertyManagement)
        {
            try
            {
                return (await _propertyManagementData.Update(propertyManagement)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
