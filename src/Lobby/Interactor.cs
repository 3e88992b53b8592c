/*
 * Casts a ray forward each frame against the Raycast Object layer, remembers what it hits and
 * shows a prompt object while something is targeted. Pressing E while aiming at an ArcadeMachine-
 * or EasterEgg-tagged collider calls that object's Activate.
 */
using UnityEngine;
using UnityEngine.InputSystem;

namespace Lobby
{
    /// <summary>
    /// Comprueba si el raycast está mirando hacia un objeto para detectar la interaccion con objetos
    /// </summary>
    public class Interactor : MonoBehaviour
    {
        [SerializeField] private float distance = 1.5f;
        [SerializeField] private GameObject TextDetect;
        private LayerMask _mask;
        private GameObject _target;
        private void Start()
        {
            _mask = LayerMask.GetMask("Raycast Object");
            TextDetect.SetActive(false);
        }
        private void Update()
        {
            RaycastHit hit;
            // Only colliders on that layer within distance units count, and hit holds data only
            // when this returns true.
            var ray = Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, distance, _mask); // Revisar si el raycast esta apuntando a un objeto

            Debug.DrawRay(transform.position, transform.TransformDirection(Vector3.forward) * distance);

            if (ray)
            {
                Deselect();
                SelectedObject(hit.transform);
                // The E press must come in the same frame the ray is on the object, and the
                // matching component must sit on the hit collider's object.
                if (hit.collider.tag == "ArcadeMachine" && Keyboard.current.eKey.wasPressedThisFrame)
                {
                    hit.collider.transform.GetComponent<ArcadeMachine>().Activate();
                }
                if (hit.collider.tag == "EasterEgg" && Keyboard.current.eKey.wasPressedThisFrame)
                {
                    hit.collider.transform.GetComponent<EasterEgg>().Activate();
                }
            }
            else
            {
                // _target is rebuilt every frame, so any frame without a hit leaves it null and
                // hides the prompt.
                Deselect();
            }
        }
        private void SelectedObject(Transform transform)
        {
            _target = transform.gameObject;
        }
        private void Deselect()
        {
            if (_target)
            {
                _target = null;
            }
        }
        /// <summary>
        /// OnGUI can run more than once per frame; it only mirrors whether _target is set onto the
        /// prompt's active state.
        /// </summary>
        public void OnGUI()
        {
            if (_target)
                TextDetect.SetActive(true);
            else
                TextDetect.SetActive(false);
        }
    }
}
