using System.Collections.Generic;

/// <summary>
/// Reply handlers of the mail group. A mail list is an int count, then each mail (EmailBean); the read reply
/// is the mail's key. The delete reply is followed by the new list, so it is ignored.
/// </summary>
public class EmailGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_Get_Email_List, reader =>
        {
            MailDataCenter.mailList = ReadMailList(reader);
            DynamicDataCenter.Notify(EmDataType.GET_MAIL_LIST, MailDataCenter.mailList);
        });
        Register(NetMessageType.GC_UpDate_Email_List, reader =>
        {
            MailDataCenter.mailList = ReadMailList(reader);
            DynamicDataCenter.Notify(EmDataType.UPDATE_MAIL_LIST, MailDataCenter.mailList);
        });
        Register(NetMessageType.GC_Read_Email, reader =>
        {
            MailData mail = MailDataCenter.GetMail(reader.readLong());
            if (mail != null)
            {
                if (mail.email.status == (int)EmMailStatus.NOT_READ)
                {
                    mail.email.status = (int)EmMailStatus.READ;
                }
                DynamicDataCenter.Notify(EmDataType.CHECK_MAIL, mail);
            }
        });
        Register(NetMessageType.GC_Receive_Annex, reader =>
        {
            GC_Receive_Annex_Msg msg = new GC_Receive_Annex_Msg(reader);
            MailData mail = MailDataCenter.GetMail(msg.key);
            if (mail != null)
            {
                mail.email.status = (int)EmMailStatus.ANNEX_RECEIVED;
            }
            DynamicDataCenter.Notify(EmDataType.CHECK_ANNEX, msg);
        });
        Register(NetMessageType.GC_Delete_Email, null);
    }

    private static List<MailData> ReadMailList(MsgReader reader)
    {
        List<MailData> list = new List<MailData>();
        int count = reader.readInt();
        for (int i = 0; i < count; i++)
        {
            list.Add(new MailData(new EmailBean(reader)));
        }
        return list;
    }
}
