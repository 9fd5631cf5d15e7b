using System;

public static partial class Utils
{
    internal sealed partial class OrCombiner
    {
        public override bool Invoke(bool acc, bool value)
        {
            return acc || value;
        }
    }

    /// <summary>
    /// The twin of OrCombiner that nothing constructs: it folds the same way.
    /// </summary>
    internal sealed partial class BoolCombiner
    {
        public override bool Invoke(bool acc, bool value)
        {
            return acc || value;
        }
    }

    internal sealed partial class AndCombiner
    {
        public override bool Invoke(bool acc, bool value)
        {
            return acc && value;
        }
    }

    /// <summary>
    /// The builder behind <c>Utils.nullable</c>; none of its operations is called in this part.
    /// </summary>
    [Serializable]
    public sealed class NullableBuilder
    {
    }
}
