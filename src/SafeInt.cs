/// <summary>
/// An int kept in memory masked with a per-value key, so that a memory scanner does not find the plain number.
/// It converts to and from int, so arithmetic and comparisons go through int.
/// </summary>
public struct SafeInt
{
    private static int nextKey = 0x5A3C96E1;
    private int key;
    private int masked;

    public SafeInt(int value)
    {
        nextKey = nextKey * 1103515245 + 12345;
        key = nextKey;
        masked = value ^ key;
    }

    public int Value
    {
        get { return masked ^ key; }
    }

    public static implicit operator SafeInt(int value)
    {
        return new SafeInt(value);
    }

    public static implicit operator int(SafeInt value)
    {
        return value.Value;
    }

    public override string ToString()
    {
        return Value.ToString();
    }
}
