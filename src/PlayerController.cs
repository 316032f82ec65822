/*
 * Drives the player. It aims the scissors child, fires normal shots with recoil, runs the funbari
 * hold with its charged shot and spends score gauge on lasers. Start resets the animator
 * parameters and picks mouse or stick aiming from PlayerPrefs. Each Update then aims, handles
 * shots and recoil, advances the funbari and charge state and fires lasers, reading input directly
 * every step. The static timers are shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public float speed = 10;//プレイヤーの移動速度
    /// <summary>
    /// Starting speed of the recoil slide, which ShotScissorsBullet lowers by reactionSave every
    /// frame.
    /// </summary>
    public float reactionSpeed = 10;
    /// <summary>
    /// In this class it also caps how long a recoil slide lasts, in seconds.
    /// </summary>
    public float shotTimeOut = 2;//弾のライフタイム(自動消滅)
    /// <summary>
    /// Per-frame drop in recoil speed. Example: 10 falling by 0.15 per frame reaches the 0.1 cutoff
    /// after about 66 frames.
    /// </summary>
    public float reactionSave = 0.15f;
    public float stopShootTime = 1;//溜め時間秒数
    /// <summary>
    /// The charge is ready once its countdown from stopShootTime falls below this value. With both
    /// at 1, one held frame is enough; stopShootTime 3 would need just over 2 seconds of holding.
    /// </summary>
    public float shootTimeOver = 1;//溜め撃ち発射待機時間
    public float funbariTime = 2;//『ふんばり可能時間』を代理する変数
    public float intervalTime = 5;//『ふんばれるまでの待ち時間』を代理する変数
    public int wayNumber = 8;//レーザーの分裂数

    //プレイヤーの移動に関する変数
    public float h = 0;//：プレイヤーの横移動を管理。　Horizontal
    public float v = 0;//：プレイヤーの縦移動を管理。　Vertical
    public bool keyOn = false;//：キーボード操作に必要。　Keyboard
    public int childrenScissorsNumber = 0;//：プレイヤー操作キャラのハサミの子オブジェクトをリスト番号で管理している

    /// <summary>
    /// true selects mouse aiming, false selects stick or keyboard aiming; ControllerSelect sets it.
    /// </summary>
    public bool controllerSwitch = false;

    //弾の移動に関する各変数
    public GameObject bullet;//通常弾を指すGameObject
    public GameObject Laserbullet;//レーザーを指すGameObject
    public Transform shootPos;//弾を撃つ位置
    bool reaction = false;//弾を撃つ操作中か　trueだと弾を撃っている最中
    float time = 0;
    /// <summary>
    /// Reused for each shot: first as the bullet force, then as the recoil force.
    /// </summary>
    public Vector2 force;//弾を撃ちだすベクトル。力
    /// <summary>
    /// Static, so every PlayerController instance shares it.
    /// </summary>
    static float reactionNowTime = 0;//射撃の反動の時間
    static float reactionNowSpeed;

    //溜め打ちに使う変数
    public GameObject stopShootBullet;//ためうちの弾
    public bool stopShoot = false;//ためうち中
    public bool tameNow = false;//trueだったらため始め時点
    public Vector2 stopShootKeep;
    /// <summary>
    /// Remaining funbari seconds, which count down while tameNow is true.
    /// </summary>
    static float funbariNowTime = 0;
    /// <summary>
    /// Remaining charge countdown, which runs only while a fire input is held during a charge.
    /// </summary>
    static float stopShootNowTime = 0;
    /// <summary>
    /// Seconds since the last funbari ended. A new funbari can start only once this reaches
    /// intervalTime.
    /// </summary>
    public float intervalNowTime;


    //「ふんばる」に関する変数
    public bool funbari = false;
    public GameObject Hunbari;

    //アニメーション処理に関する変数
    public Animator anim;

    /// <summary>
    /// Seconds since a 100-point laser started. A laser bullet spawns every frame while this is
    /// between 0 and 1.
    /// </summary>
    public float LaserTime;
    bool LaserStart = false;

    public bool Deathblow;
    
    [SerializeField] 
    private TearmarineScore Score;
    
    [SerializeField] 
    private ADXSESound SE_sound;

    public VariableJoystick variableJoystick;


    // Start is called before the first frame update
    void Start()
    {

        reaction = false;

        tameNow = false;

        reactionNowSpeed = reactionSpeed;
        intervalNowTime = intervalTime;
        funbari = false;

        //アニメーターを初期化
        anim.SetFloat("ChargeShot", 0);
        anim.SetFloat("Hunbari", 0);
        anim.SetBool("ChangeHunbari", false);
        anim.SetBool("Move", false);
        anim.SetFloat("Charge", 0);
        ControllerSelect();
        
        
    }
    // Update is called once per frame
    void Update()
    {

        // controllerSwitch true selects mouse aiming.
        if (controllerSwitch == false)
        {
            ScissorsPointMove();
        }
        else
        {
            MouseFollow();
        }

        // A left click or joystick button 2 fires a normal shot here even during a charge, and
        // PlayerStopShoot reads the same press in the same frame.
        ShotScissorsBullet();
        PlayerStopShoot();
        LaserShot();

    }
    void MouseFollow()
    {
        // Takes the screen-space vector from the scissors to the cursor, flattens and normalizes
        // it, then assigns it as the child's right axis so the scissors point at the cursor.
        Vector3 dif = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.GetChild(childrenScissorsNumber).gameObject.transform.position);
        dif.z = 0;
        dif = dif.normalized;
        transform.GetChild(childrenScissorsNumber).gameObject.transform.right = dif;
    }
    void ScissorsPointMove()
    {

        // The joystick axes are read first; the keyboard axes replace them when keyOn is set.
        h = Input.GetAxis("JoystickHorizontal");
        v = Input.GetAxis("JoystickVertical");
        if (keyOn)//キーボード操作
        {
            h = Input.GetAxis("Horizontal");
            v = Input.GetAxis("Vertical");
        }

        // Dead zone: any value strictly between -0.02 and 0.02 counts as no input.
        if (-0.02 < h && h <0.02)
        {
            h = 0;
        }
        if (-0.02 < v && v <0.02)
        {
            v = 0;
        }

        //ハサミの向きをコントローラーのsitck入力の方向に合わせる(2輪)
        if (h >= 0)
        {
            // Right or neutral stick: only v sets the angle. v 1 gives -90 degrees, v -1 gives 90
            // and v 0 gives 0.
            transform.GetChild(childrenScissorsNumber).gameObject.transform.rotation = Quaternion.Euler(0, 0, -90 * v);
        }

        //ハサミの向きをコントローラーのsitck入力の方向に合わせる(4輪)
        if(h < 0 && 0 < v)
        {
            // Left-up quadrant: h -0.5 and v 0.5 give 90 × -0.5 - 90 = -135 degrees.
            transform.GetChild(childrenScissorsNumber).gameObject.transform.rotation
                = Quaternion.Euler(0, 0, 90 * h - 90);
        }
        if (h < 0 && v < 0)
        {
            // Left-down quadrant: h -0.5 and v -0.5 give 45 + 90 = 135 degrees.
            transform.GetChild(childrenScissorsNumber).gameObject.transform.rotation
                = Quaternion.Euler(0, 0, -90 * h + 90);
        }
        // A full left push overrides the branches above with -180 degrees.
        if (h == -1)
        {
            transform.GetChild(childrenScissorsNumber).gameObject.transform.rotation
                = Quaternion.Euler(0, 0, 180 * h);
        }
    }

    void PlayerStopShoot()
    {
        //イベント開始
        if (Input.GetKeyDown("joystick button 7") || Input.GetMouseButtonDown(1))
        {
            // The right button or joystick button 7 starts a funbari only after the cooldown has
            // filled.
            if (intervalNowTime >= intervalTime)
            {
                funbari = true;
                
                // This position is written back every frame while funbari lasts, pinning the
                // player in place.
                stopShootKeep = transform.position;
                //アニメーターでふんばりを描画
                //Hunbariイベント開始と同時にアニメーションも開始。終了している場合は
                //Hunbariイベント終了と同時に終了。
                anim.SetBool("Hunbari", true);
                anim.SetFloat("Charge", 1);
                anim.SetFloat("ChargeComp", 0);
                anim.SetFloat("ChargeShot", 0);
                anim.SetBool("ChargeShotSwitch", false);
                anim.SetBool("ChargeCompSwitch", false);
                Debug.Log("start150");

                tameNow = true;
                Hunbari.SetActive(true);
                stopShoot = true;
                funbariNowTime = funbariTime;
                stopShootNowTime = stopShootTime;

            }

        }
        if (funbari)
        {
            //プレイヤーのx,yを止める
            transform.position = stopShootKeep;

            //ふんばりゲージ減少
            if (tameNow)
            {

                // Example: with funbariTime 2, the gauge fill drops from 1 to 0 over 2 seconds;
                // reaching below 0 ends the funbari below.
                funbariNowTime -= Time.deltaTime;
                Hunbari.GetComponent<Image>().fillAmount = funbariNowTime / funbariTime;
            }

            anim.SetFloat("Hunbari", 1);
        }
        //ふんばるイベント終了
        if (funbari)
        {
            //1:ボタンを離すと終了
            //2:ボタンを押しっぱなしでゲージが0になると終了
            if (Input.GetKeyUp("joystick button 7") || Input.GetMouseButtonUp(1) || funbariNowTime < 0)
            {
                // Ending by release or by an empty gauge restarts the cooldown from zero and
                // clears the charge and sound flags.
                intervalNowTime = 0;
                stopShoot = false;
                funbari = false;
                funbariNowTime = funbariTime;
                //こちらでアニメーションの終了
                anim.SetBool("Hunbari", false);
                kanryo = false;
                now = false;
            }
        }

        //溜め打ち中
        if (stopShoot)
        {
            //ためているときにアトラクトを剝がす
            if (Input.GetKeyDown("joystick button 2") || Input.GetMouseButtonDown(0))
            {
                //アニメーターで溜め打ち中のアトラクトを剝がす
                anim.SetBool("ChangeHunbari", true);
            }
            //(度重なる)クリックで溜める(物理キーのz、コントローラのB、マウスクリック)
            if (Input.GetKey((KeyCode.Z)) || Input.GetKey("joystick button 2") || Input.GetMouseButton(0))
            {
                // The "now" flag makes the charging sound start only once per funbari.
                stopShootNowTime -= Time.deltaTime;
                if (now == false)
                {
                    SE_sound.Play("PlayerAccumulateNow");
                    now = true;
                }
                
            }
            //バブルを飛ばす
            //ただし溜めの充填が半分程度の時点で放してしまうと溜めをキャンセルして以下の処理となる。
            if (Input.GetKeyUp((KeyCode.Z)) || Input.GetKeyUp("joystick button 2") || Input.GetMouseButtonUp(0))
            {
                // A release fires the charged bubble only if the countdown is below shootTimeOver;
                // an earlier release just resets the charge.
                if (stopShootNowTime < shootTimeOver)
                {
                    reaction = true;
                    reactionNowSpeed = reactionSpeed;
                    reactionNowTime = 0;

                    stopShootNowTime = stopShootTime;
                    SE_sound.Play("PlayerAccumulateShoot");
                    GameObject bullet = Instantiate(stopShootBullet);
                    // The bubble uses the same launch and recoil steps as a normal shot, then ends
                    // the funbari and restarts the cooldown.
                    force = shootPos.transform.forward * speed;
                    bullet.GetComponent<Rigidbody2D>().AddForce(force);
                    bullet.transform.position = transform.position;
                    bullet.transform.rotation = transform.GetChild(childrenScissorsNumber).gameObject.transform.rotation;
                    force = shootPos.transform.eulerAngles;
                    Debug.Log(force);
                    GetComponent<Rigidbody2D>().AddForce(-force);
                    transform.rotation = transform.GetChild(childrenScissorsNumber).gameObject.transform.rotation;
                    stopShoot = false;
                    funbari = false;
                    intervalNowTime = 0;
                    anim.SetFloat("ChargeShot", 1);
                    anim.SetBool("Hunbari", false);
                    anim.SetBool("ChargeShotSwitch", true);



                    stopShoot = false;
                    kanryo = false;
                    now = false;
                }
                // The timer is reset to stopShootTime here whether or not the shot fired.
                stopShootNowTime = stopShootTime;
                anim.SetBool("ChangeHunbari", false);

            }
            //「ふんばり」終了時
            if (stopShootNowTime < shootTimeOver)
            {
                // The "kanryo" flag limits the completion sound to once per funbari.
                anim.SetFloat("ChargeComp", 1);
                anim.SetBool("ChargeCompSwitch", true);
                if (kanryo == false)
                {
                    SE_sound.Stop();
                    SE_sound.Play("kanryo");
                    kanryo = true;
                }
            }

        }

        //ふんばれるまでのカウントアップ&HudRambarを見えないようにする
        if (intervalNowTime <= intervalTime)
        {
            // Cooldown counts up to intervalTime, filling the same Hunbari image as a recharge
            // gauge and hiding it 0.1 seconds before full. Example: intervalTime 5 hides the gauge
            // at 4.9 seconds.
            intervalNowTime += Time.deltaTime;
            Hunbari.GetComponent<Image>().fillAmount = intervalNowTime / intervalTime;
            anim.SetFloat("Hunbari", 1);

            if (intervalNowTime >= intervalTime - 0.1f)
            {
                Hunbari.SetActive(false);
                
            }
        }

    }
    /// <summary>
    /// Per-funbari sound flags: kanryo marks the completion sound as played, and now marks the
    /// charging sound as started.
    /// </summary>
    bool kanryo = false;
    bool now = false;

    void ShotScissorsBullet()
    {
        //射撃の反動
        if (reaction)
        {
            // Recoil slides the body against the direction of its own z angle, at a speed that
            // drops by reactionSave each frame. The distance covered therefore depends on the
            // frame count.
            float radian = transform.eulerAngles.z * Mathf.Deg2Rad;
            Vector3 direction = new Vector3(Mathf.Cos(radian), Mathf.Sin(radian), 0);
            reactionNowSpeed -= reactionSave;
            transform.position -= direction * Time.deltaTime * reactionNowSpeed;
            // Recoil ends after shotTimeOut seconds or once the speed falls below 0.1. The body
            // rotation then returns to 0.
            if (shotTimeOut <= reactionNowTime || reactionNowSpeed < 0.1f)
            {
                reaction = false;
                reactionNowTime = 0;
                reactionNowSpeed = reactionSpeed;
                transform.rotation = Quaternion.Euler(0, 0, 0);
                anim.SetBool("Move", false);
            }
            else
            {
                reactionNowTime += Time.deltaTime;
            }
        }

        //PC時は左クリック、コントロール時はB
        if (Input.GetKeyDown("joystick button 2") || Input.GetMouseButtonDown(0))
        {
            // Each press restarts the recoil at full speed, even while a recoil is still running.
            reaction = true;
            reactionNowSpeed = reactionSpeed;
            reactionNowTime = 0;
            //プレイヤーのGameObjectを元に弾を生成

            GameObject bullet = Instantiate(this.bullet);
            force = shootPos.transform.forward * speed;
            bullet.GetComponent<Rigidbody2D>().AddForce(force);
            bullet.transform.position = transform.position;
            bullet.transform.rotation = transform.GetChild(childrenScissorsNumber).gameObject.transform.rotation;
            force = shootPos.transform.eulerAngles;
            Debug.Log(force);
            GetComponent<Rigidbody2D>().AddForce(-force);
            // Turning the body to match the scissors makes the recoil slide away from the aim
            // direction.
            transform.rotation = transform.GetChild(childrenScissorsNumber).gameObject.transform.rotation;
            SE_sound.Play("PlayerShoot_first");

            //アニメーションを切り替え
            anim.SetBool("Move", true);
            anim.SetFloat("MoveSpeed", 1);

            // Outside a funbari, a normal shot clears tameNow.
            if (funbari == false)
            {

                tameNow = false;
            }
        }

    }
    void LaserShot()
    {
        if (Input.GetKeyDown((KeyCode.X)) || Input.GetKeyDown("joystick button 0"))
        {
            // Costs 100 from the score gauge and starts one second of laser spawning.
            if (Score.ScoreSlider.value >= 100)
            {
                Score.ScoreSlider.value -= 100;
                Deathblow = true;
                LaserStart = true;
            }

        }
        if (LaserStart == true)
        {
            LaserTime += Time.deltaTime;
        }
        // Spawns one laser bullet per frame, so the count depends on frame rate: about 60 at 60
        // fps.
        if (0 < LaserTime && LaserTime < 1)
        {
            GameObject bullet = Instantiate(this.Laserbullet);
            force = shootPos.transform.forward * speed;
            bullet.GetComponent<Rigidbody2D>().AddForce(force);
            bullet.transform.position = transform.position;
            bullet.transform.rotation = transform.GetChild(childrenScissorsNumber).gameObject.transform.rotation;
        }
        if (LaserTime >= 1)
        {
            LaserTime = 0;
            LaserStart = false;
        }
        // Z is also the charge input in PlayerStopShoot, so pressing Z during a charge can buy
        // this spread as well.
        if (Input.GetKeyDown((KeyCode.Z)) || Input.GetKeyDown("joystick button 3"))
        {
            if (Score.ScoreSlider.value >= 30)
            {
                Score.ScoreSlider.value -= 30;
                Deathblow = true;
                for (int i = 0; i < wayNumber; i++)
                {
                    // With wayNumber 8, the base angle is 7.5 × 8 = 60 degrees and the bullets sit
                    // 45 degrees apart (60, 105, ..., 375). They are parented to the player so
                    // they move with it.
                    Object.Instantiate(Laserbullet, transform.position, Quaternion.Euler(0, 0, 7.5f * wayNumber + 45 * i))
                .transform.SetParent(this.gameObject.transform);
                }
            }
        }
    }
    /// <summary>
    /// Stored value 0 selects mouse aiming and 1 selects stick aiming; any other value keeps the
    /// inspector setting. A missing key reads as 0, so mouse aiming is the default.
    /// </summary>
    void ControllerSelect()
    {
        //コントローラーの種類を判別
        if(PlayerPrefs.GetInt("Controller") == 0){
            controllerSwitch = true;
        }
        if (PlayerPrefs.GetInt("Controller") == 1)
        {
            controllerSwitch = false;
        }

    }
}
