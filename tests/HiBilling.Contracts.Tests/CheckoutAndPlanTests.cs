/*
 * Checks that the checkout and plan contracts compare equal to themselves after being written to
 * JSON and read back.
 */
using HiBilling.Contracts.Checkout;
using HiBilling.Contracts.Plans;

namespace HiBilling.Contracts.Tests;

public class CheckoutAndPlanTests
{
    [Fact]
    public void CheckoutAndPlanContractsSurviveAJsonRoundTrip()
    {
        var started = new CheckoutResponse(Guid.NewGuid(), Guid.NewGuid(), new Uri("https://pay.example/session/1"));
        var status = new CheckoutStatusResponse(Guid.NewGuid(), "pro", CheckoutStatus.Failed);
        var plan = new PlanSummary("pro", "Pro", 1900, "EUR", 100, 20, 5);

        // Each assertion relies on the contract's own equality, so every property has to survive
        // serialization for the test to pass.
        Assert.Equal(started, Json.RoundTrip(started));
        Assert.Equal(status, Json.RoundTrip(status));
        Assert.Equal(plan, Json.RoundTrip(plan));
    }
}
