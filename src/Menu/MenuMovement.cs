using UnityEngine;

namespace Menu
{
    /// <summary>
    /// Controla la suavización del movimiento de un objeto en relación con las coordenadas del mouse.
    /// </summary>
    public class MenuMovement : MonoBehaviour
    {
        private float _mousePosX, _mousePosY;
        private void Update()
        {
            _mousePosX = Input.mousePosition.x;
            _mousePosY = Input.mousePosition.y;

            GetComponent<RectTransform>().position = new Vector2(_mousePosX / Screen.width * 20 + Screen.width / 2, _mousePosY / Screen.height * 20 + Screen.height / 2);
        }
    }
}
