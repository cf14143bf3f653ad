// Stand-in for UnityEngine.Networking.UnityWebRequest (GET only) on System.Net.Http: SendWebRequest starts the request
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public byte[] data { get; internal set; }
		public string text => data == null ? null : System.Text.Encoding.UTF8.GetString(data);
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation { }

	public class UnityWebRequest : IDisposable
	{
		public enum Result { InProgress, Success, ConnectionError, ProtocolError }

		/// <summary>
		/// Every request times out after 30 seconds and then reports ConnectionError, whereas
		/// Unity's timeout defaults to zero, meaning no timeout.
		/// </summary>
		static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

		public string url { get; set; }
		public DownloadHandler downloadHandler { get; set; } = new DownloadHandler();
		public Result result { get; private set; } = Result.InProgress;
		UnityWebRequestAsyncOperation m_Operation;

		public static UnityWebRequest Get(string uri) => new UnityWebRequest { url = uri };

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			if (m_Operation == null) { m_Operation = new UnityWebRequestAsyncOperation(); Task.Run(Run); }
			return m_Operation;
		}

		async Task Run()
		{
			try
			{
				using (HttpResponseMessage response = await Client.GetAsync(url).ConfigureAwait(false))
				{
					downloadHandler.data = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					result = response.IsSuccessStatusCode ? Result.Success : Result.ProtocolError;
				}
			}
			catch (Exception) { result = Result.ConnectionError; }
			m_Operation.m_IsDone = true;
		}

		public void Dispose() { }
	}
}
