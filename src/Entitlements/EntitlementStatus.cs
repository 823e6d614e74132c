using System.Text.Json.Serialization;

namespace HiBilling.Contracts.Entitlements;

/// <summary>
/// Normalized subscription status of a product's entitlements.
/// </summary>
[JsonConverter(typeof(EntitlementStatusJsonConverter))]
public enum EntitlementStatus
{
    /// <summary>
    /// No known subscription; also read for any unknown value.
    /// </summary>
    None,

    /// <summary>
    /// The subscription is in its trial period.
    /// </summary>
    Trialing,

    /// <summary>
    /// The subscription is paid and current.
    /// </summary>
    Active,

    /// <summary>
    /// A payment is overdue.
    /// </summary>
    PastDue,

    /// <summary>
    /// The subscription has been canceled.
    /// </summary>
    Canceled,
}
