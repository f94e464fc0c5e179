using UnityEngine;

/// <summary>
/// Removes a hit effect after a short life.
/// </summary>
public class BulingDestroyManager : MonoBehaviour
{

public float desTime = 0.3f;


    // Start is called before the first frame update
    void Start()
    {
            // Destroying on a timer lets the effect play without any other code cleaning it up.
            Destroy(gameObject, desTime);  // desTime秒后销毁自身游戏对象

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
