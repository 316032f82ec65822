/*
 * Shows child 0 while a Player-tagged collider is inside this trigger and hides it on exit. It
 * reads dead from the Appearance on the same object, so a killed enemy is not shown again on
 * entry.
 */
using UnityEngine;

public class Disappir : MonoBehaviour
{
    GameObject Enemy;
    bool inMyArea;
    private Appearance appearance;

    void Start()
    {
        Enemy = transform.GetChild(0).gameObject;
        Enemy.gameObject.SetActive(false);
        //スクリプト取得(Appearance.cs)
        appearance = GetComponent<Appearance>();
    }

    void Update(){}

    void OnTriggerEnter2D(Collider2D shoutotu)
    {
        if (shoutotu.gameObject.CompareTag("Player"))
        {
            if (!appearance.dead)
            {
                inMyArea = true;
                this.Enemy.gameObject.SetActive(true);
            }
        }
    }

    void OnTriggerExit2D(Collider2D shoutotu)
    {
        if (shoutotu.gameObject.CompareTag("Player"))
        {
            inMyArea = false;
            this.Enemy.gameObject.SetActive(false);
        }
    }

}
