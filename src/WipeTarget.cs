/*
 * Holds one path to wipe, fixed at construction and read through Target.
 */
namespace XLDelete2
{
    sealed class WipeTarget
    {
        internal readonly string Target;

        public WipeTarget(string target)
        {
            Target = target;
        }
    }
}
