using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the laser-ready sprite once the score is at least 100.
/// </summary>
public class LaserImage : MonoBehaviour
{
    Image Image;

    public Sprite[] Laser_Sprite;

    [SerializeField]
    TearmarineScore Score;

    // Start is called before the first frame update
    void Start()
    {
        Image = GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {
        // Laser_Sprite needs at least two entries: 0 for ready, 1 for not ready.
        if (Score.score_num >= 100)
        {
            Image.sprite = Laser_Sprite[0];
        }
        else
        {
            Image.sprite = Laser_Sprite[1];

        }
    }
}
