/*
 * Refit HTTP client for extended-stay records tied to accounts. It covers create, update, delete
 * and fetch by id, lookups of an account's plates, pass numbers and pass colors, and searches by
 * pass or plate. Refit generates the implementation, and each method returns an ApiResponse that
 * callers check for status and content.
 */
using Common.DTOs.ExtendedStay;
using Refit;


namespace Dispatch.DataAccess
{
    public interface IExtendedStayData
    {
        [Post("/ExtendedStay")]
        Task<ApiResponse<int>> Create([Body] ExtendedStayDto extendedStay);

        [Delete("/ExtendedStay/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        /// <summary>
        /// Route values come from the parameter of the same name, so accountId 42 requests
        /// /ExtendedStay/Account/42/Plates.
        /// </summary>
        [Get("/ExtendedStay/Account/{accountId}/Plates")]
        Task<ApiResponse<List<PlateMakeModelDto>>> GePlatesByAccount(int accountId);

        [Get("/ExtendedStay/{id}")]
        Task<ApiResponse<ExtendedStayDto>> Get(int id);

        [Get("/ExtendedStay/Account")]
        Task<ApiResponse<List<ExtendedStayDto>>> GetByAccount([Body] ExtendedStaysByAccountDto extendedStaysByAccount);

        [Get("/ExtendedStay/PassColorsByAccount/{accountId}")]
        Task<ApiResponse<List<string>>> GetPassColors(int accountId);

        [Get("/ExtendedStay/Account/{accountId}/PassNumbers")]
        Task<ApiResponse<List<PassNumberColorDto>>> GetPassNumbersByAccount(int accountId);

        /// <summary>
        /// Takes the same filter DTO as GetByAccount, but sends it as a POST body to the Ready
        /// route.
        /// </summary>
        [Post("/ExtendedStay/Account/Ready")]
        Task<ApiResponse<List<ExtendedStayDto>>> GetReadyByAccount([Body] ExtendedStaysByAccountDto extendedStaysByAccount);

        [Get("/ExtendedStay/Account/{accountId}/Pass/{passNumber}")]
        Task<ApiResponse<List<ExtendedStayDto>>> SearchByPass(int accountId, string passNumber);

        /// <summary>
        /// The plate string becomes a path segment, so Refit escapes it: accountId 5 and plate "ABC
        /// 123" give /ExtendedStay/Account/5/Plate/ABC%20123.
        /// </summary>
        [Get("/ExtendedStay/Account/{accountId}/Plate/{plate}")]
        Task<ApiResponse<List<ExtendedStayDto>>> SearchByPlate(int accountId, string plate);

        [Put("/ExtendedStay")]
        Task<ApiResponse<bool>> Update([Body] ExtendedStayDto extendedStay);
    }
}
