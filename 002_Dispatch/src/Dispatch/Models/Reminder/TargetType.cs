/*
 * Kinds of reminder target; members number from 0, so None is the default value.
 */
namespace Dispatch.Models.Reminder
{
    public enum TargetType
    {
        None,
        VisitorList,
        Invoice,
        InvoiceAndPictures,
        OwnerInfo,
        TowReport,
        TowRequest,
        OnProperty
    }
}
