/*
 * Fades the Text on TheText from black toward white over 100 frames whenever do_flareup restarts
 * the counter.
 */
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 219,162,414

public class FlareUp : MonoBehaviour {


    public GameObject TheText;
    public int flareupcounter;

    public FlareUp()
    {
        // constructor
    }

    public void do_flareup()
    {
        flareupcounter = 100;
    }

    void Start () {
        
    }
    
    void Update () {

        if (flareupcounter > 0)
        {
            // The blend factor is counter/100, so 100 gives black, 50 grey, and the last step at 1
            // leaves near white.
            TheText.GetComponent<Text>().color = Color.Lerp(Color.white, Color.black, flareupcounter / 100.0f);
            flareupcounter--;
            
        }
    }

}
