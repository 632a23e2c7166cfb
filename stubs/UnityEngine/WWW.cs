// Plain stand-in for Unity's WWW: a real HTTP request (GET, or POST when given data) made in the background,
// so that a caller spinning on isDone sees it finish; a file:// URL reads the file. Yieldable in a coroutine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine {
	public class WWW : CustomYieldInstruction, IDisposable {
		static readonly HttpClient client = new HttpClient();
		readonly CancellationTokenSource cancel = new CancellationTokenSource();
		volatile bool done;
		byte[] bytes = new byte[0];
		string failure;

		public WWW(string url) : this(url, null, null) {
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers) {
			Task.Run(() => Fetch(url, postData, headers));
		}

		async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers) {
			try {
				Uri uri = new Uri(url);
				if (uri.IsFile) {
					bytes = await File.ReadAllBytesAsync(uri.LocalPath, cancel.Token);
				} else {
					HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, HostMap.Resolve(uri));
					if (postData != null) request.Content = new ByteArrayContent(postData);
					// A header name that HTTP refuses (one with a space, say) is left out.
					if (headers != null) {
						foreach (var h in headers) {
							if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
					}
					using (HttpResponseMessage response = await client.SendAsync(request, cancel.Token)) {
						bytes = await response.Content.ReadAsByteArrayAsync();
						if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
					}
				}
			} catch (Exception e) {
				failure = e.Message;
			}
			done = true;
		}

		public bool isDone {
			get { return done; }
		}

		public override bool keepWaiting {
			get { return !done; }
		}

		// The body, also of an answer with an error status.
		public string text {
			get { return done ? Encoding.UTF8.GetString(bytes) : string.Empty; }
		}

		// null when the request succeeded.
		public string error {
			get { return done ? failure : null; }
		}

		public int bytesDownloaded {
			get { return done ? bytes.Length : 0; }
		}

		public void Dispose() {
			cancel.Cancel();
		}
	}
}
