using UnityEngine;

namespace PinkGuyJump
{
    /// <summary>
    /// Controla la visibilidad de una señal informativa basada en la cercanía del objeto circundante.
    /// </summary>
    public class Sing : MonoBehaviour
    {
        [SerializeField] private GameObject info;

        private void Start()
        {
            info.SetActive(false);
        }

        private void Update()
        {
            info.SetActive(Physics2D.OverlapCircle(transform.position, 1f,LayerMask.GetMask("Player")));
        }
    }
}
