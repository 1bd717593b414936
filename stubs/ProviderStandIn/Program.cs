// Stand-in for the SMS gateway (and, through its other route, the Flutterwave API) that the program calls:
// a small web app that answers from what it is sent and prints each SMS it receives.
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.CreateBuilder(args).Build();

app.MapPost("/sms", (Sms sms) =>
{
    Console.WriteLine($"SMS to {sms.To}: {sms.Message}");
    return Results.Ok();
});

app.Run();

record Sms(string To, string Message);
