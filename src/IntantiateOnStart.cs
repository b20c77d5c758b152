using UnityEngine;

public class IntantiateOnStart : MonoBehaviour
{
    public GameObject effect;
    // Start is called before the first frame update
    void Start()
    {
        // Uses the prefab's own rotation, not this object's.
        Instantiate(effect, gameObject.transform.position, effect.transform.rotation);
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
