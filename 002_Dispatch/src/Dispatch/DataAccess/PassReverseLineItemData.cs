namespace Dispatch.DataAccess;

public partial interface IPassReverseLineItemData
{
}
