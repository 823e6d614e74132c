/*
 * Checks EntitlementsResponse: case-insensitive limit lookup, a missing limit versus an explicit
 * zero, refusal of blank keys, limits copied at construction, the status enum written by name with
 * anything unknown read as None, and equality that ignores key case and order.
 */
using HiBilling.Contracts.Entitlements;
using System.Text.Json;

namespace HiBilling.Contracts.Tests;

public class EntitlementsResponseTests
{
    /// <summary>
    /// Builds an Active "pro" response with no ValidUntil; ToDictionary uses the default ordinal
    /// comparer, so keys differing only by case get through here and only the response constructor
    /// can reject them.
    /// </summary>
    private static EntitlementsResponse Response(params (string Key, int Value)[] limits) =>
        new("pro", EntitlementStatus.Active, limits.ToDictionary(l => l.Key, l => l.Value), null);

    [Fact]
    public void ResponseReadFromJsonLooksLimitsUpCaseInsensitively()
    {
        EntitlementsResponse response = Json.Read<EntitlementsResponse>(
            """{"planId":"pro","status":"Trialing","limits":{"Seats":5},"validUntil":"2027-01-01T00:00:00+00:00"}""");

        Assert.Equal("pro", response.PlanId);
        Assert.Equal(EntitlementStatus.Trialing, response.Status);
        Assert.Equal(new DateTimeOffset(2027, 1, 1, 0, 0, 0, TimeSpan.Zero), response.ValidUntil);
        // The JSON key "Seats" is found with "SEATS".
        Assert.Equal(5, response.GetLimit("SEATS"));
    }

    [Fact]
    public void MissingLimitReadsZeroAndHasLimitTellsItFromAnExplicitZero()
    {
        EntitlementsResponse response = Response(("zones", 0));

        Assert.Equal(0, response.GetLimit("zones"));
        Assert.True(response.HasLimit("zones"));
        // GetLimit returns 0 for an absent key, so only HasLimit tells it apart from the explicit
        // zero on "zones".
        Assert.Equal(0, response.GetLimit("secrets"));
        Assert.False(response.HasLimit("secrets"));
    }

    [Fact]
    public void BlankLimitKeyIsRefused()
    {
        EntitlementsResponse response = Response();

        // Whitespace-only and empty keys are both refused, by both methods.
        Assert.Throws<ArgumentException>(() => response.GetLimit(" "));
        Assert.Throws<ArgumentException>(() => response.HasLimit(""));
    }

    [Fact]
    public void LimitsAreASnapshotAndRefuseKeysDifferingOnlyByCase()
    {
        var limits = new Dictionary<string, int> { ["seats"] = 5 };
        EntitlementsResponse response = new("pro", EntitlementStatus.Active, limits, null);
        // These changes come after construction, so the asserts below only pass if the response
        // copied the dictionary.
        limits["seats"] = 9;
        limits["zones"] = 1;

        Assert.Equal(5, response.GetLimit("seats"));
        Assert.False(response.HasLimit("zones"));
        // "Seats" and "seats" clash only under case-insensitive comparison, so the exception comes
        // from the response constructor.
        Assert.Throws<ArgumentException>(() => Response(("Seats", 1), ("seats", 2)));
    }

    [Fact]
    public void StatusIsWrittenAsItsNameAndReadCaseInsensitively()
    {
        Assert.Equal("\"PastDue\"", JsonSerializer.Serialize(EntitlementStatus.PastDue, Json.Options));
        Assert.Equal(EntitlementStatus.Canceled, Json.Read<EntitlementStatus>("\"canceled\""));
    }

    /// <summary>
    /// A number, null, an unknown name, a numeric string, an object and an array must all read as
    /// None rather than make deserialization fail.
    /// </summary>
    [Theory]
    [InlineData("1")]
    [InlineData("null")]
    [InlineData("\"Frozen\"")]
    [InlineData("\"7\"")]
    [InlineData("{\"name\":\"Active\"}")]
    [InlineData("[\"Active\"]")]
    public void UnknownStatusReadsAsNone(string status)
    {
        EntitlementsResponse response = Json.Read<EntitlementsResponse>(
            $$"""{"status":{{status}},"limits":{},"planId":"pro"}""");

        Assert.Equal(EntitlementStatus.None, response.Status);
    }

    [Fact]
    public void ResponsesDifferingOnlyInLimitKeyCaseAndOrderAreEqual()
    {
        EntitlementsResponse response = Response(("Seats", 5), ("Zones", 2));
        EntitlementsResponse same = Response(("zones", 2), ("SEATS", 5));

        Assert.Equal(response, same);
        // Equal responses need equal hash codes, so hashing must also ignore key case and order.
        Assert.Equal(response.GetHashCode(), same.GetHashCode());
        // A changed limit value breaks equality even when the keys match.
        Assert.NotEqual(response, Response(("Seats", 5), ("Zones", 3)));
    }
}
