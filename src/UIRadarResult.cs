/*
 * Holds one radar reading, a name and a speed, and shows both on UI labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRadarResult : MonoBehaviour
{
    [SerializeField]
    string radar_name;
    [SerializeField]
    float speed;

    public Text radarName, radarSpeed;

    public void Init(string _name, float _speed)
    {
        radar_name = _name;
        radarName.text = _name;
        speed = _speed;
        radarSpeed.text = GetFormattedSpeed();
    }

    public string GetFormattedSpeed()
    {
        // Two fixed decimals in the current culture, e.g. 88.456 gives "88.46" and 5 gives "5.00".
        return speed.ToString("0.00");
    }

}
