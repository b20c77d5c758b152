/*
 * Destroys its object once every listed child is inactive, checked each frame, while it steadily
 * speeds up its Animator.
 */
using UnityEngine;

public class DestroyWithChilds : MonoBehaviour
{
    public GameObject[] childs;
    public int childCount;
    public Animator MyAnimator;
    /// <summary>
    /// This is static, so every instance adds to the same value each frame; with one instance the
    /// animator speed rises by 0.003 per second, reaching 0.3 above the original after 100 seconds.
    /// </summary>
    public static float IncreaseSpeed;
    public float OriginalSpeed;

    // Use this for initialization
    void Start()
    {
        childCount = childs.Length;
        MyAnimator = GetComponent<Animator>();

        OriginalSpeed = MyAnimator.speed;
    }

    // Update is called once per frame
    void Update()
    {
        CheckChilds();
        IncreaseSpeed += 0.003f * Time.deltaTime;
        MyAnimator.speed = OriginalSpeed + IncreaseSpeed;
    }

    public void CheckChilds()
    {
        int checker = 0;

        for (int i = 0; i < childs.Length; i++)
        {

            if (!childs[i].activeInHierarchy)
            {
                checker++;
            }
        }


        if (checker >= childCount)
        {

            Destroy(this.gameObject);
        }
    }
}
