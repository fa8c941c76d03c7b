/*
 * Tracks health against contacts with criminal-tagged colliders: each one removes 20 and updates
 * the slider.
 */
using UnityEngine;
using UnityEngine.UI;

public class collisionchase : MonoBehaviour
{
   
    public int health = 100;
    public Slider slid;
    public GameObject levelupp;
    void Start()
    {
        Time.timeScale = 1;
        health = 100;
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other) 
    {
        if (other.gameObject.tag == "criminal")
        {
            health = health-20;
            slid.value = health;
            Debug.Log(health);
            // From 100 in steps of 20, the fifth hit lands exactly on 0 and triggers success;
            // later hits go negative and do not.
            if (health == 0)
            {
                levelupp.GetComponent<GameManager>().onSuccess() ;
                Debug.Log("levelup");
            }
        }
    }
}
