/*
 * Handles zone buttons: ChangeZone moves the camera to a named object and plays a sound. The
 * cheese and meat buttons go to their factory if it is already bought, or otherwise open a
 * purchase advice panel under "Canvas" that describes that factory.
 */
using UnityEngine;

public class TransitionUI : MonoBehaviour
{
    public GameObject buyAdvice;
    public SoundPlayer pl;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChangeZone(string objectName){
        CameraMovement.MoveViewToGameObject(objectName);
        pl.PlaySound();
    }

    public void buyCheese(){
        // The bought flag is read at click time, so a purchase changes what this button does
        // straight away.
        if(MainScript.instance.isCheeseBought){
            ChangeZone("Cheese Factory");
        }else{
            GameObject instantiatedAdvice = Instantiate(buyAdvice, GameObject.Find("Canvas").transform);
            instantiatedAdvice.GetComponent<FactoryBuy>().setDescription(false);   //its cheese!
            pl.PlaySound();
        }
    }

    public void buyMeat(){
        if(MainScript.instance.isMeatBought){
            ChangeZone("Meat Factory");
        }else{
            GameObject instantiatedAdvice = Instantiate(buyAdvice, GameObject.Find("Canvas").transform);
            instantiatedAdvice.GetComponent<FactoryBuy>().setDescription(true);  //its meat!
            pl.PlaySound();
        }
    }

}
