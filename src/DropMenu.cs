/*
 * Builds the global upgrade list from GlobalUpgradeType, one GlobalUpgradeElement per value except
 * workerLevel. Each element's button press goes to MainScript, and that element is refreshed
 * afterward; a toggle slides the menu through the Animator's open flag.
 */
using UnityEngine;

public class DropMenu : MonoBehaviour
{

    private bool isOpen;
    public Transform upgradeElementContainer;
    public GameObject prefabOfTheUpgrade;
    // Start is called before the first frame update
    void Start()
    {
        

        foreach (GlobalUpgradeType type in System.Enum.GetValues(typeof(GlobalUpgradeType)))
        {
            if (type == GlobalUpgradeType.workerLevel) {
                continue;
            }
            GameObject elem = Instantiate(prefabOfTheUpgrade);
            elem.transform.SetParent(upgradeElementContainer);
            // SetParent keeps world scale, so the local scale under the container is forced back
            // to one.
            elem.transform.localScale = Vector3.one;

            elem.GetComponent<GlobalUpgradeElement>().type = type;
            elem.GetComponent<GlobalUpgradeElement>().menu = this;
            elem.GetComponent<GlobalUpgradeElement>().updateValues();
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void upgradeButtonPressed(GlobalUpgradeElement elem)
    {
        MainScript.instance.tryGlobalUpgrade(elem.type);
        elem.updateValues();
    }

    public void openCloseMenu()
    {
        isOpen = !isOpen;
        GetComponent<Animator>().SetBool("open", isOpen);
    }
}
