// Plain stand-in for the leaderboard's REST database: a loopback HTTP server keeping the JSON it is sent.
// PUT /<list>/<key>.json stores a value under its key; GET /<list>.json answers the list as an object
// keyed by key, ?orderBy="<field>"&limitToLast=N keeping the N with the highest field, lowest first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public class LeaderboardServer : IDisposable {
	readonly HttpListener listener;
	readonly Dictionary<string, SortedDictionary<string, JsonElement>> lists = new Dictionary<string, SortedDictionary<string, JsonElement>>();
	public readonly int port;

	// Listens on 127.0.0.1 at the port, or at a free one for 0.
	public LeaderboardServer(int port = 0) {
		for (int tries = 1; ; tries++) {
			this.port = port != 0 ? port : FreePort();
			listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + this.port + "/");
			try {
				listener.Start();
				break;
			} catch (HttpListenerException) when (port == 0 && tries < 5) {
			}
		}
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public static void Main(string[] args) {
		using (LeaderboardServer server = new LeaderboardServer(args.Length > 0 ? int.Parse(args[0]) : 8412)) {
			Console.WriteLine("Leaderboard server on http://127.0.0.1:" + server.port + "/ (Ctrl+C stops it)");
			Thread.Sleep(Timeout.Infinite);
		}
	}

	static int FreePort() {
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int free = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return free;
	}

	void Serve() {
		while (true) {
			HttpListenerContext context;
			try {
				context = listener.GetContext();
			} catch (Exception) {
				return;
			}
			int status = 200;
			string answer;
			try {
				answer = Answer(context.Request, ref status);
			} catch (Exception e) when (e is JsonException || e is FormatException || e is OverflowException) {
				status = 400;
				answer = Error("bad request: " + e.Message);
			}
			byte[] bytes = Encoding.UTF8.GetBytes(answer);
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	string Answer(HttpListenerRequest request, ref int status) {
		string path = request.Url.AbsolutePath.Trim('/');
		int slash = path.LastIndexOf('/');
		if (path.EndsWith(".json")) {
			path = path.Substring(0, path.Length - 5);
			lock (lists) {
				if (request.HttpMethod == "PUT" && slash > 0) {
					string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
					JsonElement value;
					using (JsonDocument doc = JsonDocument.Parse(body)) value = doc.RootElement.Clone();
					List(path.Substring(0, slash))[path.Substring(slash + 1)] = value;
					return value.GetRawText();
				}
				if (request.HttpMethod == "GET" && slash < 0)
					return Select(List(path), request.QueryString["orderBy"], request.QueryString["limitToLast"]);
			}
		}
		status = 404;
		return Error("no such path or method: " + request.HttpMethod + " " + request.Url.AbsolutePath);
	}

	SortedDictionary<string, JsonElement> List(string name) {
		if (!lists.TryGetValue(name, out SortedDictionary<string, JsonElement> list))
			lists[name] = list = new SortedDictionary<string, JsonElement>(StringComparer.Ordinal);
		return list;
	}

	static string Select(IEnumerable<KeyValuePair<string, JsonElement>> items, string orderBy, string limitToLast) {
		if (orderBy != null) {
			string field = orderBy.Trim('"');
			items = items.OrderBy(item => item.Value.ValueKind == JsonValueKind.Object && item.Value.TryGetProperty(field, out JsonElement v) &&
				v.ValueKind == JsonValueKind.Number ? v.GetDouble() : double.MinValue);
		}
		if (limitToLast != null)
			items = items.TakeLast(int.Parse(limitToLast));
		using (MemoryStream stream = new MemoryStream()) {
			using (Utf8JsonWriter writer = new Utf8JsonWriter(stream)) {
				writer.WriteStartObject();
				foreach (KeyValuePair<string, JsonElement> item in items) {
					writer.WritePropertyName(item.Key);
					item.Value.WriteTo(writer);
				}
				writer.WriteEndObject();
			}
			return Encoding.UTF8.GetString(stream.ToArray());
		}
	}

	static string Error(string message) {
		return JsonSerializer.Serialize(new Dictionary<string, string> { { "error", message } });
	}

	public void Dispose() {
		listener.Close();
	}
}
