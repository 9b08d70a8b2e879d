/*
 * Refit client for documents that are attached to a record by tableId and primaryKey, with CRUD by
 * id, an existence check, and a separate document log.
 */
using Dispatch.Models.Document;
using Refit;

namespace Dispatch.DataAccess
{
    public interface IDocumentData
    {
        [Post("/Documents")]
        Task<ApiResponse<int>> Create([Body] DocumentModel document);

        [Delete("/Documents/{id}")]
        Task<ApiResponse<bool>> Delete(int id);

        /// <summary>
        /// The route has no {id}, so Refit sends id as a query parameter, giving
        /// /Documents/DocumentLog?id=&lt;n&gt;.
        /// </summary>
        [Delete("/Documents/DocumentLog")]
        Task<ApiResponse<bool>> DeleteDocumentLog(int id);

        /// <summary>
        /// This route has two segments after Documents, whereas Get(int id) has one, which keeps
        /// the routes apart.
        /// </summary>
        [Get("/Documents/{tableId}/{primaryKey}")]
        Task<ApiResponse<List<DocumentModel>>> Get(int tableId, int primaryKey);

        [Get("/Documents/{id}")]
        Task<ApiResponse<DocumentModel>> Get(int id);
        
        [Get("/Documents/DocumentLog")]
        Task<ApiResponse<List<Common.DTOs.Document.AccountDocumentLogDto>>> GetDocumentLog();

        /// <summary>
        /// Returns only a bool, so a caller can test for documents without downloading the list.
        /// </summary>
        [Get("/Documents/Any/{tableId}/{primaryKey}")]
        Task<ApiResponse<bool>> HasDocuments(int tableId, int primaryKey);

        [Put("/Documents")]
        Task<ApiResponse<bool>> Update([Body] DocumentModel document);
    }
}
