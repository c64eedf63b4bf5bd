using UnityEngine;

/// <summary>
/// Asks ADManager for an interstitial after a delay; isNoShowNextInsert skips the next one.
/// </summary>
public class DXAdTool : MonoBehaviour
{
    public static DXAdTool Instance;
    public bool isNoShowNextInsert;

    void Awake()
    {
        // As in ADManager, the first instance stays when the menu scene loads again.
        if (Instance == null)
            Instance = this;
    }

    public void ShowInsertAD(float delay)
    {
        if (isNoShowNextInsert)
        {
            isNoShowNextInsert = false;
            return;
        }
        Invoke("ShowInsert", delay);
    }

    void ShowInsert()
    {
        ADManager._instance.showInsert();
    }
}
