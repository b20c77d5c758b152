using UnityEngine;

public class CoinBehaviour : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        // Coins left uncollected are removed after 5 seconds.
        Invoke("DestroySelf", 5.0f);
    }

    // Update is called once per frame
    void Update()
    {
        // Moves along the local up axis, so a rotated coin drifts sideways.
        transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }
}
