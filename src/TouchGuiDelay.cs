using UnityEngine;

public class TouchGuiDelay : MonoBehaviour {
    public GameObject touchSystem;
    public float timer;
	// Use this for initialization
	void Start () {
        // The countdown uses scaled deltaTime, so timeScale must be nonzero or touchSystem never
        // activates.
        Time.timeScale = 1;
        timer = 0.5f;
	}
	
	// Update is called once per frame
	void Update () {
        if(timer >0)
        {
            timer = timer - Time.deltaTime;
        }
       

        if(timer<=0)
        {
            touchSystem.SetActive(true);
        }
  
	}
}
