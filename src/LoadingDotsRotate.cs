/*
 * Turns the object in -45 degree steps about Z every periodSec seconds; each coroutine run starts
 * the next one.
 */
using UnityEngine;
using System.Collections;

public class LoadingDotsRotate : MonoBehaviour
{
    
    public float periodSec = 0.16f;

    void Awake() 
    {
        StartCoroutine(Rotate45());
    }
    
    IEnumerator Rotate45()
    {
        transform.Rotate(new Vector3(0,0,1), -45);
        yield return new WaitForSeconds(periodSec);

        StartCoroutine(Rotate45());
    }

}
