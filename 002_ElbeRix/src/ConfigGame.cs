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
    /// The result comes entirely from Check, given this probe URL and the marker text "Success".
    /// </summary>
    public static bool isCheckedConnected()
    {
        //URL bị Viettel hoặc các nhà mạng chặn file này nhằm ép buộc người dùng cài đặt plugin của họ.
        string url = "http://www.apple.com/library/test/success.html";
        return Check(url, "Success");
    }
}
