using UnityEngine;

namespace Menu
{
    /// <summary>
    /// Controla las acciones del menú, incluyendo la carga de escenas y la salida del juego.
    /// </summary>
    public class MenuController : MonoBehaviour
    {
        /// <summary>
        /// Inicia el juego cargando la escena principal.
        /// </summary>
        public void btnStart()
        {
            Utils.LoadingSceneHelper.LoadScene("Lobby");
        }

        /// <summary>
        /// Cierra la aplicación.
        /// </summary>
        public void btnExit()
        {
            Application.Quit();
        }
    }
}
