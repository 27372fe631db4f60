// Stand-in for the consent service (the user-consent form a consent SDK shows before ads and analytics start):
// there is no form here, so the procedure is finished as soon as the manager is up.
/// <summary>
/// The consent procedure the managers wait for before they start.
/// </summary>
public class ConsentManager : Singleton<ConsentManager>
{
	public bool finishedConsentProdecure { get; private set; }

	void Awake()
	{
		finishedConsentProdecure = true;
	}
}
