/*
 * Confirmation popup for buying a meat or cheese factory. setDescription records which factory it
 * is and shows its price from MainScript; buttonClick then either buys that factory or just closes
 * the popup.
 */
using UnityEngine;
using TMPro;

public class FactoryBuy : MonoBehaviour
{
    public TMP_Text description;
    bool isMeat;
    // Start is called before the first frame update
    void Start()
    {
    }

    public void setDescription(bool meat)
    {
        isMeat = meat;
        if (isMeat)
        {
            description.text = "Want to buy a meat factory for only \n" + MainScript.toString(MainScript.instance.meatPrice);
        }
        else
        {
            description.text = "Want to buy a cheese factory for only \n" + MainScript.toString(MainScript.instance.cheesePrice);
        }
    }

    /// <summary>
    /// Relies on setDescription having run first, since isMeat defaults to false, meaning cheese.
    /// The popup is destroyed whether or not the purchase is made.
    /// </summary>
    public void buttonClick(bool buy)
    {
        if (buy)
        {
            if (isMeat)
            {
                MainScript.instance.buyMeat();

            }
            else
            {
                MainScript.instance.buyCheese();
            }
        }
        Destroy(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
