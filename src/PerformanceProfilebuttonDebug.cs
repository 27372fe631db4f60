/*
 * A debug button that either forces one profile manually and stops measuring, or, as Auto,
 * restarts automatic measurement from the first profile. It subscribes an empty OnProfileChanged
 * handler to the manager's event and removes it on disable or when Auto is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class PerformanceProfileButtonDebug : MonoBehaviour
{
    public void Initialize(Profile profile)
    {
        this.profile = profile;
        this.background.color = profile.profileColor;
        this.profileName.text = profile.nameId;
        this.profileButton.onClick.AddListener(delegate ()
        {
            this.SetProfileDebug();
        });
    }

    public void InitializeAuto()
    {
        this.background.color = Color.gray;
        this.profileName.text = "Auto";
        this.profileButton.onClick.AddListener(delegate ()
        {
            this.SetProfileAuto();
        });
        // Only Auto buttons subscribe at setup; profile buttons subscribe when pressed.
        PerformanceManager.OnPerformanceProfileChanged += this.OnProfileChanged;
    }

    private void OnDisable()
    {
        PerformanceManager.OnPerformanceProfileChanged -= this.OnProfileChanged;
    }

    public void SetProfileDebug()
    {
        PerformanceManager.Instance.SetManualProfile(this.profile);
        // StopMeasurement leaves the Manual state set just before untouched, so the chosen profile
        // stays in place.
        PerformanceManager.Instance.StopMeasurement();
        PerformanceManager.OnPerformanceProfileChanged += this.OnProfileChanged;
    }

    public void SetProfileAuto()
    {
        // This holds when the current profile sits at its own index in the table; then measurement
        // restarts from profile 0.
        if (PerformanceManager.Instance.actualProfile == PerformanceManager.Instance.performanceTable.profiles[PerformanceManager.Instance.actualProfileIndex])
        {
            PerformanceManager.Instance.SetManualProfile(PerformanceManager.Instance.performanceTable.profiles[0]);
        }
        // The restart saves -1, replacing the index 0 that SetManualProfile just stored.
        PerformanceManager.Instance.ResetMeasurement();
        PerformanceManager.OnPerformanceProfileChanged -= this.OnProfileChanged;
    }

    private void OnProfileChanged()
    {
    }

    public Button profileButton;

    public Image background;

    public Text profileName;

    private Profile profile;
}
