// Stand-in for the Anti-Cheat Toolkit package: obscured values kept as plain values.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        readonly int value;
        ObscuredInt(int value) { this.value = value; }
        public static implicit operator ObscuredInt(int v) { return new ObscuredInt(v); }
        public static implicit operator int(ObscuredInt v) { return v.value; }
        public override string ToString() { return value.ToString(); }
    }
}
