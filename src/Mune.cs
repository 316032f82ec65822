using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives the first of three Canvas buttons the initial UI focus; the lookups need these exact
/// hierarchy paths.
/// </summary>
public class Mune : MonoBehaviour
{

    private Button cube;
    private Button sphere;
    private Button cylinder;

    private void Start()
    {
        cube = GameObject.Find("/Canvas/Button").GetComponent<Button>();
        sphere = GameObject.Find("/Canvas/Button (1)").GetComponent<Button>();
        cylinder = GameObject.Find("/Canvas/Button (2)").GetComponent<Button>();

        cube.Select();
    }
}
