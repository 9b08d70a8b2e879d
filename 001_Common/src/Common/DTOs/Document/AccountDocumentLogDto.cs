/*
 * One log entry for an account document. Date is a string, so it holds already formatted text
 * rather than a DateTime.
 */
namespace Common.DTOs.Document
{
    public class AccountDocumentLogDto
    {
        public int AccountDocumentLogId { get; set; }
        
        public int AccountId { get; set; }

        public string AccountName { get; set; }

        public string Date { get; set; }

        public string DocumentDescription { get; set; }

        public string UserName { get; set; }

    }
}
