/*
 * Title screen: once KeyDownOn sets SceneMove, any key plays "TitleGo", stores PlayerPrefs
 * "FirstOpen" as 1 and sets the Animator's "SceneMove" bool; MoveScene then loads SceneMoveName,
 * "StageSelect" by default.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Title : MonoBehaviour
{

    public string SceneMoveName = "StageSelect";
    public bool SceneMove;
    Animator ani;
    [SerializeField]
    private ADXSESound SESound;

    // Start is called before the first frame update       
    void Start()
    {
        SceneMove = false;
        ani = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Every key press while SceneMove is true repeats the sound and the PlayerPrefs write.
        if (Input.anyKeyDown == true && SceneMove == true)
        {
            SESound.Play("TitleGo");
            PlayerPrefs.SetInt("FirstOpen", 1);
            ani.SetBool("SceneMove", SceneMove);
        }
    }

    public void KeyDownOn()
    {
        SceneMove = true;
    }

    public void MoveScene()
    {
        SceneManager.LoadScene(SceneMoveName);

    }
    
}
