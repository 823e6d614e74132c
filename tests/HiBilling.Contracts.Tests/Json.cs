using System.Text.Json;

namespace HiBilling.Contracts.Tests;

/// <summary>
/// Serializes as the services that exchange these contracts do.
/// </summary>
internal static class Json
{
    public static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web);

    public static T Read<T>(string json) => JsonSerializer.Deserialize<T>(json, Options)!;

    public static T RoundTrip<T>(T value) => Read<T>(JsonSerializer.Serialize(value, Options));
}
