/// <summary>
/// Static holders for the email and name that the Android helpers in cls_public fetch; name
/// defaults to userName.
/// </summary>
public class constant
{
	public static string email;

	public static string name;

	static constant()
	{
		constant.email = string.Empty;
		constant.name = "userName";
	}

	public constant()
	{
	}
}
