/// <summary>
/// Internal callback contract that receives a text string through onGetText.
/// </summary>
internal interface HTTPHandler
{
	void onGetText(string s);
}
