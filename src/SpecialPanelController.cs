using UnityEngine;

public class SpecialPanelController : MonoBehaviour
{

    public Animator _MyAnimator;
    public Shoot _ShootInstance;
    // Start is called before the first frame update
    void Start()
    {
        _MyAnimator = GetComponent<Animator>();
        _ShootInstance = GameObject.Find("Main Camera").GetComponent<Shoot>();
    }

    // Update is called once per frame
    void Update()
    {
      // Any stored special that is not 0 shows the panel; 0 means nothing is stored.
      if (_ShootInstance.StoragedSpecialAttack != 0)
        {
            // Both bools are set each frame so that only one animator state is ever requested.
            _MyAnimator.SetBool("show", true);
            _MyAnimator.SetBool("hide", false);
        }
        else
        {
            _MyAnimator.SetBool("show", false);
            _MyAnimator.SetBool("hide", true);
        }
    }
}
