// A stand-in for the notifications SignalR hub that VALLEVEX.Notifications.NotificationsClient
// connects to, on 127.0.0.1. usage: dotnet NotificationsHub.dll PORT
//   /hub        the hub; clients receive "notify" with a payload {title, message, tag, ts}
//   POST notify a JSON payload, sent as "notify" to every connected client (ts, when absent, is now)
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using System;
using System.Text.Json.Nodes;

var builder = WebApplication.CreateBuilder();
builder.Logging.ClearProviders();
builder.Services.AddSignalR();
var app = builder.Build();
app.MapHub<NotificationsHub>("/hub");
app.MapPost("/notify", async (JsonObject payload, IHubContext<NotificationsHub> hub) =>
{
    payload["ts"] ??= DateTime.UtcNow;
    await hub.Clients.All.SendAsync("notify", payload);
    return Results.Ok();
});
app.Urls.Add("http://127.0.0.1:" + args[0]);
await app.StartAsync();
Console.WriteLine("listening on 127.0.0.1:" + args[0]);
await app.WaitForShutdownAsync();

class NotificationsHub : Hub { }
