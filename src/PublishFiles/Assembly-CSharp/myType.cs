/// <summary>
/// Holds zero-valued int, string and float constants named after their types.
/// </summary>
public static class myType{
	
	public const int Int = 0;
	
	public const string String = "0";
	
	public const float Float = 0f;
}
