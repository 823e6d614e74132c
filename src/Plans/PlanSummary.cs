namespace HiBilling.Contracts.Plans;

/// <summary>
/// Public pricing and operational-limit summary for a product plan.
/// </summary>
public sealed record PlanSummary(
    string Id,
    string Name,
    int PriceMonthlyCents,
    string Currency,
    int MaxSecrets,
    int MaxCertificates,
    int MaxDnssecZones);
