namespace HiBilling.Contracts.Checkout;

/// <summary>
/// Response returned when a checkout session has been initiated.
/// Customers are redirected to <see cref="CheckoutUrl"/> to complete payment.
/// </summary>
public sealed record CheckoutResponse(
    Guid CustomerId,
    Guid SubscriptionId,
    Uri CheckoutUrl);
