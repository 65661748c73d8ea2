namespace PrilaDex.UI.Controls
{
	/// <summary>
	/// Stan kwadratu rozwijania: plus (zwinięte) albo minus (rozwinięte)
	/// </summary>
	public enum PlusMinusSquareState
	{
		Plus,
		Minus
	}
}
