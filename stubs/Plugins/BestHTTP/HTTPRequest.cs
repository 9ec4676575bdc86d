// Stand-in for BestHTTP's HTTPRequest, HTTPResponse and OnRequestFinishedDelegate: Send() makes a real
// HTTP GET with HttpClient on a background task; the callback runs later on the game's thread, from
// HTTPUpdateDelegator's Update. On failure the callback gets request.Exception set and a null response.
// A setting of this stand-in (not of BestHTTP), read as each request goes out: the environment variable
// HTTP_HOSTS="name:port=host:port;..." sends requests for name:port to host:port, like a hosts file
// (this is how the game's server host is pointed at the server stand-in on this machine).
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace BestHTTP
{
	public delegate void OnRequestFinishedDelegate(HTTPRequest originalRequest, HTTPResponse response);

	public class HTTPRequest
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };

		readonly Uri uri;
		readonly OnRequestFinishedDelegate callback;
		HTTPResponse response;

		public Exception Exception { get; private set; }

		public HTTPRequest(Uri uri, OnRequestFinishedDelegate callback)
		{
			this.uri = uri;
			this.callback = callback;
		}

		public HTTPRequest Send()
		{
			HTTPUpdateDelegator delegator = HTTPUpdateDelegator.Get();
			Task.Run(async () =>
			{
				try
				{
					using (HttpResponseMessage msg = await client.GetAsync(MapHost(uri)))
						response = new HTTPResponse(await msg.Content.ReadAsStringAsync());
				}
				catch (Exception e)
				{
					Exception = e;
				}
				delegator.Finished(this);
			});
			return this;
		}

		static Uri MapHost(Uri uri)
		{
			string hosts = Environment.GetEnvironmentVariable("HTTP_HOSTS");
			if (string.IsNullOrEmpty(hosts))
				return uri;
			foreach (string entry in hosts.Split(';'))
			{
				string[] pair = entry.Split('=');
				if (pair.Length == 2 && pair[0].Trim() == uri.Authority)
					return new Uri(uri.Scheme + "://" + pair[1].Trim() + uri.PathAndQuery);
			}
			return uri;
		}

		internal void CallCallback()
		{
			if (callback != null)
				callback(this, response);
		}
	}

	public class HTTPResponse
	{
		public string DataAsText { get; private set; }

		internal HTTPResponse(string text)
		{
			DataAsText = text;
		}
	}
}
