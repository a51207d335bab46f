/*
 * Holds four static character strings (lowercase letters, uppercase letters, digits and
 * punctuation), filled once by the static constructor before first use.
 */
namespace XLDelete2
{
    sealed class CharacterSets
    {
        internal static string lower;
        internal static string upper;
        internal static string numbers;
        internal static string special;

        static CharacterSets()
        {
            lower = "abcdefgijkmnopqrstwxyz";
            upper = "ABCDEFGHJKLMNPQRSTWXYZ";
            numbers = "0123456789";
            special = "_[].,()#@!%&+=-";
        }
    }
}
