// A product service's part: send an entitlements request, then read the response from stdin.
// Usage: dotnet run --project examples/EntitlementsExample -- <tenant-id> <product> <limit-key>
using System.Text.Json;
using HiBilling.Contracts.Entitlements;

var options = new JsonSerializerOptions(JsonSerializerDefaults.Web);

var request = new EntitlementsRequest(CustomerReference.FromTenantId(Guid.Parse(args[0])), args[1]);
Console.WriteLine(JsonSerializer.Serialize(request, options));

EntitlementsResponse response = JsonSerializer.Deserialize<EntitlementsResponse>(Console.In.ReadToEnd(), options)!;
Console.WriteLine($"plan: {response.PlanId}");
Console.WriteLine($"status: {response.Status}");
Console.WriteLine($"valid until: {response.ValidUntil?.ToString("O") ?? "none"}");
foreach ((string key, int value) in response.Limits)
{
    Console.WriteLine($"limit {key}: {value}");
}

Console.WriteLine($"{args[2]}: {response.GetLimit(args[2])} (defined: {response.HasLimit(args[2])})");
