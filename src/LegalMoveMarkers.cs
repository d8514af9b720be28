using UnityEngine;
using UnityEngine.UI;

public class LegalMoveMarkers : MonoBehaviour
{
    public Image[] markers;

    public void HideMarkers()
    {
        SetMarkersActive(false);
    }

    public void ShowAllMarkers()
    {
        SetMarkersActive(true);
    }

    private void SetMarkersActive(bool active)
    {
        foreach (Image marker in markers)
        {
            marker.gameObject.SetActive(active);
        }
    }
}
