namespace HiBilling.Contracts.Entitlements;

/// <summary>
/// Service-to-service request for a product's current commercial entitlements.
/// </summary>
public sealed record EntitlementsRequest(
    CustomerReference Reference,
    string Product);
