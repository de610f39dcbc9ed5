/*
 * Moves a sprite with the arrow keys and switches between two frames every 0.05 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{

    int curFrame;
    public float speed = 2.0f;
    public float jumpheight = 2.0f;
    public Sprite[] Frames = new Sprite[2];


    void Update()
    {

        if (Input.GetKey(KeyCode.RightArrow))
        {
            // Turning 180 degrees about Y makes local left point right, so the same Translate
            // moves the other way.
            transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
            // Movement is speed units per frame and is not scaled by frame time.
            transform.Translate(Vector3.left * speed);
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
            transform.Translate(Vector3.left * speed);
        }

        if (Input.GetKey(KeyCode.UpArrow))
        {
            transform.Translate(Vector3.up * jumpheight);
        }

    }
    void Start()
    {
        StartCoroutine(Animation());
    }

    IEnumerator Animation()
    {
        // Toggles curFrame between 0 and 1, so Frames must hold at least two sprites.
        curFrame = (curFrame == 0 ? 1 : 0);

        GetComponent<SpriteRenderer>().sprite = Frames[curFrame];
        yield return new WaitForSeconds(0.05f);

        StartCoroutine(Animation());
    }

}
