/*
 * Spins the object about z and winds the speed down after stop() is called. Update rotates by
 * multiplier degrees per second. Once stopped, multiplier drops 0.3 per frame, so starting from
 * 100 the rotation ends after about 334 frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RotationJail : MonoBehaviour
{
    float multiplier = 100f;
    bool stopit;
    public Transform jaula1, jaula2, jaula3, myCamera;
    // Start is called before the first frame update
    void Start()
    {
        
        

    }

    IEnumerator rotationJail()
    {
        int cont = 0;
        while (cont <= 360)
        {
            if (cont == 360)
            {
                cont = 0;
            }

            transform.Rotate(new Vector3(0f, 0f, cont));
            cont++;
            yield return new WaitForSeconds(1f);


        }
    }

    // Update is called once per frame
    void Update()
    {
        if (stopit)
        {
            multiplier -= 0.3f;
        }

       

         if(multiplier >= 0)
        {
            transform.Rotate(new Vector3(0f, 0f, Time.deltaTime * multiplier));
            
        }

    }

    public void stop()
    {
         stopit = true;

    }
}
