/*
 * Grows the object's local scale by 0.05 per axis every frame until half a second after enabling,
 * then stops.
 */
using System.Collections;
using UnityEngine;

public class scaleup : MonoBehaviour
{
    private bool stop;

    void OnEnable()
    {
        StartCoroutine("Stop");
    }

    void Update()
    {
        if (!stop)
        {
            transform.localScale = new Vector3(transform.localScale.x + 0.05f, transform.localScale.y + 0.05f, transform.localScale.z + 0.05f);
        }
    }

    IEnumerator Stop()
    {
        yield return new WaitForSeconds(0.5f);
        // Nothing resets this flag, so later enables do not regrow the object.
        stop = true;
    }
}
