namespace Dispatch.Classes
{
    /// <summary>
    /// One choice of the visitor period length (VisitorPeriodLength) in the account detail screen.
    /// Written from its caller, AccountDetailViewModel.LoadPeriodLengths.
    /// </summary>
    public class PeriodLengthItem
    {
        public string Name { get; set; }
        public int Value { get; set; }
    }
}
