using UnityEngine;

/// <summary>
/// Remembers the position of the last trigger touched that carries a Checker.
/// </summary>
public class PlayerCheckPoints : MonoBehaviour
{
    public Vector2 currentCheckPoint;
    public Vector2 newCheckPoint;
    
    // Start is called before the first frame update
    void Start()
    {
        // World origin until the first checkpoint is touched.
        currentCheckPoint = Vector2.zero;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.GetComponent<Checker>() != null)
        {
            // Only x and y are kept.
            newCheckPoint = new Vector2(other.transform.position.x, other.transform.position.y);
            currentCheckPoint = newCheckPoint;
        }
    }
}
