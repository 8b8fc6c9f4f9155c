using UnityEngine;

public class TutorialAsk : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

       /// <summary>
       /// Passes the answer on, then removes this prompt.
       /// </summary>
       public void tutorialAnswer(bool yes){
        MenuUI.tutorialAnswer(yes);
        Destroy(gameObject);
    }
}
