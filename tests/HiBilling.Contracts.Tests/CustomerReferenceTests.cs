/*
 * Checks that CustomerReference factories pair the id with the matching kind and reject an empty
 * id or an undefined kind, and that an EntitlementsRequest read from JSON keeps its customer and
 * gets the same empty-id check.
 */
using HiBilling.Contracts.Entitlements;

namespace HiBilling.Contracts.Tests;

public class CustomerReferenceTests
{
    [Fact]
    public void FactoriesCarryTheIdAndTheKind()
    {
        // One id feeds both factories, so the kind is the only thing that tells the two references
        // apart.
        Guid id = Guid.NewGuid();

        CustomerReference tenant = CustomerReference.FromTenantId(id);
        CustomerReference organization = CustomerReference.FromHiAuthOrganizationId(id);

        Assert.Equal((id, CustomerReferenceKind.TenantId), (tenant.Value, tenant.Kind));
        Assert.Equal((id, CustomerReferenceKind.HiAuthOrganizationId), (organization.Value, organization.Kind));
    }

    [Fact]
    public void EmptyIdAndUndefinedKindAreRefused()
    {
        // Assert.Throws wants the exact exception type, so the empty-id case must throw
        // ArgumentException itself, while the undefined kind below must throw the derived
        // ArgumentOutOfRangeException.
        Assert.Throws<ArgumentException>(() => CustomerReference.FromTenantId(Guid.Empty));
        // Casting 99 gives a kind value outside the enum's defined members.
        Assert.Throws<ArgumentOutOfRangeException>(
            () => new CustomerReference(Guid.NewGuid(), (CustomerReferenceKind)99));
    }

    [Fact]
    public void EntitlementsRequestReadFromItsJsonKeepsTheCustomer()
    {
        var request = new EntitlementsRequest(CustomerReference.FromHiAuthOrganizationId(Guid.NewGuid()), "vault");

        Assert.Equal(request, Json.RoundTrip(request));
    }

    [Fact]
    public void EntitlementsRequestWithAnEmptyCustomerIsRefusedWhenRead()
    {
        // The $$ raw string needs double braces for interpolation, so the single braces stay
        // literal JSON; the throw shows the empty-id check also runs when the request is
        // deserialized.
        Assert.Throws<ArgumentException>(() => Json.Read<EntitlementsRequest>(
            $$"""{"reference":{"value":"{{Guid.Empty}}","kind":0},"product":"vault"}"""));
    }
}
