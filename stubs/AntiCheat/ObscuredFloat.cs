// Stand-in for Anti-Cheat Toolkit's ObscuredFloat: a plain float that converts to and from float.
namespace CodeStage.AntiCheat.ObscuredTypes
{
    /// <summary>
    /// Keeps the float unencrypted in memory and does no tamper checks, unlike Anti-Cheat Toolkit's
    /// ObscuredFloat, which stores its value encrypted.
    /// </summary>
    public struct ObscuredFloat
    {
        private readonly float value;

        private ObscuredFloat(float value)
        {
            this.value = value;
        }

        public static implicit operator ObscuredFloat(float value)
        {
            return new ObscuredFloat(value);
        }

        public static implicit operator float(ObscuredFloat value)
        {
            return value.value;
        }

        public override string ToString()
        {
            return value.ToString();
        }

        public string ToString(string format)
        {
            return value.ToString(format);
        }
    }
}
