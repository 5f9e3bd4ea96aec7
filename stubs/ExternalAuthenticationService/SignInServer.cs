// Stand-in for the external sign-in service that ExternalAuthenticationSecurityService and
// BraranixFranceExternalAuthenticationSecurityService (Application project, SecurityServices) call over HTTP at
// ExternalAuthenticationService:BaseAddress. It answers, on 127.0.0.1, the login call
// (AuthMethod:Uri, path "auth") and the user-info call (GetInfoMethod:Uri, path "info") from a
// user list given at start. The body tells the variant apart: "usernameS" is the standard
// service, "username" the Braranix France one.
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ExternalAuthenticationService;

public record SignInCentre(string Codice, string RagioneSociale);

/// <summary>
/// A user of the service: Profilo is a profile code (AMMINISTRATORE, CONSULENTE, PERSONALE,
/// AFFILIATO), Centri the centres the user may manage.
/// </summary>
public record SignInUser(string Username, string Password, string Profilo, IReadOnlyList<SignInCentre> Centri);

/// <summary>
/// Service-level credentials the callers send from configuration (BasicAuth:Username/Password as
/// HTTP Basic; AuthMethod/GetInfoMethod Login/Password in the body). When given, a call that
/// carries other values gets 401; when null, they are not checked.
/// </summary>
public record SignInServiceCredentials(string BasicUsername, string BasicPassword, string Login, string Password);

public sealed class SignInServer : IDisposable
{
    public const string AuthPath = "auth";
    public const string InfoPath = "info";

    private readonly Dictionary<string, SignInUser> users;
    private readonly SignInServiceCredentials? credentials;
    private readonly HttpListener listener = new();

    public SignInServer(IEnumerable<SignInUser> users, SignInServiceCredentials? credentials = null)
    {
        this.users = users.ToDictionary(u => u.Username);
        this.credentials = credentials;
    }

    /// <summary>
    /// Reads a JSON array of users, e.g.
    /// [{"Username":"mario","Password":"pw","Profilo":"AMMINISTRATORE","Centri":[{"Codice":"C001","RagioneSociale":"Officina"}]}].
    /// </summary>
    public static IReadOnlyList<SignInUser> ReadUsers(string path) =>
        JsonSerializer.Deserialize<List<SignInUser>>(File.ReadAllText(path), new JsonSerializerOptions(JsonSerializerDefaults.Web))
        ?? new List<SignInUser>();

    /// <summary>
    /// Starts listening on 127.0.0.1 (port 0 picks a free one) and returns the base address, with
    /// its trailing slash, for ExternalAuthenticationService:BaseAddress.
    /// </summary>
    public string Start(int port = 0)
    {
        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }

        var baseAddress = $"http://127.0.0.1:{port}/";
        listener.Prefixes.Add(baseAddress);
        listener.Start();
        _ = Task.Run(AcceptLoopAsync);
        return baseAddress;
    }

    public void Dispose() => listener.Close();

    private async Task AcceptLoopAsync()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await listener.GetContextAsync();
            }
            catch (Exception) when (!listener.IsListening)
            {
                return;
            }
            catch (HttpListenerException)
            {
                return;
            }

            try
            {
                await AnswerAsync(context);
            }
            catch (Exception)
            {
                context.Response.StatusCode = 500;
                context.Response.Close();
            }
        }
    }

    private async Task AnswerAsync(HttpListenerContext context)
    {
        var path = context.Request.Url!.AbsolutePath.Trim('/');
        if (context.Request.HttpMethod != "POST" || (path != AuthPath && path != InfoPath))
        {
            await ReplyAsync(context, 404, null);
            return;
        }

        using var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8);
        var body = JsonNode.Parse(await reader.ReadToEndAsync())?.AsObject() ?? new JsonObject();
        var login = path == AuthPath;
        var standard = body.ContainsKey("usernameS");
        var username = (string?)(standard ? body["usernameS"] : body["username"]) ?? string.Empty;

        // Service credentials: the standard service sends them on both calls (Basic + body); the
        // Braranix one only on the user-info call, in the body.
        if (credentials != null && (standard || !login))
        {
            var basicOk = !standard || context.Request.Headers["Authorization"] ==
                "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{credentials.BasicUsername}:{credentials.BasicPassword}"));
            if (!basicOk || (string?)body["login"] != credentials.Login || (string?)body["password"] != credentials.Password)
            {
                await ReplyAsync(context, 401, null);
                return;
            }
        }

        users.TryGetValue(username, out var user);
        var userPassword = (string?)(standard ? body["passwordS"] : body["password"]);
        var passwordOk = user != null && (!login || user.Password == userPassword);

        if (standard)
        {
            // Code 202 (unknown user) and 203 (wrong password) are what the caller treats as a
            // failed sign-in; any other code goes on.
            var code = user is null ? "202" : passwordOk ? "200" : "203";
            await ReplyAsync(context, 200, new JsonObject
            {
                ["Code"] = code,
                ["Profilo"] = passwordOk ? user!.Profilo : string.Empty,
                ["Dati"] = new JsonArray((passwordOk ? user!.Centri : []).Select(c =>
                    (JsonNode)new JsonObject { ["CodiceAd"] = c.Codice, ["RagioneSociale"] = c.RagioneSociale }).ToArray())
            });
        }
        else if (!passwordOk)
        {
            await ReplyAsync(context, 401, null);
        }
        else
        {
            await ReplyAsync(context, 200, new JsonObject
            {
                ["profilo"] = user!.Profilo,
                ["datiCentri"] = new JsonArray(user.Centri.Select(c =>
                    (JsonNode)new JsonObject { ["codiceAd"] = c.Codice, ["ragioneSociale"] = c.RagioneSociale }).ToArray())
            });
        }
    }

    private static async Task ReplyAsync(HttpListenerContext context, int status, JsonNode? body)
    {
        context.Response.StatusCode = status;
        if (body != null)
        {
            var bytes = Encoding.UTF8.GetBytes(body.ToJsonString());
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = bytes.Length;
            await context.Response.OutputStream.WriteAsync(bytes);
        }
        context.Response.Close();
    }
}
