namespace HiBilling.Contracts.Checkout;

/// <summary>
/// State of the subscription that a checkout started.
/// </summary>
public enum CheckoutStatus
{
    /// <summary>
    /// Payment has not been completed yet.
    /// </summary>
    Pending,

    /// <summary>
    /// Payment succeeded and the subscription is active.
    /// </summary>
    Active,

    /// <summary>
    /// Payment failed.
    /// </summary>
    Failed,
}
