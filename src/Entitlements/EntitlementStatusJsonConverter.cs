using System.Text.Json;
using System.Text.Json.Serialization;

namespace HiBilling.Contracts.Entitlements;

/// <summary>
/// Serializes <see cref="EntitlementStatus"/> as a stable string and reads any
/// non-string or unknown value as <see cref="EntitlementStatus.None"/>.
/// </summary>
public sealed class EntitlementStatusJsonConverter : JsonConverter<EntitlementStatus>
{
    /// <inheritdoc />
    public override EntitlementStatus Read(
        ref Utf8JsonReader reader,
        Type typeToConvert,
        JsonSerializerOptions options)
    {
        // Enum.TryParse also accepts numeric strings such as "7", so Enum.IsDefined is needed to
        // drop undefined values.
        if (reader.TokenType == JsonTokenType.String &&
            Enum.TryParse(reader.GetString(), ignoreCase: true, out EntitlementStatus value) &&
            Enum.IsDefined(typeof(EntitlementStatus), value))
        {
            return value;
        }

        // Numbers, nulls, unknown names, objects and arrays fall back to None instead of throwing;
        // Skip moves past an object or array so the serializer can go on.
        reader.Skip();
        return EntitlementStatus.None;
    }

    /// <inheritdoc />
    public override void Write(
        Utf8JsonWriter writer,
        EntitlementStatus value,
        JsonSerializerOptions options) =>
        writer.WriteStringValue(value.ToString());
}
