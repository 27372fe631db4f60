// Stand-in for the Helpshift SDK (in-app customer support). There is no support service here: it keeps the
// language that the game sets for its support screens.
public class HelpshiftManager
{
    static readonly HelpshiftManager instance = new HelpshiftManager();

    public string language { get; private set; }

    public static HelpshiftManager GetInstance() { return instance; }

    public void SetLanguageByBackendKey(string backendKey) { language = backendKey; }
}
