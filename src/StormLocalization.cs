/*
 * Each table loads in two steps: a Load…Asset call takes the TextAsset from Resources and calls
 * done, then the matching static Init call parses it into a dictionary or a paragraph list. The
 * Init calls read the asset fields of the one shared instance, so each must come after its load;
 * run earlier, it finds no asset and yields an empty table. Get serves the main table and GetGULK
 * the start-up table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Localised texts by key from Resources/Localization: the start-up texts (GULK) load first, then the two
/// agreement texts (one entry per paragraph), then the main table. Get returns the key itself when a text is
/// missing.
/// </summary>
public class StormLocalization
{
    private const string PATH = "Localization/";

    private static StormLocalization instance;
    /// <summary>
    /// Starts empty, so Get returns keys unchanged until Init runs.
    /// </summary>
    private static Dictionary<string, string> languageTable = new Dictionary<string, string>();
    private static Dictionary<string, string> gameUpdateTable = new Dictionary<string, string>();

    public static List<string> agreementLeftStr = new List<string>();
    public static List<string> agreementRightStr = new List<string>();

    private TextAsset languageAsset;
    private TextAsset gameUpdateAsset;
    private TextAsset agreementLeftAsset;
    private TextAsset agreementRightAsset;

    public static StormLocalization GetInstance()
    {
        if (instance == null)
        {
            instance = new StormLocalization();
        }
        return instance;
    }

    public void LoadGameUpdateLanguageAsset(Action done)
    {
        gameUpdateAsset = Resources.Load<TextAsset>(PATH + "GameUpdateLanguage");
        done();
    }

    public void LoadGameAgreementLeftAsset(Action done)
    {
        agreementLeftAsset = Resources.Load<TextAsset>(PATH + "AgreementLeft");
        done();
    }

    public void LoadGameAgreementRightAsset(Action done)
    {
        agreementRightAsset = Resources.Load<TextAsset>(PATH + "AgreementRight");
        done();
    }

    public void LoadLanguageAsset(Action done)
    {
        languageAsset = Resources.Load<TextAsset>(PATH + "Language");
        done();
    }

    public static void InitGameUpdateLanguage()
    {
        gameUpdateTable = ReadTable(GetInstance().gameUpdateAsset);
    }

    public static void InitGameAgreementLeft()
    {
        agreementLeftStr = ReadParagraphs(GetInstance().agreementLeftAsset);
    }

    public static void InitGameAgreementRight()
    {
        agreementRightStr = ReadParagraphs(GetInstance().agreementRightAsset);
    }

    public static void Init()
    {
        languageTable = ReadTable(GetInstance().languageAsset);
    }

    public static string Get(string key)
    {
        string text;
        // A null key skips the lookup, since Dictionary.TryGetValue throws on null, and comes back
        // as null.
        return key != null && languageTable.TryGetValue(key, out text) ? text : key;
    }

    public static string GetGULK(string key)
    {
        string text;
        return key != null && gameUpdateTable.TryGetValue(key, out text) ? text : key;
    }

    private static Dictionary<string, string> ReadTable(TextAsset asset)
    {
        if (asset == null)
        {
            // A missing asset is logged and gives an empty table, so every lookup then falls back
            // to its key.
            Debug.LogError("localisation file missing");
            return new Dictionary<string, string>();
        }
        return new ByteReader(asset.bytes).ReadDictionary();
    }

    private static List<string> ReadParagraphs(TextAsset asset)
    {
        List<string> list = new List<string>();
        if (asset == null)
        {
            // A missing agreement asset gives an empty list with no log entry.
            return list;
        }
        // Carriage returns go first so Windows line ends still split on blank lines. Example:
        // "A\r\n\r\nB" gives ["A", "B"]. With three newlines, "A\n\n\nB" splits into "A" and
        // "\nB", and Trim turns the second into "B".
        foreach (string paragraph in asset.text.Replace("\r", string.Empty).Split(new string[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries))
        {
            list.Add(paragraph.Trim());
        }
        return list;
    }
}
