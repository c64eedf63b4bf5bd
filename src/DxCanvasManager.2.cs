using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds scene references to the HUD so other scripts can read them at start; Instacne must be set
/// before General or CameraMover starts.
/// </summary>
public class DxCanvasManager : MonoBehaviour
{
    public static DxCanvasManager Instacne;

    public GameObject player;
    public GameObject cameraa;
    public GameObject target;
    public GameObject playergun;
    public GameObject canvas1;
    public GameObject canvas2;

    public GameObject timegiven;
    public GameObject healthGiven;
    public Image HealthBar;
    public Text Scoring;
    public Text timerBox;
    public Text counterbox;
    public Text cashtext;
    public Text DistanceToTarget;
    public GameObject TouchSensitivityPanel;
    public GameObject SensButton;
}
