namespace A
{
    internal static class HashHelper
    {
        /// <summary>
        /// 32-bit FNV-1a over the UTF-16 code units, the hash the constants of the string
        /// switches in H were computed with.
        /// </summary>
        internal static uint Fnv1a(string s)
        {
            uint hash = 2166136261u;
            foreach (char c in s)
            {
                hash = (c ^ hash) * 16777619u;
            }
            return hash;
        }
    }
}
