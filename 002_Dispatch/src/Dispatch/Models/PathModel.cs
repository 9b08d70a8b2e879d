/*
 * One computer's settings at a location: its invoice printer and the storage, secondary storage
 * and template folders it uses.
 */
namespace Dispatch.Models
{
    public class PathModel
    {
        public string ComputerName { get; set; }
        public int Id { get; set; }
        public string InvoicePrinter { get; set; }
        public int LocationId { get; set; }
        public string SecondaryStoragePath { get; set; }
        public string StoragePath { get; set; }
        public string TemplatePath { get; set; }
    }
}
