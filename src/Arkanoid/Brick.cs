using UnityEngine;

namespace Arkanoid
{
    /// <summary>
    /// Representa un bloque de la escena.
    /// </summary>
    public class Brick : MonoBehaviour
    {
    }
}
