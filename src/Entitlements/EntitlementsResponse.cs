using System.Collections.ObjectModel;

namespace HiBilling.Contracts.Entitlements;

/// <summary>
/// Normalized product entitlements returned by HiBilling and consumed by product services.
/// </summary>
public sealed record EntitlementsResponse
{
    /// <summary>
    /// Initializes a new <see cref="EntitlementsResponse"/> and takes a
    /// read-only snapshot of the supplied limits.
    /// </summary>
    public EntitlementsResponse(
        string planId,
        EntitlementStatus status,
        IReadOnlyDictionary<string, int> limits,
        DateTimeOffset? validUntil)
    {
        PlanId = planId ?? throw new ArgumentNullException(nameof(planId));
        Status = status;
        // Copying detaches Limits from later changes to the caller's map and makes keys
        // case-insensitive; input keys differing only by case, such as "Seats" and "seats", make
        // the constructor throw.
        Limits = new ReadOnlyDictionary<string, int>(
            new Dictionary<string, int>(
                limits ?? throw new ArgumentNullException(nameof(limits)),
                StringComparer.OrdinalIgnoreCase));
        ValidUntil = validUntil;
    }

    /// <summary>
    /// Gets the active HiBilling plan identifier.
    /// </summary>
    public string PlanId { get; }

    /// <summary>
    /// Gets the normalized subscription status.
    /// </summary>
    public EntitlementStatus Status { get; }

    /// <summary>
    /// Gets normalized product limits. Unknown limits are deliberately omitted by
    /// the server; use <see cref="GetLimit"/> to apply the zero-by-default rule.
    /// </summary>
    public IReadOnlyDictionary<string, int> Limits { get; }

    /// <summary>
    /// Gets the provider-owned period time when one is available.
    /// </summary>
    public DateTimeOffset? ValidUntil { get; }

    /// <summary>
    /// Gets a normalized limit, returning zero when the plan does not define it.
    /// </summary>
    public int GetLimit(string key)
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            throw new ArgumentException("Limit key is required.", nameof(key));
        }

        // An absent limit reads as zero; use HasLimit to tell it apart from an explicit zero.
        return Limits.TryGetValue(key, out int value) ? value : 0;
    }

    /// <summary>
    /// Determines whether a plan defines the requested limit.
    /// </summary>
    public bool HasLimit(string key)
    {
        if (string.IsNullOrWhiteSpace(key))
        {
            throw new ArgumentException("Limit key is required.", nameof(key));
        }

        return Limits.ContainsKey(key);
    }

    /// <inheritdoc />
    public bool Equals(EntitlementsResponse? other)
    {
        if (other is null ||
            !string.Equals(PlanId, other.PlanId, StringComparison.Ordinal) ||
            Status != other.Status ||
            ValidUntil != other.ValidUntil ||
            Limits.Count != other.Limits.Count)
        {
            return false;
        }

        // With the counts already equal, finding every key of this map in the other,
        // case-insensitively and with the same value, proves both hold the same limits.
        return Limits.All(pair =>
            other.Limits.TryGetValue(pair.Key, out int otherValue)
            && otherValue == pair.Value);
    }

    /// <inheritdoc />
    public override int GetHashCode()
    {
        HashCode hash = default;
        hash.Add(PlanId, StringComparer.Ordinal);
        hash.Add(Status);
        hash.Add(ValidUntil);
        // Sorting the keys keeps the hash independent of dictionary enumeration order, and hashing
        // them case-insensitively keeps it consistent with Equals.
        foreach (KeyValuePair<string, int> limit in Limits.OrderBy(
            static pair => pair.Key,
            StringComparer.OrdinalIgnoreCase))
        {
            hash.Add(limit.Key, StringComparer.OrdinalIgnoreCase);
            hash.Add(limit.Value);
        }

        return hash.ToHashCode();
    }
}
