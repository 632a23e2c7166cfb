// Plain stand-in for Unity's UnityWebRequest, its upload and download handlers and the operation Send()
// returns: real HTTP through HttpClient in the background, to the hosts HostMap allows.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking {
	public class UploadHandler {
		internal byte[] data;
	}

	public class UploadHandlerRaw : UploadHandler {
		public UploadHandlerRaw(byte[] data) {
			this.data = data;
		}
	}

	public class DownloadHandler {
		internal byte[] data;

		public string text {
			get { return data == null ? null : Encoding.UTF8.GetString(data); }
		}
	}

	public class DownloadHandlerBuffer : DownloadHandler {
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation {
	}

	public class UnityWebRequest : IDisposable {
		static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });

		readonly string url;
		readonly string method;
		readonly Dictionary<string, string> headers = new Dictionary<string, string>();
		public UploadHandler uploadHandler;
		public DownloadHandler downloadHandler;
		public string error;

		public UnityWebRequest(string url, string method) {
			this.url = url;
			this.method = method;
		}

		public static UnityWebRequest Get(string url) {
			return new UnityWebRequest(url, "GET") { downloadHandler = new DownloadHandlerBuffer() };
		}

		public void SetRequestHeader(string name, string value) {
			headers[name] = value;
		}

		// Starts the request; the operation is done when the answer (or the failure) is in.
		public UnityWebRequestAsyncOperation Send() {
			UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
			Task.Run(async () => {
				try {
					HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), HostMap.Resolve(new Uri(url)));
					if (uploadHandler != null) request.Content = new ByteArrayContent(uploadHandler.data ?? new byte[0]);
					foreach (KeyValuePair<string, string> h in headers) {
						if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
							request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
					using (HttpResponseMessage response = await client.SendAsync(request)) {
						byte[] body = await response.Content.ReadAsByteArrayAsync();
						if (downloadHandler != null) downloadHandler.data = body;
						if (!response.IsSuccessStatusCode) error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				} catch (Exception e) {
					// A failure to connect leaves the message of the .NET exception in error, not
					// the error text Unity's own transport would give.
					error = e.InnerException != null ? e.InnerException.Message : e.Message;
				} finally {
					Volatile.Write(ref op.done, true);
				}
			});
			return op;
		}

		/// <summary>
		/// Does nothing in this stub, while Unity's Dispose frees the request's native resources
		/// and its handlers.
		/// </summary>
		public void Dispose() {
		}
	}
}
