/*
 * Makes a NavMesh agent chase the MouseObject instance each frame and raises a UI attack event
 * while within 0.5 units.
 */
using UnityEngine;
using UnityEngine.AI;

public class CatObject : MonoBehaviour
{

    Transform Mouse;
    NavMeshAgent nav;
    bool IsAttacking;
    Animator ani;

    void Awake()
    {
        nav = transform.GetComponent<NavMeshAgent>();
        ani = transform.GetComponent<Animator>();
    }
    void Start()
    {
        Mouse = MouseObject.Instance.GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        nav.SetDestination(Mouse.position);
        // The Attack flag is written before the distance test, so the animator sees last frame's
        // result; OnCatAttacking is called again every frame while the cat is close.
        ani.SetBool("Attack", IsAttacking);
        if(Vector3.Distance(Mouse.position,transform.position)<0.5f)
        {
            GameUIScript.Instance.OnCatAttacking();
            IsAttacking = true;
        }
        else
        {
            IsAttacking = false;
        }
    }
}
