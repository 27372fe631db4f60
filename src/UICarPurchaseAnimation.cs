/*
 * Fills the car-collection counter as unlocked over total free-roam cars, so 3 of 20 reads "3/20".
 * Prepare hides the screen, collection and photo objects and sets the label. LaunchAnimations
 * shows them and plays the collection sequence. UpdateCurrentCarsLabel refreshes the count
 * afterwards.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UICarPurchaseAnimation : MonoBehaviour
{
	public AimSequence collectionSequence;

	public RectTransform screenPanel;

	public RectTransform collectionPanel;

	public RawImage photoImage;

	public TextMeshProUGUI currentCarsLabel;

	public HorizontalLayoutGroup textLayout;

	public void Prepare()
	{
		this.screenPanel.gameObject.SetActive(false);
		this.collectionPanel.gameObject.SetActive(false);
		this.photoImage.gameObject.SetActive(false);
		ManagerCarInfo carCollectionStats = ManagerCarInfo.Instance;
		this.currentCarsLabel.text = string.Format("{0}/{1}", carCollectionStats.GetNumOfCarsUnlockeds(), carCollectionStats.GetTotalNumOfFreeRoamCars());
	}

	public void LaunchAnimations()
	{
		this.screenPanel.gameObject.SetActive(true);
		this.collectionPanel.gameObject.SetActive(true);
		this.photoImage.gameObject.SetActive(true);
		this.collectionSequence.PlayForward(false, false);
	}

	public void UpdateCurrentCarsLabel()
	{
		ManagerCarInfo carCollectionStats = ManagerCarInfo.Instance;
		this.currentCarsLabel.text = string.Format("{0}/{1}", carCollectionStats.GetNumOfCarsUnlockeds(), carCollectionStats.GetTotalNumOfFreeRoamCars());
	}
}
