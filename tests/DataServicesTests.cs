/*
 * Exercises the JSON file and web services, IP geolocation, ConfigGame's connection check and the
 * cross-promotion flow against LocalServer, a loopback HTTP server whose pages map absolute paths
 * to bodies. Tests register pages and point a service's static URL at server.url, then pump frames
 * with StepUntil until the callbacks have fired. Manager resets the clock and prefs before adding
 * the component under test to a new object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using BraneNor.CrossPromo;
using ElbeRix.Common;
using ElbeRix.Data;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// A web server on 127.0.0.1 answering the registered paths (404 for the rest).
sealed class LocalServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	/// <summary>
	/// Keys are absolute paths with a leading slash, such as "/data.json"; a query string takes no
	/// part in the match.
	/// </summary>
	public readonly Dictionary<string, string> pages = new Dictionary<string, string>();
	public readonly string url;

	public LocalServer()
	{
		// Binding port 0 makes the OS pick a free port, which is read back and released so that
		// HttpListener can take it.
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		url = "http://127.0.0.1:" + port + "/";
		listener.Prefixes.Add(url);
		listener.Start();
		// A background thread does not keep the test process alive.
		new Thread(Serve) { IsBackground = true }.Start();
	}

	void Serve()
	{
		try
		{
			while (true)
			{
				// Blocks until a request arrives; once Dispose closes the listener this throws and
				// the empty catch ends the loop.
				HttpListenerContext c = listener.GetContext();
				string body;
				// The lookup is made under the dictionary's lock.
				lock (pages) pages.TryGetValue(c.Request.Url.AbsolutePath, out body);
				// A missing path gets 404 with the body "not found".
				c.Response.StatusCode = body == null ? 404 : 200;
				byte[] bytes = Encoding.UTF8.GetBytes(body ?? "not found");
				c.Response.OutputStream.Write(bytes, 0, bytes.Length);
				c.Response.Close();
			}
		}
		catch (Exception) { }
	}

	public static void StepUntil(Func<bool> done)
	{
		// Steps a frame, then sleeps 2 ms, until done holds or 10 s of wall time pass; a timeout
		// returns quietly, and the assertion after the call is what fails.
		for (DateTime end = DateTime.Now.AddSeconds(10); !done() && DateTime.Now < end; Thread.Sleep(2)) Frames.Step();
	}

	public void Dispose() => listener.Close();
}

// JSON files and web data, geolocation, the connection check and the cross-promotion.
[Collection("Unity")]
public class DataServicesTests
{
	static T Manager<T>() where T : MonoBehaviour
	{
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		return new GameObject("ElbeRix").AddComponent<T>();
	}

	[Fact]
	public void SavedObjectLoadsBackEqual()
	{
		JSONManager json = Manager<JSONManager>();
		string path = FUtils.DATA_PATH + "/tests/geo.json";
		// Only countryCode and city are set, so zip has to load back as null.
		json.SaveJSONToFile(path, new GeoLocationInfo { countryCode = "NO", city = "Oslo" });
		GeoLocationInfo loaded = json.LoadJSONFromFile<GeoLocationInfo>(path);
		Assert.True(new GameObject().AddComponent<FUtils>().FileExists(path));
		Assert.Equal(("NO", "Oslo", (string)null), (loaded.countryCode, loaded.city, loaded.zip));
	}

	[Fact]
	public void WebJsonIsFetchedAndMissingPageGivesLoadError()
	{
		using var server = new LocalServer();
		server.pages["/data.json"] = "{\"country\":\"Norway\",\"lat\":59.9}";
		JSONManager json = Manager<JSONManager>();
		GeoLocationInfo info = null;
		JSONDataError error = null;
		// Both requests are in flight together, and a call to the wrong callback fails the test.
		json.GetJSONDataFromWWW<GeoLocationInfo>(server.url + "data.json", i => info = i, e => Assert.Fail("error"));
		json.GetJSONDataFromWWW<GeoLocationInfo>(server.url + "missing.json", i => Assert.Fail("data"), e => error = e);
		LocalServer.StepUntil(() => info != null && error != null);
		// The JSON number 59.9 is expected to arrive as the string "59.9".
		Assert.Equal(("Norway", "59.9"), (info.country, info.lat));
		Assert.Equal(typeof(JSONDataLoadError), error.GetErrorType());
	}

	[Fact]
	public void GeoLocationReadsTheServedCountryCode()
	{
		using var server = new LocalServer();
		server.pages["/json/10.1.2.3"] = "{\"status\":\"success\",\"countryCode\":\"DE\",\"query\":\"10.1.2.3\"}";
		IPManager.IP_API_SERVER = server.url + "json";
		GeoLocationInfo info = null;
		Manager<IPManager>().GetGeoLocation(new GeoLocationRequest { ip = "10.1.2.3", callback = i => info = i });
		LocalServer.StepUntil(() => info != null);
		Assert.Equal("DE", info.countryCode);
	}

	[Fact]
	public void ConnectionCheckNeedsThePageAndItsMarker()
	{
		using var server = new LocalServer();
		server.pages["/ok.html"] = "<html>Success</html>";
		// True only when the page exists and its body holds the marker; a 404 fails, because its
		// body is "not found".
		Assert.True(ConfigGame.Check(server.url + "ok.html", "Success"));
		Assert.False(ConfigGame.Check(server.url + "ok.html", "Welcome"));
		Assert.False(ConfigGame.Check(server.url + "gone.html", "Success"));
	}

	static string Xml<T>(T data)
	{
		var writer = new StringWriter();
		// XmlSerializer writes the object's public fields and properties into the string.
		new XmlSerializer(typeof(T)).Serialize(writer, data);
		return writer.ToString();
	}

	[Fact]
	public void ServedPromoShowsTheAppAndOpensItsMarket()
	{
		using var server = new LocalServer();
		// Removing the local copy of the app file makes the manager fetch it from the server.
		File.Delete(CrossPromoManager.dataPath + CrossPromoManager.localCrossPromoAppURL);
		CrossPromoManager.ftpStorageURL = server.url;
		// A count of zero lets the promo show now; once shown, the count becomes the app's
		// showRate of 2.
		CrossPromoManager.showRateLeft = 0;
		// The manager file maps this app's identifier to apps/stickman/, where the app package and
		// its icon, given by a relative path, are served.
		server.pages["/cross-promo-manager.xml"] = Xml(new CrossPromoFtpManager { appsLinks = new List<FtpAppLink> { new FtpAppLink { appBundleID = Application.identifier, fullDirectory = "apps/stickman/" } } });
		server.pages["/apps/stickman/cross-promo-app.xml"] = Xml(new CrossPromoAppPackage { apps = new List<CrossPromoApp> { new CrossPromoApp { bundleID = Application.identifier, targetAppBundleID = "com.other.racer", name = "Racer", developer = "Other", showRate = 2, iconLocalPath = "icon.png" } } });
		server.pages["/apps/stickman/icon.png"] = "icon";
		Frames.Reset();
		PlayerPrefs.DeleteAll();
		CrossPromoManager manager = MenuServices.BuildCrossPromo(false);
		AudioSource music = manager.gameObject.AddComponent<AudioSource>();
		music.volume = 0.8f;
		CrossPromoInterstitialTarget target = manager.crossPromoCanvas.horizontalInterstitialTarget;
		GameObject root = target.notificationRootGameObject;
		manager.RunCrossPromo();
		LocalServer.StepUntil(() => target.appNameText.text == "Racer");
		Assert.True(root.activeSelf);
		// The music volume is 0 while the promo is shown and is put back to 0.8 on close.
		Assert.Equal(("Other", 0f, 2), (target.developerNameText.text, music.volume, CrossPromoManager.showRateLeft));
		target.openButton.onClick.Invoke();
		// The market link is built from targetAppBundleID.
		Assert.Equal("market://details?id=com.other.racer", Application.lastOpenedURL);
		target.closeButton.onClick.Invoke();
		Assert.Equal(0.8f, music.volume);
	}
}
