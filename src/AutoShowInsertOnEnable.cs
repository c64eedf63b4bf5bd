/*
 * Requests an interstitial from DXAdTool with delayTime2 on every enable except the very first one
 * across all instances, because isFirstNoShow is static.
 */
using UnityEngine;

//这个脚本是 方便GM 在window 模式一直F5 刷新时 能不刷新插屏
public class AutoShowInsertOnEnable : MonoBehaviour
{

    public float delayTime2 = 0.3f;
    static bool isFirstNoShow = true;

    void OnEnable()
    {
        if (isFirstNoShow)
        {
            isFirstNoShow = false;
        }
        else
        {

            if (DXAdTool.Instance)
            {
                DXAdTool.Instance.ShowInsertAD(delayTime2);
            }
            else
            {
                Debug.Log("这里会调用插屏");
            }
        }
    }
}
