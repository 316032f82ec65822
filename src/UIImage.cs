using UnityEngine;
using UnityEngine.UI;

public class UIImage : MonoBehaviour
{
    Image Image;
    public Sprite[] Way_Sprite;

    [SerializeField]
    private TearmarineScore Score;

    // Start is called before the first frame update
    void Start()
    {
        Image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Sprite 0 is shown at 30 points or more, sprite 1 below that. Way_Sprite needs at least
        // two entries.
        if(Score.score_num >= 30)
        {
            Image.sprite = Way_Sprite[0];
        }
        else
        {
            Image.sprite = Way_Sprite[1];
        }
    }
}
