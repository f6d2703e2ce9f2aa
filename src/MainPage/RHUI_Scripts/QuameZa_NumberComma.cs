/// <summary>
/// Formats an integer with the current culture's group separators, e.g. 1234567 as 1,234,567.
/// </summary>
public static class QuameZa_NumberComma
{
	public static string AddCommaToNumber(int number)
	{
		return string.Format("{0:#,##0}", number);
	}
}
