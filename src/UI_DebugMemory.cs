/*
 * Displays device and app memory figures that a caller pushes in through the Set methods, each
 * formatting its value as bold-labelled text with a rounded percentage. The panel is shown and
 * hidden from outside, can toggle an extra panel, and can be cycled across the top edge of the
 * screen. The close button only raises OnPressedClose, so the subscriber decides what closing
 * does.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UI_DebugMemory : MonoBehaviour
{
    private enum Position {
        Left,
        Center,
        Right
    }

    // classes
    public System.Action OnPressedClose = null;

    // gameobjects
    public RectTransform mainPanel;
    public GameObject aditionalPanel;

    // text components
    public TextMeshProUGUI txtAvailableMem;
    public TextMeshProUGUI txtReservedMem;
    public TextMeshProUGUI txtAllocatedMem;
    public TextMeshProUGUI txtDeviceMem;
    public TextMeshProUGUI txtLowMemoryThreshold;

    // local variables
    private bool expanded = false;
    private Position currentPos = Position.Left;

    public void ShowPanel()
    {
        gameObject.SetActive(true);
        // Toggles rather than sets expanded, and HidePanel leaves expanded unchanged. For example,
        // the first show turns expanded from false to true and the extra panel appears. After a
        // hide, the next show turns it back to false and the extra panel stays hidden.
        Pressed_Expand();
    }
    
    public void HidePanel()
    {
        aditionalPanel.SetActive(false);
        gameObject.SetActive(false);
    }

    public void SetAvailableMemory(int mb, float perc, bool lowMem)
    {
        txtAvailableMem.text = "<b>Available</b> " + mb + " Mb (" + Mathf.RoundToInt(perc) + "%)";
        // Yellow marks the low-memory state, green the normal one.
        if (lowMem)
        {
            txtAvailableMem.color = Color.yellow;
        }
        else
        {
            txtAvailableMem.color = Color.green;    
            
        }
    }

    public void SetReservedMemory(int mb, float perc)
    {
        txtReservedMem.text = "<b>Reserved</b> " + mb + " Mb (" + Mathf.RoundToInt(perc) + "%)";
    }
    
    public void SetAllocatedMemory(int mb, float perc)
    {
        // Shows the complement of perc, so a perc of 30 displays 70%.
        txtAllocatedMem.text = "<b>Allocated</b> " + mb + " Mb (" + Mathf.RoundToInt(100 - perc) + "%)";
    }

    public void SetDeviceMemory(int mb)
    {
        txtDeviceMem.text = "<b>Device</b> " + mb + " Mb";
    }
    
    public void SetLowMemoryThreshold(int mb, float perc)
    {
        txtLowMemoryThreshold.text = "<b>Threshold</b> " + mb + " Mb (" + Mathf.RoundToInt(perc) + "%)";
    }
    
    public void Pressed_Close()
    {
        OnPressedClose?.Invoke();
    }

    public void Pressed_Expand()
    {
        expanded = !expanded;
        aditionalPanel.SetActive(expanded);
    }
    
    public void Pressed_Move()
    {
        // Each press moves one step in the cycle Left, Center, Right, then back to Left.
        switch (currentPos)
        {
            case Position.Left:
                SetPosition(Position.Center);
                break;
            case Position.Center:
                SetPosition(Position.Right);
                break;
            default:
                SetPosition(Position.Left);
                break;
        }
    }

    private void SetPosition(Position pos)
    {
        currentPos = pos;

        Vector3 anchorPosition;
        Vector2 anchorMin;
        Vector2 anchorMax;
        Vector2 pivot;

        // Positions come from the panel's current size. For a 400x200 panel, Left gives (200,
        // -100), Center (-100, -100) and Right (-200, -100), each against a top-edge anchor and
        // pivot.
        float halfWidth = mainPanel.sizeDelta.x / 2;
        float height = mainPanel.sizeDelta.y;
        switch (pos)
        {
            case Position.Left:
                anchorPosition = new Vector3(halfWidth, -height / 2, 0);
                anchorMin = new Vector2(0f, 1f);
                anchorMax = new Vector2(0f, 1f);
                pivot = new Vector2(0f, 1f);
                break;
            case Position.Center:
                anchorPosition = new Vector3(-halfWidth / 2, -height / 2, 0);
                anchorMin = new Vector2(0.5f, 1f);
                anchorMax = new Vector2(0.5f, 1f);
                pivot = new Vector2(0.5f, 1f);
                break;
            case Position.Right:
                anchorPosition = new Vector3(-halfWidth, -height / 2, 0);
                anchorMin = new Vector2(1f, 1f);
                anchorMax = new Vector2(1f, 1f);
                pivot = new Vector2(1f, 1f);
                break;
            // This is reached by no Position member. If it were, currentPos would already hold pos
            // while the rect stayed unchanged.
            default:
                return;
        }
        
        mainPanel.anchorMin = anchorMin;
        mainPanel.anchorMax = anchorMax;
        mainPanel.pivot = pivot;
        mainPanel.anchoredPosition3D = anchorPosition;
    }
}
