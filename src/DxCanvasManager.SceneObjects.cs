/*
 * Scene object references that are public fields on this part of DxCanvasManager.
 */
using UnityEngine;

public partial class DxCanvasManager : MonoBehaviour
{
    public GameObject player;
    public GameObject cameraa;
    public GameObject target;
    public GameObject playergun;
    public GameObject canvas1;
    public GameObject canvas2;
}
