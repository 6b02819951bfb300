/*
 * Captures the current screen into a texture on the burn object and runs a callback. PlayAnim then
 * shows that object and plays its animation, and OnFinshAnim hides it and runs the callback saved
 * by PlayAnim.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneBurn : MonoBehaviour {
    public GameObject _burn;
    public Animator _anim;
    Action _onFinsh;

    /// <summary>
    /// Before scene shot.
    /// </summary>
    /// <param name="onFinsh">On finsh.</param> 

    public void MakeBeforeSceneShot(Action onFinsh) {
        // Hidden first so the overlay itself is not in the capture.
        _burn.SetActive(false);

        StartCoroutine(MakeScreenTexture(onFinsh));
    }

    IEnumerator MakeScreenTexture(Action onFinsh) {

        // ReadPixels needs the frame fully rendered, so the read waits for the end of the frame.
        yield return new WaitForEndOfFrame();

        Texture2D tempTex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        
        tempTex.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        tempTex.Apply();//픽셀 모든 변경내용 적용
        
        _burn.GetComponent<Renderer>().material.mainTexture = tempTex;
        if (onFinsh != null) {
            onFinsh();
        }
      
    }

    public void PlayAnim(Action onFinsh) {
        _onFinsh = onFinsh;
        _burn.SetActive(true);
        // Layer -1 with normalized time 0 restarts the play state from its beginning.
        _anim.Play("play", -1, 0f);
    }

    public void OnFinshAnim() {
        _burn.SetActive(false);
        if (_onFinsh != null) {
            _onFinsh();
        }
    }
}
