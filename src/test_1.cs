/*
 * Tries animation events on an Animator. Start attaches WalkEvent, JumpEvent and RunEvent to the
 * clips named Walk, Jump and Run, and pressing Space picks a random StateIndex that Walk writes
 * every frame. The events set StateIndex back to 0 when a clip reaches its event time.
 */
using UnityEngine;
using UnityEngine.Events;

public class test_1 : MonoBehaviour
{
    private Animator ani;
    private int index;
    private UnityAction WalkCallBack;
    private UnityAction JumpCallBack;
    private UnityAction RunCallBack;

    /// <summary>
    /// 动态添加动画事件
    /// </summary>
    /// <param name="_animator">动画组件</param>
    /// <param name="_clipName">动画片段名（不是动画状态名）</param>
    /// <param name="_eventFunctionName">动画事件函数名</param>
    /// <param name="_time">动画事件触发时间点</param>
    protected void AddAnimationEvent(Animator _animator, string _clipName, string _eventFunctionName, float _time)
    {
        //获取动画片段
        var clips = _animator.runtimeAnimatorController.animationClips;
        //遍历所有动画片段，查找是否是目标动画片段
        for (int i = 0; i < clips.Length; i++)
        {
            // Only the first clip with this name gets the event, and the event calls the named
            // method on the Animator's GameObject, so the name must match a method there.
            if (clips[i].name == _clipName)
            {
                //创建动画事件
                AnimationEvent evt = new AnimationEvent();
                //设置动画事件
                evt.functionName = _eventFunctionName;//执行事件的名称
                evt.time = _time;//事件触发的时间
                //给动画片段添加动画事件
                clips[i].AddEvent(evt);
                break;
            }
        }
        //跳过待机状态
        _animator.Rebind();
    }
    void Awake()
    {
        ani = GetComponent<Animator>();
        WalkCallBack = new UnityAction(Walk);
        JumpCallBack = new UnityAction(Jump);
        RunCallBack = new UnityAction(Run);
    }
    void Start()
    {
        AddAnimationEvent(ani, "Walk", "WalkEvent", 1.067f);
        AddAnimationEvent(ani, "Jump", "JumpEvent", 0.33f);
        AddAnimationEvent(ani, "Run", "RunEvent", 0.067f);
    }
    void Update()
    {
        Walk();
        Jump();
        Run();
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Random.Range with int arguments excludes the upper bound, so index is 0, 1, 2 or 3.
            index = Random.Range(0, 4);
            print(index);
        }
    }

    public void Walk()
    {
        // Because this runs every frame, a StateIndex set elsewhere lasts only until the next
        // Update unless index also changes.
        ani.SetInteger("StateIndex", index);
    }
    public void Jump()
    {

    }
    public void Run()
    {

    }
    /// <summary>
    /// 动画回调事件：为了满足事件想要什么时候结束就什么时候可以结束
    /// </summary>
    public void WalkEvent()
    {
        if (ani != null)
        {
            // Sets StateIndex, and the index that Walk pushes every frame, back to 0 once the clip
            // reaches its event time.
            index = 0;
            ani.SetInteger("StateIndex", 0);
        }
    }
    /// <summary>
    /// 动画回调事件：为了满足事件想要什么时候结束就什么时候可以结束
    /// </summary>
    public void RunEvent()
    {
        if (ani != null)
        {
            index = 0;
            ani.SetInteger("StateIndex", 0);
        }
    }
    /// <summary>
    /// 动画回调事件：为了满足事件想要什么时候结束就什么时候可以结束
    /// </summary>
    public void JumpEvent()
    {
        if (ani != null)
        {
            // Only the animator is reset here, so Walk writes the old index back on the next
            // frame.
            ani.SetInteger("StateIndex", 0);
        }
    }
}
