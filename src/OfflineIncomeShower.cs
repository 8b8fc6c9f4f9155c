using UnityEngine;
using TMPro;

/// <summary>
/// Offline income popup; clicking it closes it.
/// </summary>
public class OfflineIncomeShower : MonoBehaviour
{
    public TMP_Text time;
    public TMP_Text income;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void click() {
        Destroy(this.gameObject);
    }
}
