// Stand-in for the Wheel-Size API v1 (api.wheel-size.com), which cannot be reached here: answers the calls of
// src/ZenroZo/Service/IRestApi.cs under /v1 by filtering the vehicles of vehicles.json. Bound to 127.0.0.1.
using System.Text.Json.Nodes;

var vehicles = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "vehicles.json"))).AsArray().Select(v => v.AsObject()).ToList();

var builder = WebApplication.CreateBuilder(args);
builder.Logging.ClearProviders();
var app = builder.Build();

app.Use(async (context, next) =>
{
    if (string.IsNullOrEmpty(context.Request.Query["user_key"]))
    {
        context.Response.StatusCode = StatusCodes.Status401Unauthorized;
        await context.Response.WriteAsJsonAsync(new { error = "user_key is required" });
        return;
    }
    await next();
});

// The vehicles that match each of make, year, model and trim given in the query.
IEnumerable<JsonObject> Matching(HttpRequest request) => vehicles.Where(v =>
    (!request.Query.ContainsKey("make") || (string)v["make"]["slug"] == request.Query["make"]) &&
    (!request.Query.ContainsKey("year") || v["year"].ToString() == request.Query["year"]) &&
    (!request.Query.ContainsKey("model") || (string)v["model"]["slug"] == request.Query["model"]) &&
    (!request.Query.ContainsKey("trim") || (string)v["slug"] == request.Query["trim"]));

app.MapGet("/v1/makes/", (HttpRequest request) =>
    Matching(request).Select(v => v["make"]).DistinctBy(m => (string)m["slug"]).OrderBy(m => (string)m["name"]));

app.MapGet("/v1/years/", (HttpRequest request) =>
    Matching(request).Select(v => (int)v["year"]).Distinct().OrderByDescending(y => y).Select(y => new { slug = y, name = y }));

app.MapGet("/v1/models/", (HttpRequest request) =>
    Matching(request).Select(v => v["model"]).DistinctBy(m => (string)m["slug"]).OrderBy(m => (string)m["name"]));

app.MapGet("/v1/search/by_model/", (HttpRequest request) => Matching(request));

app.Run(builder.Configuration["urls"] ?? "http://127.0.0.1:5080");
