using UnityEngine;

/// <summary>
/// Picks the right or left player sprite from the joystick axes.
/// </summary>
public class change : MonoBehaviour
{
    SpriteRenderer MainSpriteRenderer;
    public Sprite rightSprite;
    public Sprite leftSprite;
    public float h;
    public float v;
    // Start is called before the first frame update
    void Start()
    {
        MainSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        //水平方向
        h = Input.GetAxis("JoystickHorizontal");
        v = Input.GetAxis("JoystickVertical");

        // Dead zone: values between -0.02 and 0.02 count as zero.
        if(-0.02 < h && h < 0.02)
        {
            h = 0;
        }
        if (-0.02 < v && v < 0.02)
        {
            v = 0;
        }


        // Zero or right input selects the right sprite.
        if (h >= 0.0f)
        {
            MainSpriteRenderer.sprite = rightSprite;
        }
        if ( h < 0.0f && 0.0f < v)
        {
            MainSpriteRenderer.sprite = leftSprite;
        }
        if( h < 0.0f && v < 0.0f)
        {
            MainSpriteRenderer.sprite = leftSprite;
        }
        // Left with v at zero falls past both checks above and is caught here.
        if ( h < 0.0f )
        {
            MainSpriteRenderer.sprite = leftSprite;
        }

       



    }
}
