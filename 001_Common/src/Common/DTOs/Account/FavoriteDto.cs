/*
 * Links a driver id to an account, with the account's name kept for display.
 */
namespace Common.DTOs.Account
{
    public class FavoriteDto
    {
        public int AccountId { get; set; }

        public string AccountName { get; set; }

        public int DriverId { get; set; }

        public int Id { get; set; }
    }
}
