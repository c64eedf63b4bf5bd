/*
 * Holds references to the in-game HUD, result panels and menu panels, and publishes itself through
 * a static Instance so other scripts can reach them. The button handlers hold no logic of their
 * own: each passes straight to the matching method on GuiScript.Instance, which must already exist
 * when a button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class DxCanvasManager : MonoBehaviour
{
    public static DxCanvasManager Instance;
    //游戏中UI

    public GameObject timegiven;//自动补充时间的按钮
    public GameObject healthGiven;//自动补充健康的按钮
    public Image HealthBar;
    public Text Scoring;//玩家分数
    public Text timerBox;
    public Text counterbox;
    public Text cashtext;
    public Text DistanceToTarget;//目标距离

    public GameObject TouchSensitivityPanel;           //视野灵敏度调整菜单
    public GameObject SensButton;                      //视野灵敏度调整按钮
    public GameObject Pauseui;                         //暂停UI
    public GameObject CompleteUI;                      //完成任务UI
    public GameObject FailUI;                          //任务失败UI
    public GameObject QuitUI;                          //退出UI(菜单界面的退出)
    //任务完成UI
    public Text timerbonus;
    public Text totalreward;

    private void Awake()
    {
        // Each Awake overwrites the reference, so with two managers in a scene the last one to
        // wake is the one used.
        Instance = this;
    }
  
    #region 暂停界面
    public void OnClickPauseBtn()
    {
        GuiScript.Instance.PauseButton();
    }
    //点击暂停界面
    public void OnClickResumeBtn()
    {
        GuiScript.Instance.ResumeButton();
    }
    public void OnClickBackMenuBtn()
    {
        GuiScript.Instance.MainMenuButton();
    }
    public void OnClickRestartBtn()
    {
        GuiScript.Instance.RestartButton();
    }
    public void OnClickNextBtn()
    {
        GuiScript.Instance.NextButton();
    }
    #endregion
}
