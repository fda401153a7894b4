/*
 * Keeps a list of pending charge receipts in PlayerPrefs as one string per channel and role.
 * Entries are joined with '@'; GetListFormValue splits the string and GetListValue rejoins it, and
 * each add or remove reads the whole string, edits the list and saves it back. The current role
 * must be loaded, since its role key is part of the storage key.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;

/// <summary>
/// 充值凭证存储类
/// </summary>
public class ChargeReceiptStorage
{

    private string keyName;
    public ChargeReceiptStorage(string keyName)
    {
        this.keyName = keyName;
    }

    /// <summary>
    /// 获得当前充值渠道
    /// </summary>
    /// <returns></returns>
    private string GetReceiptTableKey()
    {
        // Key is "dickey" + channel + role key, so each role on each channel has its own receipt
        // list.
        return "dickey" + this.keyName + RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
    }

    /// <summary>
    /// 拼接list的内容
    /// </summary>
    /// <returns></returns>
    public string GetListValue(List<string> list)
    {
        // A null or empty list yields an empty string, which the readers treat as no receipts.
        if (list == null || list.Count == 0)
        {
            return string.Empty;
        }
        StringBuilder strb = new StringBuilder();
        foreach (string value in list)
        {
            // Each entry is followed by '@', so ["a","b"] becomes "a@b@" with a trailing
            // separator.
            strb.Append(value);
            strb.Append("@");
        }
        return strb.ToString();
    }


    public List<string> GetListFormValue(string valuedic)
    {
        string[] valuearr = valuedic.Split('@');
        List<string> valuelist = new List<string>();
        foreach (String value in valuearr)
        {
            // Dropping empty pieces lets both forms parse: "a@b@" gives two entries and a lone "a"
            // with no separator gives one.
            if (!String.IsNullOrEmpty(value))
            {
                valuelist.Add(value);
            }
        }
        return valuelist;
    }


    /// <summary>
    /// 存储充值凭证
    /// </summary>
    /// <param name="receiptValue"></param>
    public void AddReceiptToLocal(string receiptValue)
    {
        string keyValueName = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(keyValueName, string.Empty);
        if (String.IsNullOrEmpty(dicValue))
        {
            // The first receipt is stored as is; the next add parses it as a one-entry list and
            // writes the joined form.
            PlayerPrefs.SetString(keyValueName, receiptValue);
            Debug.Log(" AddReceiptToLocal dicValue " + receiptValue);
            PlayerPrefs.Save();
        }
        else
        {
            List<string> list = GetListFormValue(dicValue);
            list.Add(receiptValue);
            string v = GetListValue(list);
            PlayerPrefs.SetString(keyValueName, v);
            Debug.Log(" AddReceiptToLocal dicValue " + v);
            PlayerPrefs.Save();
        }
       
    }
    /// <summary>
    /// 移除充值凭证
    /// </summary>
    /// <param name="receiptData"></param>
    public void RemoveReceiptToLocal(string receiptData)
    {
        string keyValueName = GetReceiptTableKey();
        string dicValue = PlayerPrefs.GetString(keyValueName, string.Empty);
        Debug.Log(" RemoveReceiptToLocal " + dicValue);

        if (String.IsNullOrEmpty(dicValue))
        {
            return ;
        }
        List<string> list = GetListFormValue(dicValue);

        for (int i = list.Count - 1; i >= 0; i--)
        {
            // Removes every entry ending with receiptData, walking backwards so RemoveAt does not
            // shift unvisited items; if all go, an empty string is saved.
            if (list[i].EndsWith(receiptData))
            {
                list.RemoveAt(i);
            }
        }
        string value = GetListValue(list);
        Debug.Log(" RemoveReceiptToLocal after " + value);
        PlayerPrefs.SetString(keyValueName, value);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// 获得充值记录
    /// </summary>
    /// <returns></returns>
    public string GetReceiptFormLocal(int index = 0)
    {
        // A negative index, an index past the end or an empty store all return null.
        if (index < 0)
        {
            return null;
        }
        string valuedic = PlayerPrefs.GetString(GetReceiptTableKey(),string.Empty);

        Debug.Log(" GetReceiptFormLocal " + valuedic);

        if (String.IsNullOrEmpty(valuedic))
        {
            return null;
        }
        List<string> valuelist = GetListFormValue(valuedic);
        if (valuelist.Count > index)
        {
            Debug.Log(" GetReceiptFormLocal after" + valuelist[index]);
            return valuelist[index];
        }
        return null;
    }

    /// <summary>
    /// 获得本地凭证的条数
    /// </summary>
    /// <returns></returns>
    public int GetReceiptCount()
    {
        string valuedic = PlayerPrefs.GetString(GetReceiptTableKey(), string.Empty);

        Debug.Log(" GetReceiptFormLocal " + valuedic);

        if (String.IsNullOrEmpty(valuedic))
        {
            return 0;
        }
        List<string> valuelist = GetListFormValue(valuedic);
        return valuelist.Count;
    }


}
