/*
 * Each frame reads the raw vertical axis and sets the animator's UpArrow bool while the axis is
 * exactly 1. Otherwise it clears the bool, so the key graphic follows the held input.
 */
using UnityEngine;

public class ArrowKeyAnimation : MonoBehaviour
{
    Animator keyanim;
    public float moveX;
    public float moveY;

    void Start()
    {
        keyanim = this.gameObject.GetComponent<Animator>();
    }

    void Update()
    {
        ProcessInputs();
        Animation();
    }

    void ProcessInputs()
    {
        moveX = Input.GetAxisRaw("Horizontal");
        moveY = Input.GetAxisRaw("Vertical");
    }

    void Animation()
    {
        if (moveY == 1)
        {
            keyanim.SetBool("UpArrow", true);
        } else
        {
            keyanim.SetBool("UpArrow", false);
        }
    }
}
