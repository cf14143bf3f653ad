/*
 * Keeps missions statically, both as a list and as a string-keyed dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using Firebase.Analytics;

public static class AchievementsDictionary
{
    private static List<Mission> _achievements;
    private static Dictionary<string, Mission> _achievementDictionary;
}
