/*
 * Keeps sign-in state in one static list shared by all callers. Opening the panel sends a request,
 * and the reply replaces the whole list. Later updates overwrite the entry with the same type.
 * After each reply the open panel, if any, is refreshed and a notification is raised. Two helpers
 * read the list to build a per-day array and a day count.
 */
using UnityEngine;
using System.Collections.Generic;

public class SignInLogic  {
    public static List<SignInInfo> signInDataList = new List<SignInInfo>();
    public SignInLogic() { }

    public static void OnPanelOpened()
    {
        SignInCGMessage.CG_Show_SignIn(true);
    }

    public static void OnSignInDataReceived(GC_Show_SignIn_Msg msg)
    {
        signInDataList = msg.signInList;
        foreach(SignInInfo info in msg.signInList)
        {
            // Only the first entry of type 2 is checked; when its status is 3, its progress is
            // cleared before the panel reads it.
            if(info.type == 2)
            {
                if(info.status == 3)
                {
                    info.progress = 0;
                }
                break;
            }
        }

        if (SignInPanel.instance != null)
        {
            SignInPanel.instance.RefreshPanel();
        }

        NotificationManager.GetInstance().NotifySignIn();
    }

    public static void OnSingInDataUpdated(GC_SignIn_Msg msg)
    {
        // If no entry has the incoming type, the list stays unchanged, yet the panel is still
        // refreshed and told of success.
        for(int i = 0; i < signInDataList.Count; i++)
        {
            if(signInDataList[i].type == msg.signInInfo.type)
            {
                signInDataList[i] = msg.signInInfo;
                break;
            }
        }

        if (SignInPanel.instance != null)
        {
            SignInPanel.instance.RefreshPanel();
            SignInPanel.instance.OnSignInSucceed(msg.signInInfo);
        }

        NotificationManager.GetInstance().NotifySignIn();
    }

    public static int[] PraseSignInfo(SignInInfo info)
    {
        int[] result = null;
        int i = 0;
        //7天签到一轮，30天签到一轮
        if(info.type == 1)
        {
            result = new int[7];
        }
        else
        {
            result = new int[30];
        }

        // Example: type 1, progress 3, status s gives {1,1,s,9,9,9,9}; progress 0 gives seven 9s.
        for (;i < info.progress - 1; i++)
        {
            result[i] = 1;
        }
        if(info.progress > 0)
        {
            result[i] = info.status;
            i++;
        }

        for(; i < result.Length; i++)
        {
            result[i] = 9;
        }
        return result;
    }

    public static void SignedIn(int type)
    {
        SignInCGMessage.CG_SignIn(type, true);
    }

    public static int GetSignInDays(int type)
    {
        SignInInfo info = null;
        if(signInDataList.Count == 0)
        {
            return 0;
        }

        // Types 1 and 2 read entry 0 and any other type reads entry 1, so other types need at
        // least two entries.
        if(type == 1 || type == 2)
        {
            info = signInDataList[0];
        }
        else
        {
            info = signInDataList[1];
        }

        if(info.status == 1)
        {
            return info.progress;
        }
        else
        {
            // Example: progress 4 returns 4 when status is 1, otherwise 3.
            return info.progress > 0 ? info.progress - 1 : info.progress;
        }
    }

    public static void RemoveAllDatas()
    {
        signInDataList.Clear();
    }
}
