/// <summary>
/// The state of a month card (or of the first-recharge gift) today: not bought, bought and today's reward not yet
/// claimed, or claimed.
/// </summary>
public enum EmMonthCardStatus
{
    NOT_BUY = 0,
    NOT_GET = 1,
    ALREADY_GET = 2,
}
