/// <summary>
/// A component that PrefabPool can hand out and take back.
/// </summary>
public interface IPoolablePrefab
{
	/// <summary>
	/// The pool's stack this instance returns to.
	/// </summary>
	int PoolID { get; set; }

	/// <summary>
	/// Puts a reused instance back into its fresh state.
	/// </summary>
	void ResetPoolInstance();
}
