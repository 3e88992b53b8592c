/*
 * A trigger zone that removes any card reaching it and counts every other entering collider as a
 * lost life through GameManager.
 */
using UnityEngine;

namespace Arkanoid
{
    public class DieDetector : MonoBehaviour
    {
        public void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.CompareTag("Card"))
            {
                Destroy(other.gameObject.GetComponent<Card>().gameObject);
            }
            else
            {
                GameManager.instance.OnDie();
            }
            
        }
    }
}
