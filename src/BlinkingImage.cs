/*
 * On Start, creates a hidden child sprite at an offset, then turns it to face the camera every
 * frame. Between startBlinking and stopBlinking it flashes the sprite on a fixed schedule.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BlinkingImage : MonoBehaviour
{
    public float blinkingSpeed;
    public Sprite sprite;
    public Vector3 offset;
    GameObject spriteObject;
    SpriteRenderer spriteRenderer;

    void Start() {
        spriteObject = new GameObject();
        spriteObject.transform.position = offset + gameObject.transform.position;
        spriteRenderer = spriteObject.AddComponent<SpriteRenderer>();
        spriteRenderer.sprite = sprite;
        spriteRenderer.enabled = false;
        spriteObject.transform.parent = gameObject.transform;
        spriteObject.transform.rotation = Quaternion.Euler(0, 90, 0);
    }

    void Update() {
        // Matches the camera's forward direction so the sprite always faces the viewer.
        spriteObject.transform.eulerAngles = Quaternion.LookRotation(Camera.main.transform.forward, Vector3.up).eulerAngles;
    }

    public void startBlinking() {
        // Each cycle lasts twice blinkingSpeed, and the sprite is visible for the first half.
        InvokeRepeating("callBlink", 0f, blinkingSpeed * 2);
    }

    public void stopBlinking() {
        // Stops future blinks only; a blink coroutine already running still hides the sprite after
        // its wait.
        CancelInvoke();
    }

    void callBlink() {
        StartCoroutine(blink());
    }

    IEnumerator blink() {
        spriteRenderer.enabled = true;
        yield return new WaitForSeconds(blinkingSpeed);
        spriteRenderer.enabled = false;
    }
    
}
