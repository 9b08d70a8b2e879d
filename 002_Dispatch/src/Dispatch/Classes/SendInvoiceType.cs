/*
 * Four sending options numbered 0 to 3; None is 0 and therefore the default.
 */
namespace Dispatch.Classes;

public enum SendInvoiceType
{
    None,
    InvoiceOnly,
    InvoiceAndPictures,
    OwnerInfoOnly
}
