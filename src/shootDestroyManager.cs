using UnityEngine;

/// <summary>
/// Removes a bullet almost at once, only long enough for its trigger to reach a fruit.
/// </summary>
public class shootDestroyManager : MonoBehaviour
{

public float desTime = 0.05f;
    // Start is called before the first frame update
    void Start()
    {
        // If desTime is too short, the bullet may vanish before OnTriggerEnter2D fires on the
        // fruit.
        Destroy(gameObject, desTime);  // desTime秒后销毁自身游戏对象
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
