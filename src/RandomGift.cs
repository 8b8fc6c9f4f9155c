/*
 * Gift that drifts left at 40 units per second. Start rolls one of the first four GiftType values,
 * and a click opens the matching GiftTooltip popup under the parent and removes the gift.
 */
using UnityEngine;

public class RandomGift : MonoBehaviour
{
    public GiftType type;
    public GameObject tooltip;
    public GameObject SCTooltip;

    // Start is called before the first frame update
    void Start()
    {
        type = (GiftType)UnityEngine.Random.Range(0, 4);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector3.left * Time.deltaTime * 40);
    }

    public void btnClicked() {
        if(type == GiftType.superCurrency){
            // Super currency gifts use their own popup prefab; all other gift types share tooltip.
            GameObject g = Instantiate(SCTooltip, transform.parent);
            g.GetComponent<GiftTooltip>().set(type);
            Destroy(this.gameObject);
        }else{
            GameObject g = Instantiate(tooltip, transform.parent);
            g.GetComponent<GiftTooltip>().set(type);
            Destroy(this.gameObject);
        }
    }
}
