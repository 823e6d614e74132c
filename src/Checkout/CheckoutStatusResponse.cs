namespace HiBilling.Contracts.Checkout;

/// <summary>
/// Response returned by the subscription status endpoint.
/// </summary>
public sealed record CheckoutStatusResponse(
    Guid SubscriptionId,
    string PlanId,
    CheckoutStatus Status);
