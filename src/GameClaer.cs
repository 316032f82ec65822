/*
 * When a Player-tagged object collides with this one, records a clear flag for Stage2, Stage4 or
 * Stage5, chosen by the active scene's name. It then sets GameClear on the Animator of the object
 * named Canvas, and in any other scene only that animation is triggered.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameClaer : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            Animator animator = GameObject.Find("Canvas").GetComponent<Animator>();

            if (SceneManager.GetActiveScene().name == "Stage2")
            {
                // Each flag is stored as 1 under the same key pattern that
                // MenuUIController.StageClearFlag reads to show stage icons.
                PlayerPrefs.SetInt("StageClearFlag2", 1);
            }

            if (SceneManager.GetActiveScene().name == "Stage4")
            {
                PlayerPrefs.SetInt("StageClearFlag4", 1);
            }

            if (SceneManager.GetActiveScene().name == "Stage5")
            {
                PlayerPrefs.SetInt("StageClearFlag5", 1);
            }

            
            animator.SetBool("GameClear", true);
        }
    }
}
