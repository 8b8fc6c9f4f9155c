/*
 * Builds one UpgradeElement row per ElementUpgradeType value in Start, parenting each to the
 * container, binding it to prodUI and letting prodUI fill its texts.
 */
using TMPro;
using UnityEngine;

public class UpgradePanel : MonoBehaviour
{
    public Transform upgradeElementContainer;
    public GameObject prefabOfTheUpgrade;
    public ProducerUI prodUI;
    // Start is called before the first frame update
    void Start()
    {
        foreach(ElementUpgradeType u in System.Enum.GetValues(typeof(ElementUpgradeType))){
            // The efficiency loss upgrade is left out for an element with a single recipe and no
            // required items.
            if(u == ElementUpgradeType.efficiencyLoss && prodUI.myElem.recipes.Count==1 &&  prodUI.myElem.template.requiredItem.Count == 0){
                continue;
            }
            GameObject g = Instantiate(prefabOfTheUpgrade);
            g.transform.SetParent(upgradeElementContainer);
            g.GetComponent<UpgradeElement>().setup(u, prodUI);
            prodUI.updateStringUpgradeElementUI(g.GetComponent<UpgradeElement>());
            g.transform.localScale = new Vector3(1,1,1);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


}
