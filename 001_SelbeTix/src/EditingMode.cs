namespace SelbeTix
{
	/// <summary>
	/// The two text modes of the editor: the plain text box or the rich text box.
	/// </summary>
	public enum EditingMode
	{
		Plain,
		Rich
	}
}
