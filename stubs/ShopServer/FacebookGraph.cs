// Stand-in for Facebook's sign-in dialog and Graph API, as FacebookProfilePage and FacebookViewModel use them:
// GET /graph/dialog/oauth?name=NAME&redirect_uri=URI signs NAME in (the same name keeps its Facebook id) and
// redirects to URI (https, as Facebook serves it) with #access_token=T&expires_in=S;
// GET /graph/me?access_token=T answers {"id", "name"} of that sign-in.
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace ShopServer
{
    public static class FacebookGraph
    {
        private static readonly Dictionary<string, string> ids = new Dictionary<string, string>();
        private static readonly Dictionary<string, (string Id, string Name)> tokens = new Dictionary<string, (string, string)>();

        public static void Map(WebApplication app)
        {
            app.MapGet("/graph/dialog/oauth", (string name, string redirect_uri) =>
            {
                if (string.IsNullOrWhiteSpace(name) || !Uri.TryCreate(redirect_uri, UriKind.Absolute, out var back))
                    return Results.BadRequest();
                string token = Guid.NewGuid().ToString("N");
                lock (tokens)
                {
                    if (!ids.TryGetValue(name, out var id))
                        ids[name] = id = (100000 + ids.Count + 1).ToString();
                    tokens[token] = (id, name);
                }
                var redirect = new UriBuilder(back) { Scheme = "https", Port = -1, Fragment = "" };
                Console.WriteLine("[facebook] " + name + " signed in");
                return Results.Redirect(redirect.Uri + "#access_token=" + token + "&expires_in=5183999");
            });
            app.MapGet("/graph/me", (string access_token) =>
            {
                lock (tokens)
                    return access_token != null && tokens.TryGetValue(access_token, out var user)
                        ? Results.Json(new { id = user.Id, name = user.Name })
                        : Results.Json(new { error = new { message = "Invalid OAuth access token." } }, statusCode: 400);
            });
        }
    }
}
