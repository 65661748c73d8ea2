namespace Lorvomex.Common.Defs
{
	/// <summary>
	/// Powiadomienie o postępie długotrwałej operacji.
	/// </summary>
	/// <param name="sender">Obiekt zgłaszający postęp (może być null)</param>
	/// <param name="args">Stan postępu</param>
	public delegate void EVRIVIKLongActivityProgressEvHandler(object sender, EVRIVIKLongActivityProgressEventArgs args);
}
