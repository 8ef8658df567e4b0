// Stand-in for the outside HTTP services the API calls, which can't be reached from here: the
// push service (FCM legacy HTTP), the SMS gateway and the claims API. It does their work in the
// small: each message or claim it takes is recorded as a line on its output.
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

var app = WebApplication.Create(args);
var claimNumber = 0;

// Push: needs "Authorization: key=<server key>" and a "to" token.
app.MapPost("/fcm/send", async (HttpRequest request) =>
{
    var authorization = request.Headers.Authorization.ToString();
    if (!authorization.StartsWith("key=") || authorization.Length == "key=".Length)
    {
        return Results.Text("Unauthorized", statusCode: 401);
    }
    var message = await JsonNode.ParseAsync(request.Body);
    var to = (string)message?["to"];
    if (string.IsNullOrEmpty(to))
    {
        return Results.Json(new { success = 0, failure = 1, results = new[] { new { error = "MissingRegistration" } } });
    }
    Console.WriteLine($"push to={to} title={message["data"]?["title"]}");
    return Results.Json(new { success = 1, failure = 0, results = new[] { new { message_id = Guid.NewGuid().ToString() } } });
});

// SMS: takes the form fields "to" and "message"; only local mobile numbers (03 and nine digits).
app.MapPost("/sms", async (HttpRequest request) =>
{
    var form = await request.ReadFormAsync();
    string to = form["to"];
    if (to == null || !Regex.IsMatch(to, "^03[0-9]{9}$"))
    {
        return "Error: invalid mobile number.";
    }
    Console.WriteLine($"sms to={to} message={form["message"]}");
    return "Message Sent to Telecom.";
});

// Claims: a non-empty claim gets a new claim number.
app.MapPost("/claims", async (HttpRequest request) =>
{
    var claim = await JsonNode.ParseAsync(request.Body) as JsonObject;
    if (claim == null || claim.Count == 0)
    {
        return Results.Json(new { Status = "Fail", Message = "Empty claim" });
    }
    var number = Interlocked.Increment(ref claimNumber);
    Console.WriteLine($"claim {number} {claim.ToJsonString()}");
    return Results.Json(new { Status = "Success", ClaimNumber = number });
});

app.Run();
