/*
 * Fires a bullet on the Z key or joystick button 2 and applies recoil. The bullet gets a force
 * along this object's right axis and cube gets the opposite force, while testPlayer is pushed
 * backward each frame at a speed that falls linearly to zero over timeOut seconds.
 */
using UnityEngine;

public class Shot2 : MonoBehaviour
{
    public GameObject bullet;
    public Transform cube;
    public float speed = 10.0f;
    private bool reaction;
    private float time;
    public float reactionSpeed = 10.0f;
    /// <summary>
    /// Static, so every Shot2 instance shares one recoil timer, and a shot from any of them
    /// restarts it.
    /// </summary>
    static float nowTime;
    public float timeOut = 2.0f;
    public float reactionSave;
    public float reactionNowSpeed;
    public GameObject testPlayer;
    void Start()
    {
        reaction = false;
        // Slowdown per second, taken each frame times its deltaTime, so the recoil runs down over
        // timeOut at any frame rate; at 10 speed and 2 s timeout it is 5 per second.
        reactionSave = reactionSpeed/timeOut;
        reactionNowSpeed = reactionSpeed;
    }

    void Update()
    {
    if (reaction)
    {
            float radian = transform.eulerAngles.z * Mathf.Deg2Rad; // 角度をラジアンに変換
            Vector3 dir = new Vector3(Mathf.Cos(radian), Mathf.Sin(radian), 0); // 反射方向

                // Example with speed 10 and timeOut 2: the speed is 5 after one second and 0 at
                // two seconds.
                reactionNowSpeed -= reactionSave * Time.deltaTime;
                // Moves opposite to dir, the facing direction built from the z rotation above.
                testPlayer.transform.position -= dir * Time.deltaTime *reactionNowSpeed;


        // When the timer expires, recoil stops and the speed is reset, ready for the next shot.
        if (timeOut <= nowTime)
        {
            reaction = false;
            nowTime = 0.0f;
            reactionNowSpeed = reactionSpeed;
        }
        else {
            nowTime += Time.deltaTime;
        }
    }

        if (time > 0.5f)
        {
            reaction = false;
        }

        if (Input.GetKeyDown("z") || Input.GetKeyDown("joystick button 2"))
        {
            reaction = true;
            time = 0.0f;
            reactionNowSpeed = reactionSpeed;
            nowTime = 0.0f;
            
            GameObject _bullet = Instantiate(bullet);
            Vector2 _AddForce = transform.right * speed;
            _bullet.GetComponent<Rigidbody2D>().AddForce(_AddForce);
            _bullet.transform.position = cube.position;
            _bullet.transform.rotation = transform.rotation;
            // cube receives the reverse of the bullet's force, a physics kick separate from the
            // per-frame testPlayer shift.
            cube.GetComponent<Rigidbody2D>().AddForce(-_AddForce);
        }
    }
}
