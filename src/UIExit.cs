/// <summary>
/// A pop-up whose accept button quits the application.
/// </summary>
public class UIExit : NavPopUp {

    public void AcceptButton() {
        UnityEngine.Application.Quit();
    }
}
