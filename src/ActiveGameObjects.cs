/*
 * Shows the privacy panel on every launch until the player accepts it; accepting stores a Privacy
 * key, and Awake then keeps the panel hidden.
 */
using UnityEngine;

public class ActiveGameObjects : MonoBehaviour
{
    public GameObject gameObjects, PrivacyPolciy;
    private void Awake()
    {

        gameObjects.SetActive(true);
        if(!PlayerPrefs.HasKey("Privacy"))
        {
            PrivacyPolciy.SetActive(true);
        }
        else
        {
            PrivacyPolciy.SetActive(false);
        }
    }
    public void OnClickAccept()
    {
        PrivacyPolciy.SetActive(false);
        PlayerPrefs.SetInt("Privacy", 1);
    }
}
