using System;
using System.Net.Http;
using UnityEngine;

public partial class ConfigGame
{
	public const string IDGame_IOS = "";

	/*********************
	FACEBOOK ========
	********************/
	public const string FollowUs_small = "fb://page/000000000000000";
	public const string FollowUs_full = "https://www.facebook.com/ExampleGamePage/";

	/*********************
	PRIVACY ========
	********************/
	public const string Privacy = "https://privacy.example/policy";

    /// <summary>
    /// The connection-check page; a setting, so it can point at another host.
    /// </summary>
    public static string connectionCheckURL = "http://www.apple.com/library/test/success.html";

    /// <summary>
    /// The result comes entirely from Check, given this probe URL and the marker text "Success".
    /// </summary>
    public static bool isCheckedConnected()
    {
        //URL bị Viettel hoặc các nhà mạng chặn file này nhằm ép buộc người dùng cài đặt plugin của họ.
        return Check(connectionCheckURL, "Success");
    }

    /// <summary>
    /// Whether the page at url can be read and holds marker.
    /// </summary>
    public static bool Check(string url, string marker)
    {
        try
        {
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
            {
                return client.GetStringAsync(url).GetAwaiter().GetResult().Contains(marker);
            }
        }
        catch (Exception)
        {
            return false;
        }
    }
}
