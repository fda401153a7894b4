using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Helpers shared by the screens: notices, text checks, signatures and formatting.
/// </summary>
public static class MUtils
{
    private const string NOTICE_PANEL = "UINoticePanel";

    public static void ShowNotice(string text)
    {
        ShowNotice(text, null, string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public static void ShowNotice(string text, Action okCallback)
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel(NOTICE_PANEL, text, null, string.Empty, string.Empty, string.Empty, string.Empty, okCallback);
    }

    public static void ShowNotice(string text, GameObject target, string okMethod)
    {
        ShowNotice(text, target, okMethod, string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// OK (and Cancel, when a cancel method is given) close the notice and send their method to target by name.
    /// </summary>
    public static void ShowNotice(string text, GameObject target, string okMethod, string cancelMethod, string okText, string cancelText)
    {
        Debug.Log("[notice] " + text);
        UIPanelManagerGlobal.GetInstance().OpenPanel(NOTICE_PANEL, text, target, okMethod, cancelMethod, okText, cancelText, null);
    }

    /// <summary>
    /// The middle 16 hex digits (8 to 23) of the text's MD5, in lower case.
    /// </summary>
    public static string Get16Md5Str(string text)
    {
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(text));
        return Convert.ToHexString(hash).ToLowerInvariant().Substring(8, 16);
    }

    public static string UrlEncode(string text)
    {
        return Uri.EscapeDataString(text ?? string.Empty);
    }

    /// <summary>
    /// Characters counted as a display width: a Chinese character counts two.
    /// </summary>
    public static int GetCharactorCount(string text)
    {
        int count = 0;
        foreach (char c in text)
        {
            count += IsChinese(c.ToString()) ? 2 : 1;
        }
        return count;
    }

    public static bool IsChinese(string text)
    {
        return Regex.IsMatch(text, "[\u4e00-\u9fa5]");
    }

    public static bool IsTelePhone(string text)
    {
        return Regex.IsMatch(text, @"^1[3-9]\d{9}$|^01[016789]\d{7,8}$");
    }

    public static bool IsNumber(string text)
    {
        return Regex.IsMatch(text, @"^\d+$");
    }

    /// <summary>
    /// Cuts text longer than max characters to max characters plus the suffix.
    /// </summary>
    public static string TruncateString(string text, int max, string suffix)
    {
        if (string.IsNullOrEmpty(text) || text.Length <= max)
        {
            return text;
        }
        return text.Substring(0, max) + suffix;
    }

    /// <summary>
    /// The same day with the given time of day.
    /// </summary>
    public static DateTime ChangeTime(DateTime time, int hour, int minute, int second, int millisecond)
    {
        return new DateTime(time.Year, time.Month, time.Day, hour, minute, second, millisecond, time.Kind);
    }

    public static bool IsActive(Transform trans)
    {
        return trans != null && trans.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// A count with thousands separators: 1234567 gives "1,234,567".
    /// </summary>
    public static string FormatNumber(long number)
    {
        return number.ToString("#,0", System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// True when the role has at least cost diamonds; otherwise the notice that diamonds are short.
    /// </summary>
    public static bool CheckUserDiamondAndShowNotice(int cost)
    {
        if (RoleDataCenter.roleInfoData.roleResBean.diamond >= cost)
        {
            return true;
        }
        ShowNotice(StormLocalization.Get("Diamond_Not_Enough"));
        return false;
    }

    /// <summary>
    /// The number in text, or def when it is not one.
    /// </summary>
    public static int PraseInt(string text, int def)
    {
        int value;
        return int.TryParse(text, out value) ? value : def;
    }

    /// <summary>
    /// Puts an object and everything under it on a layer.
    /// </summary>
    public static void SetAllChildLayer(Transform trans, int layer)
    {
        foreach (Transform t in trans.GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = layer;
        }
    }

    /// <summary>
    /// Draws a circle on the ground in the editor's scene view.
    /// </summary>
    public static void DrawRound(Vector3 center, float radius)
    {
        Vector3 last = center + new Vector3(radius, 0, 0);
        for (int i = 1; i <= 36; i++)
        {
            float a = i * 10 * Mathf.Deg2Rad;
            Vector3 next = center + new Vector3(Mathf.Cos(a) * radius, 0, Mathf.Sin(a) * radius);
            Gizmos.DrawLine(last, next);
            last = next;
        }
    }

    public static string GetHeroTypeIconName(int heroType)
    {
        return "icon_herotype_" + heroType;
    }

    /// <summary>
    /// A hero card's background by grade; gold purple heroes have their own.
    /// </summary>
    public static string GetCardQualityBgName(int grade, bool isGoldPurple)
    {
        return isGoldPurple ? "card_bg_goldpurple" : "card_bg_" + grade;
    }

    public static string GetCardFragmentQualityBgName(int grade)
    {
        return "card_fragment_" + grade;
    }

    /// <summary>
    /// The colour tag that a hero's name takes by grade: green, blue, then purple and above.
    /// </summary>
    public static string GetHeroQualityColor(int grade)
    {
        if (grade >= (int)EmHerogrades.EmHero_purple)
        {
            return "[c050f0]";
        }
        return grade == (int)EmHerogrades.EmHero_blue ? "[3fa9f5]" : "[4ee44e]";
    }

    /// <summary>
    /// Sorts the entries from lo to hi (both included) by their own order.
    /// </summary>
    public static void QuickSort<T>(List<T> list, int lo, int hi) where T : IComparable
    {
        list.Sort(lo, hi - lo + 1, Comparer<T>.Default);
    }
}
