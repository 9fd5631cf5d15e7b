/*
 * Holds one shared Utils.NullableBuilder, created once by the static constructor.
 */
namespace TriviaFormatting
{
    internal static class NullableHolder
    {
        internal static readonly Utils.NullableBuilder Instance;

        static NullableHolder()
        {
            Instance = new Utils.NullableBuilder();
        }
    }
}
