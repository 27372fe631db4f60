/// <summary>
/// The consent procedure the managers wait for before they start. The game shows no consent form
/// of its own, so the procedure is finished as soon as the manager is up.
/// </summary>
public class ConsentManager : Singleton<ConsentManager>
{
	public bool finishedConsentProdecure { get; private set; }

	void Awake()
	{
		finishedConsentProdecure = true;
	}
}
