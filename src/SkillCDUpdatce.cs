/*
 * Runs a 10 second cooldown on the Run button and sets static flags that other code can read. A
 * click sets isRun and disables the button. Update then drains the button's mask fill, counts the
 * seconds down, clears isRun after 3 seconds and calls EndSkill once the fill reaches 0. The Jump
 * button sets isJump and calls MouseObject.Instance.Jump, but only while the player's MouseObject
 * is not Jumping.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillCDUpdatce : MonoBehaviour
{
    private GameObject player;

    private Button runBtn;

    private Image mask;

    private Text cd;

    /// <summary>
    /// Seconds elapsed in the current cooldown; EndSkill resets it to 0.
    /// </summary>
    private float cultime = 0f;

    private Button jumpBtn;
    // 冷却时间
    private const float cdtime = 10f;
    // 是否加速
    public static bool isRun;
    // 是否跳跃
    public static bool isJump;
    // Use this for initialization
    void Start()
    {
        runBtn = transform.Find("Run").GetComponent<Button>();
        mask = FindTool.ToFindChild(runBtn.gameObject, "mask").GetComponent<Image>();
        cd = FindTool.ToFindChild(runBtn.gameObject, "time").GetComponent<Text>();
        player = GameObject.Find("Player");
        runBtn.onClick.AddListener(Onclickbtn);
        // The button starts ready, with an empty mask.
        EndSkill();
        jumpBtn = GameObject.Find("GameUI/Jump").GetComponent<Button>();
        jumpBtn.onClick.AddListener(OnclickJumpBtn);
    }

    // Update is called once per frame
    void Update()
    {
        if (!runBtn.interactable)
        {
            if (mask.fillAmount > 0 && mask.fillAmount <= 1)
            {
               cultime += Time.deltaTime;
               // Example: at a cultime of 2.5 the fill is 0.75 and the text shows 8.
               mask.fillAmount = (cdtime - cultime) / cdtime;
               cd.text = Mathf.CeilToInt(cdtime - cultime).ToString();
                if (cultime > 3f)
                {
                    isRun = false;
                }
                  
            }

            if (mask.fillAmount == 0)
            {
               EndSkill();
            }

        }
    }
    /// <summary>
    /// 点击使用技能
    /// </summary>
    public void Onclickbtn()
    {
        AndroidTool.single.Ad2Func();
        StartSkill();
        isRun = true;
    }
    /// <summary>
    /// 开始CD
    /// </summary>
    public void StartSkill()
    {
        mask.fillAmount = 1;
        runBtn.interactable = false;
        cd.text = cdtime.ToString();
    }
    /// <summary>
    /// 结束CD
    /// </summary>
    public void EndSkill()
    {
       mask.fillAmount = 0;
       runBtn.interactable = true;
       cd.text = string.Empty;
       cultime = 0;
    }

    public void OnclickJumpBtn()
    {
        if (!player.GetComponent<MouseObject>().Jumping)
        {
            isJump = true;
            MouseObject.Instance.Jump();
        }
    }
}
