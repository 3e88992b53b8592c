/*
 * Scrolls the sprite's texture each frame by velocity times frame time, so (0, 0.5) moves it half
 * a texture unit per second.
 */
using UnityEngine;
namespace PinkGuyJump {
public class BackgroundMove : MonoBehaviour
{
    [SerializeField] private Vector2 velocity;
    private Material _material;

    // Start is called before the first frame update
    void Start()
    {
       _material= GetComponent<SpriteRenderer>().material;
    }

    // Update is called once per frame
    void Update()
    {
        _material.mainTextureOffset += velocity*Time.deltaTime;
    }
}

}
