// Stand-in for the studio's server settings: the base URL comes from SERVER_BASE_URL, else a
// server on this machine. The studio's server is not rebuilt; requests that find none fail.
using System;

public static class ServerExamination
{
	public static string BaseURL
	{
		get
		{
			var url = Environment.GetEnvironmentVariable("SERVER_BASE_URL");
			return string.IsNullOrEmpty(url) ? "http://localhost:8080/" : url;
		}
	}
}
