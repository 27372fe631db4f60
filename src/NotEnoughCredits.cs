/*
 * Empty Unity behaviour whose Start and Update hooks do nothing.
 */
using UnityEngine;

public class NotEnoughCredits : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }

}
