/// <summary>
/// The state of a mail (EmailBean.status): not read yet, read, and read with its attachments taken.
/// </summary>
public enum EmMailStatus
{
    NOT_READ = 1,
    READ = 2,
    ANNEX_RECEIVED = 3,
}
