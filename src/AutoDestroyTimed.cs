/*
 * Destroys its object destroyTime seconds of scaled time after each enable, so a pause with time
 * scale 0 delays it.
 */
using System.Collections;
using UnityEngine;

public class AutoDestroyTimed : MonoBehaviour
{
    public float destroyTime = 5f;

    private void OnEnable()
    {
        StartCoroutine(CheckIfAlive());
    }

    IEnumerator CheckIfAlive()
    {
        yield return new WaitForSeconds(destroyTime);
        Destroy(gameObject);
    }
}
