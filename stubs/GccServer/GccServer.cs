// Plain stand-in for the publisher's sign-in and remote config service (GCC): a small HTTP server on
// 127.0.0.1 answering the paths the GCC handlers call from what it holds. It issues session tokens and checks
// them, serves its config, keeps a profile per uid, and accepts a purchase receipt only once AcceptReceipt
// was called for it. By hand: dotnet run --project stubs/GccServer -- [port] [config file].
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;

public sealed class GccServer : IDisposable {
	readonly HttpListener listener = new HttpListener();
	readonly string config;
	readonly Dictionary<string, string> tokens = new Dictionary<string, string>();				// session token -> uid
	readonly HashSet<string> links = new HashSet<string>();										// uid + " " + auth type
	readonly Dictionary<string, JsonObject> profiles = new Dictionary<string, JsonObject>();	// uid -> profile
	readonly Dictionary<string, string> receipts = new Dictionary<string, string>();			// receipt -> inapp
	readonly HashSet<string> bought = new HashSet<string>();									// app id + " " + uid + " " + inapp

	public GccServer(int port, string config) {
		this.config = config;
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	// Makes the server accept a purchase receipt, once, for the named inapp.
	public void AcceptReceipt(string receipt, string inapp) {
		lock (this) receipts[receipt] = inapp;
	}

	public void Dispose() {
		listener.Close();
	}

	void Serve() {
		while (true) {
			HttpListenerContext c;
			try {
				c = listener.GetContext();
			} catch (Exception) {
				return;
			}
			string body = new StreamReader(c.Request.InputStream).ReadToEnd();
			(int status, string answer) a;
			lock (this) {
				try {
					a = Answer(c.Request, body == "" ? new JsonObject() : JsonNode.Parse(body).AsObject());
				} catch (Exception e) {
					a = Error(400, e.Message);
				}
			}
			byte[] bytes = Encoding.UTF8.GetBytes(a.answer);
			try {
				c.Response.StatusCode = a.status;
				c.Response.ContentType = "application/json";
				c.Response.OutputStream.Write(bytes, 0, bytes.Length);
				c.Response.Close();
			} catch (Exception) {
				// The client went away, or the server was closed meanwhile.
			}
		}
	}

	static (int, string) Error(int status, string message) {
		return (status, new JsonObject { ["error"] = message }.ToJsonString());
	}

	(int, string) Answer(HttpListenerRequest r, JsonObject body) {
		string path = r.HttpMethod + " " + r.Url.AbsolutePath.Trim('/');
		Func<string, string> arg = name => r.QueryString[name] ?? body[name]?.ToString();
		if (path == "POST api/v1/sign_in_anonymous" || path == "POST api/v1/sign_in_social") {
			if (string.IsNullOrEmpty(arg("uid"))) return Error(400, "no uid");
			if (path.EndsWith("social")) {
				if (string.IsNullOrEmpty(arg("social_id")) || string.IsNullOrEmpty(arg("social_token"))) return Error(400, "no social account");
				links.Add(arg("uid") + " " + arg("auth_type"));
			}
			string token = Guid.NewGuid().ToString("N");
			tokens[token] = arg("uid");
			return (200, new JsonObject { ["session_token"] = token, ["uid"] = arg("uid") }.ToJsonString());
		}
		if (path == "GET api/v1/inapp")
			return (200, new JsonObject { ["inapps"] = new JsonArray(bought.Select(b => b.Split(' ')).Where(b => b[0] == arg("app_id")).Select(b => (JsonNode)b[2]).Distinct().ToArray()) }.ToJsonString());
		string uid;
		if (!tokens.TryGetValue(arg("session_token") ?? "", out uid) || (arg("uid") != null && arg("uid") != uid)) return Error(401, "unknown session_token");
		if (!profiles.ContainsKey(uid)) profiles[uid] = new JsonObject();
		switch (path) {
			case "DELETE api/v1/sign_out":
				tokens.Remove(arg("session_token"));
				return (200, "{\"result\": \"ok\"}");
			case "DELETE api/v1/social_account":
				return links.Remove(uid + " " + arg("auth_type")) ? (200, "{\"result\": \"ok\"}") : Error(404, "no linked account");
			case "GET api/v1/full_config":
				return (200, config);
			case "POST api/v1/inapp/buy":
				if (!receipts.Remove(arg("receipt"), out string inapp)) return Error(402, "receipt not accepted");
				bought.Add(arg("app_id") + " " + uid + " " + inapp);
				return (200, new JsonObject { ["result"] = "ok", ["inapp"] = inapp }.ToJsonString());
			case "GET api/v1/inapp/buy":
				if (!bought.Contains(arg("app_id") + " " + uid + " " + arg("inapp"))) return Error(404, "not bought");
				return (200, new JsonObject { ["inapp"] = arg("inapp"), ["bought"] = true }.ToJsonString());
			case "GET api/v1/user_profile":
				string[] fields = (arg("fields") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
				return (200, new JsonObject(profiles[uid].Where(p => fields.Length == 0 || fields.Contains(p.Key)).Select(p => KeyValuePair.Create(p.Key, p.Value?.DeepClone()))).ToJsonString());
			case "PUT api/v1/user_profile":
				foreach (var p in body["data"].AsObject()) profiles[uid][p.Key] = p.Value?.DeepClone();
				return (200, profiles[uid].ToJsonString());
		}
		return Error(404, "no such path");
	}

	static void Main(string[] args) {
		int port = args.Length > 0 ? int.Parse(args[0]) : 8090;
		string file = args.Length > 1 ? args[1] : "src/StreamingAssets/gcc_config.json";
		using (new GccServer(port, File.ReadAllText(file))) {
			Console.WriteLine("GCC stand-in on http://127.0.0.1:" + port + "/; Ctrl+C stops it");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
