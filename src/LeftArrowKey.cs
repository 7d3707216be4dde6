/*
 * Each frame reads the raw horizontal axis and sets the animator's LeftArrow bool while the axis
 * is exactly -1. Otherwise it clears the bool, so the key graphic follows the held input.
 */
using UnityEngine;

public class LeftArrowKey : MonoBehaviour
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
        if (moveX == -1)
        {
            keyanim.SetBool("LeftArrow", true);
        }
        else
        {
            keyanim.SetBool("LeftArrow", false);
        }
    }
}
