using UnityEngine;

/// <summary>
/// Bridge to the Kongregate page script. Only the first instance survives, and it persists across
/// scene loads.
/// </summary>
public class KongregateAPI : MonoBehaviour
{

    private static KongregateAPI instance;

    private static string username = "Guest";
    private static string gameAuthToken = string.Empty;
    private static bool isConnected;
    private static int userId;

    public void Start()
    {
        // if instance isn't null, we need to get rid of this object.
        if (instance)
        {
            // Start on a duplicate destroys it, so the first instance keeps the connection state.
            Destroy(gameObject);
            return;
        }
        // set the instance reference to this script.
        instance = this;

        // set the game object name so that the Kongregate API knows where to send messages
        name = "KongregateAPI";

        // preserve the KongregateAPI GameObject between Unity Levels so we don't have to do the API handshake
        // every time you load a level.
        DontDestroyOnLoad(gameObject);

        // The page replies by sending OnKongregateAPILoaded to the object called "KongregateAPI",
        // which is why the name is set above.
        Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){ kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');} else { console.error('No unity support!');};");
    }

    private void OnKongregateAPILoaded(string userInfoString)
    {
        isConnected = true;
		// Expects "id|name|token". Fewer than three fields, or a non-numeric id, throws here.
		string[] userInfo = userInfoString.Split("|"[0]);
		userId = System.Convert.ToInt32(userInfo[0]);
		username = userInfo[1];
		gameAuthToken = userInfo[2];
    }

    private void Awake()
    {
        // attempt to do auto connect
        if (isConnected) { return; }
        Application.ExternalEval("if(typeof(kongregateUnitySupport) != 'undefined'){kongregateUnitySupport.initAPI('KongregateAPI', 'OnKongregateAPILoaded');}");
    }

	static private bool canISend()
	{
		if (isConnected && !MainScript.instance.cheater) {
			return true;
		}
		return false;
	}
    public static void sendMaxScores()
    {
		if (canISend()) {
			Application.ExternalCall ("kongregate.stats.submit", "IncomePerSecond", MainScript.instance.lastIncome);
		}
    }
	public static void sendPrestigePoints(double val)
	{
		if (canISend ()) {
			Application.ExternalCall ("kongregate.stats.submit", "Prestige", val);
		}
	}
	public static void sendEfficiencyLevel()
	{
		if (canISend () && MainScript.instance.currentPlayTime > 1800) {
			// Sent only when currentPlayTime exceeds 1800, which also keeps the division away from
			// zero.
			Application.ExternalCall ("kongregate.stats.submit", "Efficiency", EfficientProductionCalculator.main.TOTAL/MainScript.instance.currentPlayTime * 1000);
		}
	}

	public static void sendCheaterTime()
	{if (!isConnected) {
			return;
		}
		double time = MainScript.instance.currentPlayTime;
		// 250 sends 750, and anything from 1000 up sends 0. The cheater flag is not checked, only
		// the connection.
		time = 1000 - MainScript.Clamp (time, 0, 1000);
			Application.ExternalCall ("kongregate.stats.submit", "Cheater", time);
		
	}
}
