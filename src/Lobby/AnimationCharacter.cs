using UnityEngine;

namespace Lobby
{
    /// <summary>
    /// Controla las animaciones del personaje en función de su movimiento y estado.
    /// </summary>
    public class AnimationCharacter : MonoBehaviour
    {
        [SerializeField] private Animator animator; // El componente que controla las animaciones del personaje
        [SerializeField] private Rigidbody rb; // Controlador del moviemiento del personaje 
        [SerializeField] private Transform groundCheck; // Objeto que detecta el suelo en el personaje
        [SerializeField] private LayerMask groundMask; // La capas que detecta como suelo en el personaje
        [SerializeField] private float groundDistance = 0.1f; // La distancia para detectar el suelo en un objeto 
        private bool _isGrounded;

        private void Update()
        {
            // Capturar la entrada del joystick
            float horizontal = Input.GetAxis("Horizontal");
            float vertical = Input.GetAxis("Vertical");

            // Establecer los parámetros del Animator para el Blend Tree de caminar
            animator.SetFloat("VelX", horizontal);
            animator.SetFloat("VelY", vertical);

            // Determinar si el personaje se está moviendo
            bool isWalking = horizontal != 0 || vertical != 0;
            animator.SetBool("Other", isWalking);

            // Primer baile
            if (Input.GetKeyDown(KeyCode.Alpha1))
            {
                PlayDanceAnimation("Dance1");
            }

            // Segundo baile
            else if (Input.GetKeyDown(KeyCode.Alpha2))
            {
                PlayDanceAnimation("Dance2");
            }

            // Salto del personaje
            if (Input.GetKeyDown(KeyCode.Space) && _isGrounded)
            {
                animator.Play("Jump");
            }
        }

        private void PlayDanceAnimation(string animationName)
        {
            animator.SetBool("Other", false);
            animator.Play(animationName);
        }

        /// <summary>
        /// Detecta si el personaje está en el suelo
        /// </summary>
        private void FixedUpdate()
        {
            _isGrounded = Physics.CheckSphere(groundCheck.position, groundDistance, groundMask);
        }
    }
}
