/*
 * On the first Awake in the process it loads Health_hp_Scene; any later instance deactivates
 * itself, because the static flag stays false across scene loads.
 */
using UnityEngine;

public class DxInitSdk : MonoBehaviour
{
    public static bool isFirst = true;

    void Awake()
    {
        if (isFirst)
        {
            isFirst = false;
            Application.LoadLevel("Health_hp_Scene");
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
}
