/*
 * Main menu controller. On start it handles the first-run tutorial offer and bonus, and sets the
 * mute and texture-quality icons from MainScript flags; its buttons toggle those flags, save the
 * game and open the menu. Update spawns a timed power-up, and OfflineIncome shows a popup of the
 * time away and the money earned. The static main reference lets tutorialAnswer reach the
 * instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuUI : MonoBehaviour
{
    public GameObject prefabOfflineIncome;
    public GameObject powerUp;
    public GameObject tutorial, tutorialASK;
    public Animator anim;
    public Image mutedImg;
    public Sprite Muted, Unmuted;

    public Image specImg;
    public Sprite lowSpec, highSpec;

    private static MenuUI main;
    private bool state;

    /// <summary>
    /// Seconds until the next power-up; the first one appears after 90 seconds.
    /// </summary>
    double t = 90;
    // Start is called before the first frame update
    void Start()
    {
        main = this;
        // Runs once per save, since WannaDoTutorial sets the key; a new player gets 30 super
        // currency along with the prompt.
        if (!ZPlayerPrefs.HasKey("tutorialDone"))
        {
            WannaDoTutorial();
            MainScript.instance.superMoney += 30;
            Prestige.UpdateSave();
			ZPlayerPrefs.SetInt("TotalSuperMoney",Prestige.TotalPoints());
        }
        if (MainScript.muted)
        {
            mutedImg.sprite = Muted;
        }
        else
        {
            mutedImg.sprite = Unmuted;
        }

        if(MainScript.showTexture){
            specImg.sprite = highSpec;
        }else{
            specImg.sprite = lowSpec;
        }
    }

    /// <summary>
    /// Depends on main, which is set in Start; a no answer shows nothing.
    /// </summary>
    public static void tutorialAnswer(bool yes)
    {
        if (yes)
        {
            Instantiate(main.tutorial, main.transform);
        }
    }

    public void WannaDoTutorial() {
        ZPlayerPrefs.SetInt("tutorialDone", 1);
        Instantiate(tutorialASK, this.transform);
    }
    public void DoTutorial()
    {
        Instantiate(tutorial, transform);
    }

    public void OpenCloseMenu()
    {
        state = !state;
        anim.SetBool("open", state);
    }

    public void save()
    {
        MainScript.instance.SaveAll();
    }

    public void changeAudio()
    {
        MainScript.muted = !MainScript.muted;
        if (MainScript.muted)
        {
            mutedImg.sprite = Muted;
        }
        else
        {
            mutedImg.sprite = Unmuted;
        }
    }

    public void changeSpec(){
        MainScript.showTexture  = !MainScript.showTexture;
        if(MainScript.showTexture){
            specImg.sprite = highSpec;
        }else{
            specImg.sprite = lowSpec;
        }
    }
    // Update is called once per frame
    void Update()
    {
        t -= Time.deltaTime;
        if( t < 0){
            spawnPowerUp();
            // The int overload gives 100 to 109 seconds between later power-ups.
            t = UnityEngine.Random.Range(100, 110);
        }
    }

    void spawnPowerUp(){
            GameObject g = Instantiate(powerUp, transform);
            Destroy(g, 25f);
    }

    public void OfflineIncome(double seconds, double income)
    {
        GameObject g = Instantiate(prefabOfflineIncome, transform);
        g.GetComponent<OfflineIncomeShower>().time.text = MainScript.toString(seconds) + "s";
        // Shows the total earned: for example, 120 seconds at 5 per second reads 600.
        g.GetComponent<OfflineIncomeShower>().income.text = MainScript.toString(income*seconds);
    }

    
}
