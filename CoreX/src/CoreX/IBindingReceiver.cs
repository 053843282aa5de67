namespace CoreX
{
	/// <summary>
	/// BindingUtil sends these by name through SendMessage, so the names must stay as they are.
	/// </summary>
	public interface IBindingReceiver
	{
		void UpdateIntBindValue(int val);
		void UpdateFloatBindValue(float val);
		void UpdateStringBindValue(string val);
	}
}
