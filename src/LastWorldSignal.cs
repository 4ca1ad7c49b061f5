/*
 * Alternates between two signs every five seconds for as long as the object lives. Start hides
 * both, then the loop immediately shows the DLC sign first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LastWorldSignal : MonoBehaviour
{
    [SerializeField] GameObject EndlessSign = null;
    [SerializeField] GameObject DlcSign = null;
    /// <summary>
    /// Records which sign is showing (true means the DLC sign); the coroutine flips it on each
    /// pass.
    /// </summary>
    public bool isDlcActive;

    // Start is called before the first frame update
    void Start()
    {
        isDlcActive = false;
        EndlessSign.SetActive(false);
        DlcSign.SetActive(false);

        StartCoroutine(ChangeSign());
    }

    private void OnDestroy()
    {
        StopCoroutine(ChangeSign());
    }

    private IEnumerator ChangeSign()
    {
        while (true)
        {
            if (isDlcActive == false)
            {
                EndlessSign.SetActive(false);
                DlcSign.SetActive(true);
                isDlcActive = true;
            }
            else
            {
                DlcSign.SetActive(false);
                EndlessSign.SetActive(true);
                isDlcActive = false;
            }
            yield return new WaitForSeconds(5.0f);
        }
    }
}
