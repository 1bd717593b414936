// Stand-in for the SMS gateway and the Flutterwave API that the program calls:
// a small web app that prints each SMS it receives and answers a Flutterwave payment initialization
// with a hosted link made from the tx_ref and amount it is sent.
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.CreateBuilder(args).Build();

app.MapPost("/sms", (Sms sms) =>
{
    Console.WriteLine($"SMS to {sms.To}: {sms.Message}");
    return Results.Ok();
});

app.MapPost("/v3/payments", (Payment payment) =>
    Results.Ok(new { status = "success", message = "Hosted Link", data = new { link = $"https://checkout.flutterwave.example/pay/{payment.Tx_Ref}?amount={payment.Amount}" } }));

app.Run();

record Sms(string To, string Message);

record Payment(string Tx_Ref, decimal Amount);
