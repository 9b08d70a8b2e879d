/*
 * Carries the account rows that AccountListReport turns into table lines.
 */
using Common.DTOs.Account;

namespace Dispatch.Reports.Account.AccountList
{
	public class AccountListReportModel
	{
		public List<AccountNameDto> Accounts { get; set; }
	}
}
