/*
 * A coin that, when a Player-tagged object enters its trigger, plays its animation and sound, adds
 * to the shared coin count, refreshes the score UI and destroys itself later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace PinkGuyJump  {


public class Coin : MonoBehaviour
{
   private Animator _an;
   private AudioSource _audioSource;
   private BoxCollider2D _boxCollider2D;

    // Start is called before the first frame update
    void Start()
    {
        _an = GetComponent<Animator>();
        _audioSource = GetComponent<AudioSource>();
        _boxCollider2D = GetComponent<BoxCollider2D>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            _an.SetBool("isCollected",true);
            _audioSource.Play();
            GameManager.Coins++;
            // Turning off the collider stops a second entry from counting this coin twice.
            _boxCollider2D.enabled =false;
            ScoreRecord.instance.UpdateCoinsUI();
            StartCoroutine(Collected());
        }
    }

    public IEnumerator Collected()
    {
        // Destroying the object at once would also cut off the sound playing from its AudioSource.
        yield return new WaitForSeconds(0.75f);
        Destroy(gameObject);
    }
    

}

}
