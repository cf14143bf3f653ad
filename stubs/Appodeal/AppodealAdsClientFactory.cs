/*
 * An empty class here, whereas Appodeal's factory returns the platform's ads client.
 */
using AppodealAds.Unity.Common;
using UnityEngine;

namespace AppodealAds.Unity
{
    internal class AppodealAdsClientFactory
    {
    }
}
