using System.Text.Json.Serialization;

namespace HiBilling.Contracts.Entitlements;

/// <summary>
/// Identifies a billing customer by the trusted product context that owns it.
/// </summary>
public readonly record struct CustomerReference : IEquatable<CustomerReference>
{
    /// <summary>
    /// Initializes a new reference and validates the identifier supplied by a
    /// trusted HiPlatform service.
    /// </summary>
    [JsonConstructor]
    public CustomerReference(Guid value, CustomerReferenceKind kind)
    {
        if (value == Guid.Empty)
        {
            throw new ArgumentException("Customer reference cannot be empty.", nameof(value));
        }

        // Enum.IsDefined also rejects numeric casts outside the declared names, such as
        // (CustomerReferenceKind)99, which the enum type alone would accept.
        if (!Enum.IsDefined(typeof(CustomerReferenceKind), kind))
        {
            throw new ArgumentOutOfRangeException(nameof(kind), kind, "Unsupported customer reference kind.");
        }

        // Fields are set only after both checks pass, so a reference built by this constructor or
        // its factories has a non-empty Value and a defined Kind.
        Value = value;
        Kind = kind;
    }

    /// <summary>
    /// Gets the non-empty HiTenant or HiAuth organization identifier.
    /// </summary>
    public Guid Value { get; }

    /// <summary>
    /// Gets the source product boundary for <see cref="Value"/>.
    /// </summary>
    public CustomerReferenceKind Kind { get; }

    /// <summary>
    /// Creates a HiTenant-backed customer reference.
    /// </summary>
    public static CustomerReference FromTenantId(Guid tenantId) =>
        new(tenantId, CustomerReferenceKind.TenantId);

    /// <summary>
    /// Creates a HiAuth-organization-backed customer reference.
    /// </summary>
    public static CustomerReference FromHiAuthOrganizationId(Guid organizationId) =>
        new(organizationId, CustomerReferenceKind.HiAuthOrganizationId);
}
