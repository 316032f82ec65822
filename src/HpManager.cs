/*
 * Keeps the player's hit points and the row of HP icons on the canvas. Start creates one off-icon
 * and one on-icon for each maxHp slot. Hit lowers hp, hides on-icons from the new hp index upward,
 * shakes every bar and sets GameOver at zero. Recovery and MaxHpUp show on-icons again.
 * Throughout, hp equals the index of the first hidden on-icon.
 */
using System.Collections.Generic;
using UnityEngine;

public class HpManager : MonoBehaviour
{
    public int hp;
    public GameObject hpOffPfb;

    public GameObject hpOnPfb;
    public GameObject hpOffPanel;
    public GameObject hpOnPanel;

    public GameObject Icon;
    public GameObject DamageIcon;

    Animator ani;

    /// <summary>
    /// Index i in each list is the icon for HP slot i. Off-icons are never hidden and share their
    /// positions with the on-icons of the same index.
    /// </summary>
    List<GameObject> hpOffList = new List<GameObject>();
    List<GameObject> hpOnList = new List<GameObject>();


    public int maxHp=3;

    [SerializeField] 
    private ADXSESound SE_sound;

    /// <summary>
    /// Hit calls Shake on every element, so all five slots need a ShakeBar assigned.
    /// </summary>
    public ShakeBar[] shakeBars = new ShakeBar[5];

    void Start()
    {
        hp = maxHp;
        for (int i = 0; i < maxHp; i++)
        {
            CreatHpOff(i);
            CreatHpOn(i);
        }
        ani = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        //HPが残り1になったらアイコン変更
        if(hp == 1)
        {
            Icon.SetActive(false);
            DamageIcon.SetActive(true);
        }
        // At hp 0 or below, neither branch runs and both icons keep their last state.
        if (hp >= 2)
        {
            Icon.SetActive(true);
            DamageIcon.SetActive(false);
        }
    }
    public void Hit(int damageValue)
    {
        // Damage applies only while hp is at least 1, so hits after reaching zero do nothing.
        if (hp >= 1)
        {
            hp -= damageValue;
            SE_sound.Play("PlayerDamage");
            // Example: hp 3 and damage 1 leave hp 2, so on-icon 2 is hidden while icons 0 and 1
            // stay visible.
            for (int i = hp; i < hpOffList.Count; i++)
            {
                hpOnList[i].gameObject.SetActive(false);
            }
            for (var i = 0; i < shakeBars.Length; i++)
            {
                shakeBars[i].Shake(0.5f, 5.25f);
            }
            if (hp <= 0)
            {
                ani.SetBool("GameOver", true);
            }
        }

    }
    public void Recovery()
    {
        if (hp < maxHp)
        {
            // Because hp indexes the first hidden on-icon, that icon is shown before hp is
            // incremented.
            hpOnList[hp].gameObject.SetActive(true);
            hp++;
        }
    }

    public void MaxHpUp()
    {
        maxHp++;
        CreatHpOff(maxHp - 1);
        CreatHpOn(maxHp - 1);
        // Raising the maximum also refills hp and shows every on-icon, including the new one.
        hp = maxHp;
        for (int i = 0; i < maxHp; i++)
        {
            hpOnList[i].gameObject.SetActive(true);
        }
    }

    public void CreatHpOn(int i)
    {
        GameObject hpOn = Instantiate(hpOnPfb);
        RectTransform rectTransform = hpOn.GetComponent<RectTransform>();
        // Each icon measures 1/30 of the screen width by 1/18 of the screen height, using integer
        // division.
        rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width / 30);
        rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.height / 18);


        hpOnList.Add(hpOn);
        hpOnList[i].transform.parent = hpOnPanel.transform;
        Debug.Log("test" + rectTransform.sizeDelta.x);

        // Icons step right by 1.5 icon widths after a left margin of 1/20 of the screen width, at
        // 8.15/9 of the screen height. Example: width 1920 gives 64-pixel icons, so icon 0 sits at
        // x 96 + 96 = 192 and icon 1 at x 288.
        hpOnList[i].transform.position = new Vector3((i + 1) * (rectTransform.sizeDelta.x + ((rectTransform.sizeDelta.x) / 2)) + Screen.width / 20f * 1, Screen.height / 9f * 8.15f, 0);
    }

    public void CreatHpOff(int i)
    {
        GameObject hpOff = Instantiate(hpOffPfb);
        RectTransform rectTransform = hpOff.GetComponent<RectTransform>();
        rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width / 30);
        rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.height / 18);
        hpOffList.Add(hpOff);
        hpOffList[i].transform.parent = hpOffPanel.transform;

        hpOffList[i].transform.position = new Vector3((i + 1) * (rectTransform.sizeDelta.x + ((rectTransform.sizeDelta.x) / 2)) + Screen.width / 20f * 1, Screen.height / 9f * 8.15f, 0);
    }

}
