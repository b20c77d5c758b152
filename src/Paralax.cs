using UnityEngine;

/// <summary>
/// Scrolls the texture forever. The offset grows with Time.time, and most textures repeat, so the
/// image wraps around.
/// </summary>
public class Paralax : MonoBehaviour
{
    public Renderer rend;
    public float scrollSpeed = 0.5F;
    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {
         
        float offset = Time.time * scrollSpeed;
        // Reading renderer.material gives this renderer its own copy of the material.
        rend.material.mainTextureOffset = new Vector2(0, offset);
    }
}
