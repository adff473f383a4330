/*
 * Once StartBlink is called, this component randomly shows and hides an eye object until that
 * object is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EyeBlink : MonoBehaviour
{
    [SerializeField]
    GameObject objEye;

    // Use this for initialization
    void Start()
    {
    }

    public void StartBlink()
    {
        StartCoroutine(PlayBlinkEye());
    }

    IEnumerator PlayBlinkEye()
    {
        WaitForSeconds delay = new WaitForSeconds(0.75f);
        while (objEye)
        {
            // Integer Random.Range excludes its upper bound, so 1 of the 9 values shows the eye on
            // each 0.75-second tick.
            objEye.SetActive(Random.Range(1, 10) == 1);
            yield return delay;
        }
    }
}
