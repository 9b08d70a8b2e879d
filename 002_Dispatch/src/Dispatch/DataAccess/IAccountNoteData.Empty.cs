/*
 * Declares IAccountNoteData with no members, so it defines no HTTP calls.
 */
namespace Dispatch.DataAccess;

public interface IAccountNoteData
{
}
