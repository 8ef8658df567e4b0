/*
 * Covers the two endpoints that relay to OutsideServices. Each test checks the normal reply, then
 * swaps in a failing reply and restores it in finally so that later tests in the shared fixture
 * get the normal one.
 */
namespace RennoVex.Tests;

[Collection("api")]
public class OutsideServiceTests(ApiFixture api)
{
    [Fact]
    public void SendNotifications_returns_the_push_services_answer()
    {
        var sent = api.Post("SendNotifications", new { })["SendNotificationsResult"];
        var before = api.Outside.Replies["/fcm/send"];
        const string refusal = "{\"success\":0,\"failure\":1,\"results\":[{\"error\":\"MissingRegistration\"}]}";
        api.Outside.Replies["/fcm/send"] = refusal;
        try
        {
            var refused = api.Post("SendNotifications", new { })["SendNotificationsResult"];
            // A refusal gives code 0001, with the push service's body as the message.
            Assert.Equal(("0001", refusal), ((string)refused["ResponseCode"], (string)refused["Message"]));
        }
        finally
        {
            api.Outside.Replies["/fcm/send"] = before;
        }

        // The successful answer gives 0000, and the header carries the server key.
        Assert.Equal(("0000", "SuccessSuccess"), ((string)sent["ResponseCode"], (string)sent["Message"]));
        Assert.Equal("key=test-key", api.Outside.At("/fcm/send").Last().Authorization);
    }

    [Fact]
    public void RaiseClaim_relays_the_claim_and_reports_the_claims_api_answer()
    {
        var raised = api.Post("RaiseClaim", new { PolicyNo = "KZ-7", Amount = 500 })["RaiseClaimResult"];
        var before = api.Outside.Replies["/claims"];
        api.Outside.Replies["/claims"] = "{\"Status\":\"Fail\"}";
        try
        {
            Assert.Equal("0001", (string)api.Post("RaiseClaim", new { })["RaiseClaimResult"]["ResponseCode"]);
        }
        finally
        {
            api.Outside.Replies["/claims"] = before;
        }

        Assert.Equal(("0000", "Success"), ((string)raised["ResponseCode"], (string)raised["Message"]));
        // Both bodies are forwarded as sent and in order, with the empty request as {}.
        Assert.Equal(["{\"PolicyNo\":\"KZ-7\",\"Amount\":500}", "{}"], api.Outside.At("/claims").Select(r => r.Body));
    }
}
