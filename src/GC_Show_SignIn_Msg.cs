/*
 * Parses the sign-in list: an int count, then that many SignInInfo entries; a count of 0 or less
 * leaves the list empty.
 */
using System.Collections.Generic;

public class GC_Show_SignIn_Msg
{
    public List<SignInInfo> signInList = new List<SignInInfo>();

    public GC_Show_SignIn_Msg(MsgReader reader)
    {
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            signInList.Add(new SignInInfo(reader));
        }
    }
}
