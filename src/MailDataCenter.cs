using System.Collections.Generic;

/// <summary>
/// The role's mails as the server last listed them. The list replies replace mailList; reading and claiming
/// change the status of the mail they name.
/// </summary>
public static class MailDataCenter
{
    public static List<MailData> mailList = new List<MailData>();

    /// <summary>
    /// Asks the server for the mail list; the reply fires GET_MAIL_LIST with mailList.
    /// </summary>
    public static void CheckMailList()
    {
        EmailCGMessage.CG_Get_EmailList();
    }

    public static MailData GetMail(long key)
    {
        return mailList.Find(m => m.email.key == key);
    }
}
