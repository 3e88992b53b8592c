using UnityEngine;

namespace Menu
{
    /// <summary>
    /// Controla la suavización del movimiento de un objeto en relación con las coordenadas del mouse.
    /// </summary>
    public class TitleMovement : MonoBehaviour
    {
        private float _mousePosX, _mousePosY;
        private Vector2 _initialPosition;
        private void Start()
        {
            _initialPosition = GetComponent<RectTransform>().position;
        }
        private void Update()
        {
            _mousePosX = -Input.mousePosition.x;
            _mousePosY = -Input.mousePosition.y;
			
            Vector2 position = new Vector2(_mousePosX / Screen.width * 20 + _initialPosition.x, ((_mousePosY / Screen.height * 20)) + _initialPosition.y);
            GetComponent<RectTransform>().position = position;
        }
    }
}
