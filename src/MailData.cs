/// <summary>
/// One mail of the mail box.
/// </summary>
public class MailData
{
    public EmailBean email;

    public MailData(EmailBean email)
    {
        this.email = email;
    }
}
