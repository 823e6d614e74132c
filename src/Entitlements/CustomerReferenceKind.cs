namespace HiBilling.Contracts.Entitlements;

/// <summary>
/// Names the product boundary that owns a <see cref="CustomerReference"/> identifier.
/// </summary>
public enum CustomerReferenceKind
{
    /// <summary>
    /// A HiTenant tenant identifier.
    /// </summary>
    TenantId,

    /// <summary>
    /// A HiAuth organization identifier.
    /// </summary>
    HiAuthOrganizationId,
}
