/*
 * Runs a timed sequence-matching shooting game. A start screen waits for Space or the start
 * button, then Update plays a four-second countdown and calls def_StartGame, which reveals the
 * controls and has def_build_fuits spawn fruits and a random direction sequence on the bottom
 * tips. Keyboard keys in Update and on-screen buttons through def_set_btnNum both check a press
 * against spriteNum[currentIndex], spend one of six bullets per press and add to shootNum on a
 * match. A stage ends when time, bullets or the sequence run out; def_lvUP then schedules a
 * rebuild two seconds later, and after the fifth stage def_gameOver shows a win or lose panel by
 * score.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BuildManager : MonoBehaviour
{

    //开始按钮
    public GameObject btn_Start;
    public GameObject imageTitle;

//方向按钮
    public GameObject btn_up;
    public GameObject btn_down;
    public GameObject btn_left;
    public GameObject btn_right;

    public GameObject btn_tip_01;
    public GameObject btn_tip_02;
    public GameObject btn_tip_03;
    public GameObject btn_tip_04;
    public GameObject btn_tip_05;
    public GameObject btn_tip_06;

    /// <summary>
    /// Offset from a fruit's position where the shot prefab is spawned on a correct press; x is
    /// added and y is subtracted.
    /// </summary>
    public float shootFix_x=0.05f;
    public float shootFix_y=0.05f;

    /// <summary>
    /// Help panel, shown and hidden only by def_show_help and def_hide_help; it does not pause the
    /// stage timer.
    /// </summary>
    public GameObject helpTip;

    //生成坐标
      public GameObject[] buildPoints;

    //底部tip
    public GameObject[] tipButtom;

    //生成水果数组
      public GameObject[] fuitPrefabs;

    //水果收集
    public List<GameObject> fuitsArr = new List<GameObject>();

    /// <summary>
    /// Bullet icons; Update shows the first gunNum of them and hides the rest, so the row shrinks
    /// as shots are spent.
    /// </summary>
    public GameObject[] gunImages;

    /// <summary>
    /// Bullets left in the current stage; def_build_fuits resets it to 6 and every checked press,
    /// right or wrong, subtracts one.
    /// </summary>
    public int gunNum = 6;

    //子弹预制体
    public GameObject shoot;


    //下一关提示
      public GameObject nextTip;
  //最后一关提示
      public GameObject lastTip;
    //是否可以输入
      private bool canInput;
      //阶段
      private float gameLV;
      //阶段时间
      private float gameTime = 10;

      //打击特效
      public GameObject bulingObj;

    //按键
    public KeyCode[] directionKeys;

     //底部贴图
      public Sprite[] tipButtomSprite;

      //左边距
      public float Fix_x = 0.05f;
      //上边距
      public float Fix_y = 0.05f;

 
     //贴图编码
     private int[] spriteNum;

     //当前激活的tip下表
     private int currentIndex;

     //生成的序列
     private string orderNum;

    //准备倒计时
    public Sprite[] numberImages; // 数字图片数组
    /// <summary>
    /// Scratch reference that both digit display methods reassign for every digit.
    /// </summary>
    private Image imageComponent; // 图像组件
    public GameObject[] TimeObj;

    /// <summary>
    /// Seconds left in the stage, counted down in Update only while canInput is true.
    /// </summary>
    private float nowTime=0;
     //当局结算
    public GameObject gameOverTip1;
     //当局结算
    public GameObject gameOverTip2;

         /// <summary>
         /// Score as the number of correct presses across all stages, cleared only by
         /// def_reStartGame.
         /// </summary>
         private int shootNum=0;


        public Sprite[] numberImages2; // 数字图片数组
        /// <summary>
        /// Two score displays; at game over both receive the same two-digit score.
        /// </summary>
        public GameObject[] TimeObj2;
        public GameObject[] TimeObj3;

    //倒计时

    public GameObject TimeDown_3;
    public GameObject TimeDown_2;
    public GameObject TimeDown_1;
    public GameObject TimeDown_Start;
    /// <summary>
    /// Each flag lets its countdown step play its sound, or start the game, once instead of on
    /// every frame.
    /// </summary>
    private bool isStep01;
    private bool isStep02;
    private bool isStep03;
    private bool isStep04;
    private bool isStep05;

    /// <summary>
    /// While false, Update stays on the title screen; it is set by Space, the start button or the
    /// restart button.
    /// </summary>
    private bool gameStart;

    /// <summary>
    /// Seconds since the countdown began; it only grows, so a restart must reset it together with
    /// the step flags.
    /// </summary>
    private float startTime = 0;

    // Start is called before the first frame update
    void Start()
    {

        // The first screen shows only the title and start button; controls and result panels stay
        // hidden until def_StartGame or def_gameOver.
        btn_Start.SetActive(true);
        imageTitle.SetActive(true);
                    btn_up.SetActive(false);
            btn_down.SetActive(false);
            btn_left.SetActive(false);
            btn_right.SetActive(false);
            btn_tip_01.SetActive(false);
            btn_tip_02.SetActive(false);
            btn_tip_03.SetActive(false);
            btn_tip_04.SetActive(false);
            btn_tip_05.SetActive(false);
            btn_tip_06.SetActive(false);


            helpTip.SetActive(false);
            nextTip.SetActive(false);
            lastTip.SetActive(false);
            gameOverTip1.SetActive(false);
            gameOverTip2.SetActive(false);


            // Random.Range with int bounds excludes the upper bound, so this is 0 or 1 and each
            // background track has an even chance.
            int randomIndex = Random.Range(0, 2);
        if (randomIndex == 0)
        {    AudioManager.Instance.PlayMusic("Event_bgm_10"); }
        else
        { AudioManager.Instance.PlayMusic("Event_bgm_11"); }
    }

    // Update is called once per frame
    void Update()
    {

                    // Until the game starts, only Space is checked and every frame returns here,
                    // so no countdown, timer or input runs.
                    if(!gameStart)
        {
        if(Input.GetKeyDown(KeyCode.Space))
        {
            btn_Start.SetActive(false);
            imageTitle.SetActive(false);
            gameStart = true;
                int randomIndex = Random.Range(0, 2);
        if (randomIndex == 0)
        {    AudioManager.Instance.PlaySound("air_ui_select");}
        else
        { AudioManager.Instance.PlaySound("air_ui_click"); }
        }
        return;
        }

startTime += Time.deltaTime; 	

// Countdown by elapsed time: 0–1 s shows 3, 1–2 s shows 2, 2–3 s shows 1, 3–4 s shows the start
// image, and after 4 s all of them are hidden.
if (startTime <= 1.0f)
{

 TimeDown_3.SetActive(true);
 TimeDown_2.SetActive(false);
 TimeDown_1.SetActive(false);
 TimeDown_Start.SetActive(false);

     if(!isStep01)
    { isStep01 = true;  AudioManager.Instance.PlaySound("oculus_ui_count"); }
}
else if(startTime <= 2.0f)
{
 TimeDown_3.SetActive(false);
 TimeDown_2.SetActive(true);
 TimeDown_1.SetActive(false);
 TimeDown_Start.SetActive(false);

     if(!isStep02)
    { isStep02 = true;  AudioManager.Instance.PlaySound("oculus_ui_count"); }
}
else if(startTime <= 3.0f)
{
 TimeDown_3.SetActive(false);
 TimeDown_2.SetActive(false);
 TimeDown_1.SetActive(true);
 TimeDown_Start.SetActive(false);

     if(!isStep03)
    { isStep03 = true;  AudioManager.Instance.PlaySound("oculus_ui_count"); }
}
else if(startTime <= 4.0f)
{
 TimeDown_3.SetActive(false);
 TimeDown_2.SetActive(false);
 TimeDown_1.SetActive(false);
 TimeDown_Start.SetActive(true);
     if(!isStep04)
    { isStep04 = true;  AudioManager.Instance.PlaySound("aradburger_start"); }
}
else
{
 TimeDown_3.SetActive(false);
 TimeDown_2.SetActive(false);
 TimeDown_1.SetActive(false);
 TimeDown_Start.SetActive(false);
if(!isStep05)
    { isStep05 = true; 
// Runs once after the countdown, guarded by isStep05; it reveals the controls and builds the first
// stage.
def_StartGame(); }
}

// During the countdown the timer, bullet icons and input are all skipped.
if (startTime <= 4.0f)
{
    return;
}




        if (canInput)
        {
            nowTime -= Time.deltaTime;

            // Clamping keeps the value within two integer digits for the "00.00" display and lets
            // the exact comparison with 0 below succeed.
            if(nowTime>99.99)
            {
                nowTime = 99.99f; 
            }
            if (nowTime < 0)
            {
                nowTime = 0;
            }



        // 更新显示的数字
         SetDisplayedNumber(TimeObj, nowTime);

            // Exact equality works because the clamp above sets the value to exactly 0 once time
            // runs out.
            if (nowTime == 0)
            {

                // Five stages run, with gameLV 0 to 4; only when the last one times out does the
                // game end.
                if (gameLV < 4)
                {

                    Debug.Log("阶段时间到了1，进入下一阶段");

                    def_lvUP();
                    canInput = false;
                    // The rebuild is called by name two seconds later, while nextTip or lastTip is
                    // visible and canInput blocks presses.
                    Invoke("def_build_fuits", 2.0f);

                }
                else
                {
                    Debug.Log("结束了！！1");
                    def_gameOver();
                    canInput = false;

                    // The final score is written to both result displays.
                    SetDisplayedNumber2(TimeObj2, shootNum);

                    SetDisplayedNumber2(TimeObj3, shootNum);

                }

            }

        }




            // Runs on every frame after the countdown, even between stages, so the icons always
            // match gunNum.
            for (int i = 0; i < gunImages.Length; i++)
        {
if(i< gunNum)
{
    gunImages[i].SetActive(true);
}
else
{
    gunImages[i].SetActive(false);
}

        }

        if (canInput)
        {
            // 检测所有方向键的按下
            for (int i = 0; i < directionKeys.Length; i++)
            {
                // The key's array index is the direction code compared with the sequence, so
                // directionKeys must be ordered like tipButtomSprite.
                if (Input.GetKeyDown(directionKeys[i]))
                
                {
                        if (i == 2)
                    { AudioManager.Instance.PlaySound("panda_ui_cards_01"); }
                    if (i == 0)
                    { AudioManager.Instance.PlaySound("panda_ui_cards_02"); }
                    if (i == 3)
                    { AudioManager.Instance.PlaySound("panda_ui_cards_03"); }
                    if (i == 1)
                    { AudioManager.Instance.PlaySound("panda_ui_cards_04"); }


                    
                // A hit effect spawns at the current tip for every press, right or wrong.
                float tipX = tipButtom[currentIndex].transform.position.x + Fix_x;
                float tipY = tipButtom[currentIndex].transform.position.y - Fix_y;

                    Instantiate(bulingObj, new Vector2(tipX, tipY), Quaternion.identity);
                    if(currentIndex < spriteNum.Length)
                    {
                    //检测子弹是否耗尽；打中的最后一发先计分，在下面结束阶段


gunNum--;
    // The bullet is already subtracted, so a wrong sixth press ends the stage here; a correct last
    // bullet is scored first and ends the stage further down.
    if (gunNum <= 0 && i != spriteNum[currentIndex])
    {
        if (gameLV < 4)
        {

            Debug.Log("子弹用完1");
            def_lvUP();
            canInput = false;
            Invoke("def_build_fuits", 2.0f);

        }
        else
        {
            Debug.Log("结束了！！2");
            def_gameOver();
            canInput = false;

            SetDisplayedNumber2(TimeObj2, shootNum);

            SetDisplayedNumber2(TimeObj3, shootNum);
        }


        return;
    }


                    // On a match the fruit at the same index as the tip is shot, so fruit i
                    // belongs to tip i and buildPoints needs at least as many entries as
                    // tipButtom.
                    if (i == spriteNum[currentIndex])
                    {


                    //挑战成功，下一个水果选择

                    //经过计分系统
                Debug.Log("打对了");

                            float fuitsX = fuitsArr[currentIndex].transform.position.x + shootFix_x;
                float fuitsY = fuitsArr[currentIndex].transform.position.y - shootFix_y;

                    Instantiate(shoot, new Vector2(fuitsX, fuitsY), Quaternion.identity);


            currentIndex++;

                        shootNum++;

            // Example: six tips and six bullets with every press correct reach currentIndex 6 and
            // gunNum 0 on the same press, ending the stage with six points.
            if (currentIndex >= spriteNum.Length || gunNum <= 0)
                        {
                            //挑战完成，或打中的最后一发用完子弹

if (gameLV < 4)
                {

                    Debug.Log("挑战成功1");

                    def_lvUP();
                    canInput = false;
                    Invoke("def_build_fuits", 2.0f);

                }
                else
                {
                    Debug.Log("结束了！！3");
                    def_gameOver();
                    canInput = false;

SetDisplayedNumber2(TimeObj2,shootNum);

                    SetDisplayedNumber2(TimeObj3, shootNum);
                }

                            return;
                        }
                        else
                        {

                            
            // After a correct press that does not end the stage, no further keys are checked this
            // frame.
            break;
                        }


                    }
                    else
                    {
                    // A wrong press costs its bullet but leaves currentIndex unchanged, so the
                    // same tip must still be matched.
                    Debug.Log("打错了，子弹减少1");
                        return;
                    }

                    }
                    else
                    {
                        Debug.Log("挑战失败2");
                    }

                }
            }
        }



    }

    //成功晋级
    private void def_lvUP()
    {
        // When gameLV reaches 4 the coming stage is the last, so lastTip is shown instead of
        // nextTip.
        gameLV++;

        if (gameLV >= 4)
        {
            lastTip.SetActive(true);
        }
        else
        {
            nextTip.SetActive(true);
        }
    }


    //生成素材
    private void def_build_fuits()
    {
        gunNum = 6;
        // Stage time drops two seconds per level with a floor of 3, so levels 0 to 4 give 10, 8,
        // 6, 4 and 3 seconds.
        gameTime = 10 - (2 * gameLV);
        if(gameTime < 3)
        {
            gameTime = 3;
        }
        nowTime = gameTime;

        
        //清理之前生成的，避免积累
        for (int i = 0; i < fuitsArr.Count; i++)
        {

            // The previous stage's fruits are destroyed so they do not pile up across rebuilds.
            Destroy(fuitsArr[i]);


        }
        fuitsArr.Clear();
        //生成新的
        for (int i = 0; i < buildPoints.Length; i++)
        {
            //随机水果生成
            int fuitNum = Random.Range(0, fuitPrefabs.Length);

            // Each build point gets its own random fruit, and repeats are allowed.
            GameObject newFuit = Instantiate(fuitPrefabs[fuitNum], buildPoints[i].transform.position, Quaternion.identity);
            fuitsArr.Add(newFuit);
        }


        //生成顺序
        orderNum = "";
        currentIndex = 0;
        for (int i = 0; i < tipButtom.Length; i++)
        {
            // Each tip gets a random direction index, which is also appended as a digit to
            // orderNum.
            int spriteIndex = Random.Range(0, tipButtomSprite.Length);
            orderNum += spriteIndex.ToString();

tipButtom[i].GetComponent<SpriteRenderer>().sprite = tipButtomSprite[spriteIndex];
        }


        // Each digit is turned back into an int; this depends on every index being one digit,
        // which holds while tipButtomSprite has at most ten sprites.
        spriteNum = orderNum.Select(c => int.Parse(c.ToString())).ToArray();

        Debug.Log("系统生成序列：" + orderNum);


        //隐藏提示


        nextTip.SetActive(false);
        // canInput is set only after the fruits, sequence and timer are ready, so no press counts
        // against a half-built stage.
        lastTip.SetActive(false);


        //开启输入
        canInput = true;
    }
    // 字符串反转
    private string def_ReverseNumber(int number)
    {
        // 将数字转换为字符串
        char[] numberChars = number.ToString().ToCharArray();
        System.Array.Reverse(numberChars);
        return new string(numberChars);
    }


// 方法用于设置显示的数字
    public void SetDisplayedNumber(GameObject[] numberImage,float number)
    {
         
        // The fixed "00.00" format with invariant culture always gives five characters with a
        // period, e.g. 7.5 gives "07.50", so numberImage needs five images with the point third.
        string numberStr = number.ToString("00.00", CultureInfo.InvariantCulture);

        string numberName="digit_";
        for (int i = 0; i < numberStr.Length; i++)
        {
            imageComponent = numberImage[i].GetComponent<Image>();
            // 获取数字对应的图片
            char digit = numberStr[i];

            int digitValue;
            string digitName;
            Sprite digitSprite;
            if (digit.ToString() == ".")
            {
               // The point has its own sprite, and each digit maps to "digit_" plus the digit.
               digitSprite = GetSpriteByName("digit_dain");
            }
            else
            {
                
            digitValue = int.Parse(digit.ToString());
                //生成最终的图片名称

            digitName = numberName + digitValue.ToString();

            digitSprite = GetSpriteByName(digitName);
            }

            
            // 设置图像组件的图片
            if (digitSprite != null)
            {
                // If no sprite is found, the image keeps its old sprite; GetSpriteByName has
                // already logged an error.
                imageComponent.sprite = digitSprite;
            }
        }
    }

    // 根据名称获取对应的图片
    private Sprite GetSpriteByName(string name)
    {
        // Linear search by sprite name, where the first match wins.
        foreach (Sprite numberImage in numberImages)
        {
            if (numberImage.name == name)
                return numberImage;
        }

        Debug.LogError("找不到图像：" + name);
        return null;
    }


    // 方法用于设置显示的数字
    public void SetDisplayedNumber2(GameObject[] numberImage, float number)
    {

        // The score is an int here, so no decimal point appears. Example: 23 gives "23" and 5 gives
        // "05", so both images are set and none keeps a digit of an earlier score.
        string numberStr = number.ToString("00");

        string numberName = "digit_Num_";
        for (int i = 0; i < numberStr.Length; i++)
        {
            imageComponent = numberImage[i].GetComponent<Image>();
            // 获取数字对应的图片
            char digit = numberStr[i];

            int digitValue;
            string digitName;
            Sprite digitSprite;
            if (digit.ToString() == ".")
            {
               digitSprite = GetSpriteByName("digit_dain");
            }
            else
            {
                
            digitValue = int.Parse(digit.ToString());
                //生成最终的图片名称

            digitName = numberName + digitValue.ToString();

            // Score digits are looked up in numberImages2 under the "digit_Num_" names.
            digitSprite = GetSpriteByName2(digitName);
            }

            
            // 设置图像组件的图片
            if (digitSprite != null)
            {
                imageComponent.sprite = digitSprite;
            }
        }
    }

    // 根据名称获取对应的图片
    private Sprite GetSpriteByName2(string name)
    {
        foreach (Sprite numberImage in numberImages2)
        {
            if (numberImage.name == name)
                return numberImage;
        }

        Debug.LogError("找不到图像：" + name);
        return null;
    }



    //说明
    public void def_show_help()
    {
        
        AudioManager.Instance.PlaySound("waterbuoy_game_click");
        helpTip.SetActive(true);
    }

    public void def_hide_help()
    {

AudioManager.Instance.PlaySound("waterbuoy_game_count");
        
        helpTip.SetActive(false);
    }

private void def_gameOver()
{

    btn_up.SetActive(false);
            btn_down.SetActive(false);
            btn_left.SetActive(false);
            btn_right.SetActive(false);
            btn_tip_01.SetActive(false);
            btn_tip_02.SetActive(false);
            btn_tip_03.SetActive(false);
            btn_tip_04.SetActive(false);
            btn_tip_05.SetActive(false);
            btn_tip_06.SetActive(false);


    // Win threshold: 17 or more correct presses over the five stages shows gameOverTip1, and 16 or
    // fewer shows gameOverTip2.
    if(shootNum<=16)
    {
        gameOverTip2.SetActive(true);
        AudioManager.Instance.PlaySound("waterbuoy_game_lose");
    }
    else
    {
        gameOverTip1.SetActive(true);

        AudioManager.Instance.PlaySound("waterbuoy_game_win");
    }

}

private void def_StartGame()
{
    btn_Start.SetActive(false);
        imageTitle.SetActive(false);
            btn_up.SetActive(true);
            btn_down.SetActive(true);
            btn_left.SetActive(true);
            btn_right.SetActive(true);
            btn_tip_01.SetActive(true);
            btn_tip_02.SetActive(true);
            btn_tip_03.SetActive(true);
            btn_tip_04.SetActive(true);
            btn_tip_05.SetActive(true);
            btn_tip_06.SetActive(true);

            // The controls are shown first, then the first stage is built, which also turns input
            // on.
            def_build_fuits();

}

//开局按钮
        public void def_button_startGame()
        {
int randomIndex = Random.Range(0, 2);
        if (randomIndex == 0)
        {    AudioManager.Instance.PlaySound("air_ui_select");}
        else
        { AudioManager.Instance.PlaySound("air_ui_click");}

btn_Start.SetActive(false);
        imageTitle.SetActive(false);

// Same effect as pressing Space on the title screen: the countdown starts on the next frame.
gameStart = true;
        }


        //重开游戏按钮
        public void def_reStartGame()
        {
int randomIndex = Random.Range(0, 2);
        if (randomIndex == 0)
        {    AudioManager.Instance.PlaySound("air_ui_select");}
        else
        { AudioManager.Instance.PlaySound("air_ui_click");}

// Resetting startTime and the step flags makes Update replay the countdown and call def_StartGame
// again, which refills bullets and time through def_build_fuits.
startTime = 0;

            gameStart = true;

    isStep01 = false;
    isStep02 = false;
    isStep03 = false;
    isStep04 = false;
    isStep05 = false;
    
gameLV = 0;
nowTime = 0;

shootNum = 0;

            gameOverTip1.SetActive(false);
            gameOverTip2.SetActive(false);
            gameStart = true;
            
        }

        //退出游戏按钮
        public void def_exitGame()
        {
// Reloading the active scene recreates its objects, so every field returns to its scene value.
SceneManager.LoadScene(SceneManager.GetActiveScene().name); // 重新加载当前场景
        }

        //方向按钮

public void def_button_up()
{
    // The buttons pass fixed codes (0 up, 1 down, 2 left, 3 right), the same codes the sequence
    // uses.
    def_set_btnNum(0);
    AudioManager.Instance.PlaySound("panda_ui_cards_01");
}

public void def_button_down()
{
    def_set_btnNum(1);
    AudioManager.Instance.PlaySound("panda_ui_cards_02");
}

public void def_button_left()
{
    def_set_btnNum(2);
    AudioManager.Instance.PlaySound("panda_ui_cards_03");
}

public void def_button_right()
{
    def_set_btnNum(3);
    AudioManager.Instance.PlaySound("panda_ui_cards_04");
}

    /// <summary>
    /// Button path with the same rules as the keyboard loop in Update: one bullet per press, a
    /// point and a shot on a match, and the stage ends when bullets or the sequence run out.
    /// </summary>
    private void def_set_btnNum(int buttonKey)
    {


        
        if (canInput)
        {
                
                float tipX = tipButtom[currentIndex].transform.position.x + Fix_x;
                float tipY = tipButtom[currentIndex].transform.position.y - Fix_y;

                    Instantiate(bulingObj, new Vector2(tipX, tipY), Quaternion.identity);
                    if(currentIndex < spriteNum.Length)
                    {
                    //检测子弹是否耗尽；打中的最后一发先计分，在下面结束阶段


gunNum--;
    if (gunNum <= 0 && buttonKey != spriteNum[currentIndex])
    {
        if (gameLV < 4)
        {

            Debug.Log("子弹用完1");
            def_lvUP();
            canInput = false;
            Invoke("def_build_fuits", 2.0f);

        }
        else
        {
            Debug.Log("结束了！！2");
            def_gameOver();
            canInput = false;

            SetDisplayedNumber2(TimeObj2, shootNum);

            SetDisplayedNumber2(TimeObj3, shootNum);
        }



        return;
    }


                    if (buttonKey == spriteNum[currentIndex])
                    {


                    //挑战成功，下一个水果选择

                    //经过计分系统
                Debug.Log("打对了");



                            float fuitsX = fuitsArr[currentIndex].transform.position.x + shootFix_x;
                float fuitsY = fuitsArr[currentIndex].transform.position.y - shootFix_y;

                    Instantiate(shoot, new Vector2(fuitsX, fuitsY), Quaternion.identity);




            currentIndex++;

                        shootNum++;

            // Either the whole sequence is matched or the last bullet was a hit; both end the
            // stage with the point already counted.
            if (currentIndex >= spriteNum.Length || gunNum <= 0)
                        {
                            //挑战完成，或打中的最后一发用完子弹

if (gameLV < 4)
                {

                    Debug.Log("挑战成功1");

                    def_lvUP();
                    canInput = false;
                    Invoke("def_build_fuits", 2.0f);

                }
                else
                {
                    Debug.Log("结束了！！3");
                    def_gameOver();
                    canInput = false;

SetDisplayedNumber2(TimeObj2,shootNum);

                    SetDisplayedNumber2(TimeObj3, shootNum);



                }


                            return;
                        }


                    }
                    else
                    {
                    Debug.Log("打错了，子弹减少1");
                        return;
                    }

                    }
                    else
                    {
                        Debug.Log("挑战失败2");
                    }

                }
    }




        public void def_go_my()
        {
        // Opens a web page in the system's default browser.
        Application.OpenURL("https://creator.example/");
        }
}
