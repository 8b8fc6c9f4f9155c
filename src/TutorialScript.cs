/*
 * Runs a click-through tutorial whose pages are this object's children: Start hides all but the
 * first and pauses time, and each left click advances one page. After the last page the object is
 * destroyed, and OnDestroy restores the time scale.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialScript : MonoBehaviour
{


    int step = 0;
    List<GameObject> tutorialSteps = new List<GameObject>();
    // Start is called before the first frame update

    void Start()
    {
        foreach (Transform t in this.transform){
            t.gameObject.SetActive(false);
            tutorialSteps.Add(t.gameObject);
        }
        // Needs at least one child page.
        tutorialSteps[0].SetActive(true);
        Time.timeScale = 0;
    }

    public void Close(){
        Destroy(gameObject);
    }

    public void OnDestroy(){
        Time.timeScale = 1;
    }
    // Update is called once per frame
    void Update(){
        if(Input.GetMouseButtonDown(0)){
            step++;
            if(step == tutorialSteps.Count){
                Destroy(gameObject);
            }else{
                tutorialSteps[step-1].SetActive(false);
                tutorialSteps[step].SetActive(true);
            }
        }
    }
}
