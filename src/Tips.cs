using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a short message on its text for a moment.
/// </summary>
public class Tips : MonoBehaviour
{
    public static Tips Instance;
    public Text tipsText;
    public float showTime = 2;

    void Awake()
    {
        // As in ADManager, the first instance stays when the menu scene loads again.
        if (Instance == null)
            Instance = this;
    }

    public void ShowTips(string tips)
    {
        tipsText.text = tips;
        tipsText.gameObject.SetActive(true);
        CancelInvoke("HideTips");
        Invoke("HideTips", showTime);
    }

    void HideTips()
    {
        tipsText.gameObject.SetActive(false);
    }
}
