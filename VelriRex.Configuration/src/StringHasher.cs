/// <summary>
/// Computes a 32-bit FNV-1a hash over the string's UTF-16 chars; null returns 0.
/// </summary>
internal sealed class StringHasher
{
    internal static uint ComputeStringHash(string s)
    {
        uint num = 0;
        if (s != null)
        {
            num = 2166136261;

            for (int i = 0; i < s.Length; i++)
            {
                num = (s[i] ^ num) * 16777619;
            }

        }
        return num;
    }
}
