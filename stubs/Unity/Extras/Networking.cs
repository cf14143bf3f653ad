// Stand-in for UnityEngine.Networking.UnityWebRequest (GET only) on System.Net.Http: SendWebRequest starts the request
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class DownloadHandler : IDisposable
	{
		public byte[] data { get; internal set; }
		public string text => data == null ? null : System.Text.Encoding.UTF8.GetString(data);
		public bool isDone { get; internal set; }
		public void Dispose() { }
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation
	{
		public UnityWebRequest webRequest { get; internal set; }
	}

	public class UnityWebRequest : IDisposable
	{
		public enum Result
		{
			InProgress,
			Success,
			ConnectionError,
			ProtocolError,
			DataProcessingError
		}

		public const string kHttpVerbGET = "GET";

		static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		public string url { get; set; }
		public string method { get; set; } = kHttpVerbGET;
		public int timeout { get; set; }
		public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
		public Result result { get; private set; } = Result.InProgress;
		public string error { get; private set; }
		public long responseCode { get; private set; }
		volatile bool m_Done;

		UnityWebRequestAsyncOperation m_Operation;

		public UnityWebRequest() { }
		public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }

		public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, kHttpVerbGET);

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (m_Operation == null)
			{
				m_Operation = new UnityWebRequestAsyncOperation { webRequest = this };
				Task.Run(Run);
			}
			return m_Operation;
		}

		async Task Run()
		{
			try
			{
				using (var message = new HttpRequestMessage(new HttpMethod(method), url))
				using (var cancel = timeout > 0 ? new System.Threading.CancellationTokenSource(TimeSpan.FromSeconds(timeout)) : new System.Threading.CancellationTokenSource())
				using (HttpResponseMessage response = await Client.SendAsync(message, cancel.Token).ConfigureAwait(false))
				{
					responseCode = (long)response.StatusCode;
					if (downloadHandler != null)
					{
						downloadHandler.data = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						downloadHandler.isDone = true;
					}
					if (response.IsSuccessStatusCode)
					{
						result = Result.Success;
					}
					else
					{
						error = "HTTP/1.1 " + responseCode + " " + response.ReasonPhrase;
						result = Result.ProtocolError;
					}
				}
			}
			catch (Exception e)
			{
				error = e is TaskCanceledException ? "Request timeout" : "Cannot connect to destination host";
				result = Result.ConnectionError;
			}
			m_Done = true;
			m_Operation.m_Progress = 1f;
			System.Threading.Volatile.Write(ref m_Operation.m_IsDone, true);
		}

		public void Dispose() { }
	}
}
