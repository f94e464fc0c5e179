/*
 * Makes a fruit react to being shot. When a trigger collider tagged "Shoot" enters, it sets the
 * Animator's isDie flag, plays one of four hit sounds at random and destroys the fruit 0.3 seconds
 * later so the animation has time to play.
 */
using UnityEngine;

public class FuitsManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    //碰撞检测
     private void OnTriggerEnter2D(Collider2D collision)
     {
Debug.Log("碰到：" + collision.tag);
         if (collision.tag == "Shoot")
         {
             Debug.Log("碰到子弹");
             gameObject.GetComponent<Animator>().SetBool("isDie", true);

             // The int range is 0 to 3, one value per hit sound.
             int RandomIndex = Random.Range(0, 4);

             if(RandomIndex == 0)
             { AudioManager.Instance.PlaySound("mon_water_hit_01"); }
             else if(RandomIndex == 1)
             { AudioManager.Instance.PlaySound("mon_water_hit_02"); }
             else if (RandomIndex == 2)
             { AudioManager.Instance.PlaySound("mon_water_hit_03"); }
             else
             { AudioManager.Instance.PlaySound("mon_water_hit_04"); }

                Destroy(gameObject, 0.3f);
         }
     }
}
