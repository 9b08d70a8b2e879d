/*
 * Tow counts for one account, split into three weight classes.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace Common.DTOs.Tow
{
    public class TowTotalByAccountDto
    {
        public string AccountName { get; set; }
        public int Heavy { get; set; }
        public int Light { get; set; }
        public int Medium { get; set; }
        [NotMapped]
        public int Total => Light + Medium + Heavy;
    }
}
