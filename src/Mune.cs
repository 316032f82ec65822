/*
 * At start, finds three buttons under the root Canvas by hierarchy path and gives UI focus to the
 * one at /Canvas/Button, so navigation begins there.
 */
using UnityEngine;
using UnityEngine.UI;

public class Mune : MonoBehaviour
{

    private Button firstButton;
    private Button secondButton;
    private Button thirdButton;

    private void Start()
    {
        firstButton = GameObject.Find("/Canvas/Button").GetComponent<Button>();
        secondButton = GameObject.Find("/Canvas/Button (1)").GetComponent<Button>();
        thirdButton = GameObject.Find("/Canvas/Button (2)").GetComponent<Button>();

        firstButton.Select();
    }
}
