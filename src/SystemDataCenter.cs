using System;

/// <summary>
/// The game server's clock: the offset from the local clock, set by each time reply, and the smallest round
/// trip seen so far. Times are milliseconds since 1970 (UTC).
/// </summary>
public static class SystemDataCenter
{
    public static long minProcessTime = long.MaxValue;
    private static long offset = 0;

    private static long LocalNow()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    public static long Now()
    {
        return LocalNow() + offset;
    }

    public static long GetServerTime()
    {
        return Now();
    }

    public static DateTime GetServerDateTime()
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(Now()).LocalDateTime;
    }

    /// <summary>
    /// The reply left the server half a round trip ago.
    /// </summary>
    public static void SetServerTime(long serverTime)
    {
        long halfTrip = minProcessTime == long.MaxValue ? 0 : minProcessTime / 2;
        offset = serverTime + halfTrip - LocalNow();
    }
}
