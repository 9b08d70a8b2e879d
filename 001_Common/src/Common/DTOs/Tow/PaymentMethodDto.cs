/*
 * One payment method, with an id, a name, a credit-card flag and an inactive flag.
 */
namespace Common.DTOs.Tow;

public class PaymentMethodDto
{
    public bool Inactive { get; set; }
    public bool IsCreditCard { get; set; }
    public string PayMethod { get; set; } = null!;
    public int PayMethodId { get; set; }
}
