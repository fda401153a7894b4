/*
 * Loads one static-data table lazily. The instance getter loads the JSON asset on first use once
 * StaticDataCenter.InitDataMap has set isInited, and hooks a reset that clears it, so the table
 * loads again after the next InitDataMap. Before then, instance is null and GetTemplateVO returns
 * null without logging.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LitJson;
using UnityEngine;

/// <summary>
/// One static-data table: the rows of Resources/StaticData/&lt;template class&gt;.json, read with LitJson the first
/// time the table is used after StaticDataCenter.InitDataMap. GetTemplateVO looks a row up by its first field,
/// the table's id.
/// </summary>
public class TemplateVODataCenter<T> where T : class
{
    private static TemplateVODataCenter<T> loaded;
    /// <summary>
    /// The key is the first public instance field that reflection returns for the row type, and its
    /// value must convert to int.
    /// </summary>
    private static readonly FieldInfo keyField = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)[0];

    public T[] array = new T[0];
    private Dictionary<int, T> map = new Dictionary<int, T>();

    public static TemplateVODataCenter<T> instance
    {
        get
        {
            if (loaded == null && StaticDataCenter.isInited)
            {
                loaded = Load();
                // Each load adds one handler, and InitDataMap drops all handlers after calling
                // them, so they do not pile up.
                StaticDataCenter.onReset += () => loaded = null;
            }
            return loaded;
        }
    }

    private static TemplateVODataCenter<T> Load()
    {
        TemplateVODataCenter<T> table = new TemplateVODataCenter<T>();
        TextAsset asset = Resources.Load<TextAsset>(StaticDataCenter.PATH + typeof(T).Name);
        if (asset == null)
        {
            Debug.LogError("static data " + typeof(T).Name + " is missing");
            return table;
        }
        table.array = JsonMapper.ToObject<T[]>(asset.text);
        foreach (T row in table.array)
        {
            // For a duplicate id, the map keeps the last row, while array keeps every row.
            table.map[Convert.ToInt32(keyField.GetValue(row))] = row;
        }
        return table;
    }

    public static T GetTemplateVO(int id, bool logError = true)
    {
        T row = null;
        if (instance != null && !instance.map.TryGetValue(id, out row) && logError)
        {
            Debug.LogError(typeof(T).Name + " has no row " + id);
        }
        return row;
    }
}
