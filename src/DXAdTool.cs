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
