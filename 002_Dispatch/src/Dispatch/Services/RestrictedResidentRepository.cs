/*
 * Manages restriction entries for residents through a Refit proxy built on the factory's "api"
 * client. Each method forwards its arguments to IRestrictedResidentData, awaits the reply and
 * unwraps it with ProcessResponse. A request timeout, seen as TaskCanceledException, is rethrown
 * as an AppException with a fixed message, and other exceptions pass through.
 */
using AutoMapper;
using Common.DTOs.Visitor;
using Dispatch.DataAccess;
using Dispatch.Exceptions;
using Dispatch.Extensions;
using Dispatch.Models;
using Dispatch.Models.Visitor_Call;
using Refit;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dispatch.Services
{
    public class RestrictedResidentRepository
    {
        private readonly IRestrictedResidentData _restrictedResidentData;

        public RestrictedResidentRepository(IHttpClientFactory httpClientFactory)
        {
            var client = httpClientFactory.CreateClient("api");
            // The proxy is created once here and used by all four methods.
            _restrictedResidentData = RestService.For<IRestrictedResidentData>(client);
        }

        /// <summary>
        /// Sends every entry in a single request and returns one boolean for the whole batch, not
        /// one result per resident.
        /// </summary>
        public async Task<bool> Create(List<RestrictedResidentDto> residents)
        {
            try
            {
                return (await _restrictedResidentData.Create(residents)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Sends both the entry id and userId to the API and returns the boolean from the reply.
        /// </summary>
        public async Task<bool> Delete(int id, int userId)
        {
            try
            {
                return (await _restrictedResidentData.Delete(id, userId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the list of restricted residents for the given account id.
        /// </summary>
        public async Task<List<RestrictedResidentDto>> GetByAccount(int accountId)
        {
            try
            {
                return (await _restrictedResidentData.GetByAccount(accountId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }

        /// <summary>
        /// Returns the boolean that ProcessResponse unwraps for the given resident id.
        /// </summary>
        public async Task<bool> GetRestrictionStatus(int residentId)
        {
            try
            {
                return (await _restrictedResidentData.GetRestrictionStatus(residentId)).ProcessResponse();
            }
            catch (TaskCanceledException)
            {
                throw new AppException("Connection Failure. Connection to server timed out.");
            }
        }
    }
}
