using UnityEngine;

namespace FlappyBird
{
    /// <summary>
    /// Gestiona el incremento de puntuación cuando el jugador pasa por una tubería
    /// </summary>
    public class PipeIncreaseScore : MonoBehaviour
    {
        [SerializeField] private float speedIncreaseAmount = 0.1f;
        private void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.CompareTag("Player"))
            {
                Score.instance.UpdateScore();
                MovePipe.IncreaseSpeed(speedIncreaseAmount);
            }
        }
    }
}
