public static partial class Utils
{
	/// <summary>
	/// Each access returns the same NullableBuilder object held by NullableHolder.
	/// </summary>
	public static NullableBuilder nullable
	{
		get
		{
			return TriviaFormatting.NullableHolder.Instance;
		}
	}
}
