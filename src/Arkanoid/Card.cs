/*
 * Defines the power-up kinds and a card that draws one kind at random on Start, tints its child
 * sprite to match, and on PickUp plays its sound, hides itself and is destroyed a second later.
 * Player reads the kind after contact. The kind is set only in Start, so reading it earlier gives
 * the enum's first value, SpeedUpBall.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Arkanoid
{
    public enum PowerUpType
    {
        SpeedUpBall,
        SpeedDownBall,
        SpeedUpPlayer,
        SpeedDownPlayer,
        Crecer,
        Encoger
    }

    public class Card : MonoBehaviour
    {
        private PowerUpType type;
        public PowerUpType GetPowerUpType => type;

        private void Start()
        {
            // The integer overload of Random.Range excludes the upper bound, so each of the six
            // kinds can be drawn with equal chance.
            type = (PowerUpType)Random.Range(
                0,
                System.Enum.GetValues(typeof(PowerUpType)).Length
                );
            ChangeColor(GetComponentInChildren<SpriteRenderer>());
        }

        public void ChangeColor(SpriteRenderer renderer)
        {
            var color = Color.white;
            // Each of the six kinds has its own colour; white is reached only if the type holds a
            // value outside the enum.
            switch (type)
            {
                case PowerUpType.SpeedUpBall:
                    color = Color.blue;
                    break;
                case PowerUpType.SpeedDownBall:
                    color= Color.red;
                    break;
                case PowerUpType.SpeedUpPlayer:
                    color= Color.green;
                    break;
                case PowerUpType.SpeedDownPlayer:
                    color= Color.yellow;
                    break;
                case PowerUpType.Crecer:
                    color= Color.cyan;
                    break;
                case PowerUpType.Encoger:
                    color = Color.magenta;
                    break;
            }
            renderer.color = color;

        }

        /// <summary>
        /// The sprite and collider are turned off at once so the card vanishes and cannot be hit
        /// again, while the object itself lives one more second so its AudioSource is not destroyed
        /// mid-play.
        /// </summary>
        public IEnumerator PickUp()
        {
            GetComponent<AudioSource>().Play();
            this.gameObject.GetComponentInChildren<SpriteRenderer>().gameObject.SetActive(false);
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            yield return new WaitForSeconds(1f);
            Destroy(this.gameObject);

        }
    }
}
