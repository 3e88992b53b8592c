/*
 * Smoothly moves the camera toward its target, following the target's height only above zero and
 * its x only when positive; otherwise it eases back to its start height and keeps its x.
 */
using UnityEngine;

namespace PinkGuyJump {
public class CamMove : MonoBehaviour
{
    [SerializeField]private GameObject _target;
    private Vector3 _velocidad = Vector3.zero;
    public float smoothTime = 0.2f;
    private float _posYStart;

    void Start()
    {
        _posYStart = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        float posY;
        
        if (_target.transform.position.y > 0)
        {
            posY= _target.transform.position.y;
        }
        else
        {
            posY = _posYStart;
        }

        float posX;

        if (_target.transform.position.x > 0)
        {
           posX= _target.transform.position.x; 
        }
        else
        {
            posX = transform.position.x;
        }

        Vector3 targetPos = new Vector3(posX, posY, transform.position.z);
        // The ref velocity carries over between frames so SmoothDamp eases in and out, and
        // smoothTime sets roughly how long catching up takes.
        transform.position = Vector3.SmoothDamp(transform.position, targetPos,ref _velocidad, smoothTime);    }
}

}
