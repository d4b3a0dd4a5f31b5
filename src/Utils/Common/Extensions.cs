/*
 * Tests whether a struct value equals its type's default value.
 */
namespace PELDEBEX.Utils.Common
{
    public static class Extensions
    {
        public static bool IsDefault<T>(this T value) where T : struct
        {
            return value.Equals(default(T));
        }
    }
}
