/*
 * Drives a loading bar while SceneLoader loads the target scene. Update polls
 * SceneLoader.GetProgress every frame and mirrors it as percent text. When the load callback
 * fires, the loading object is hidden and the fade tween is played.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {

    public UIProgressBar _progerssBar;
    public UILabel _progressPer;

    public GameObject _loading;

    public TweenAlpha _fader;
    
    public void StartLoading(){

        InitProgress();
        LoadTargetScene();
        // This runs right after the load is started, so the fader stays hidden until the
        // completion callback reactivates it in StartFader.
        ClearFader();
    }

    void InitProgress() {
        _loading.SetActive(true);
        _progerssBar.value = 0;
        _progressPer.text = "0%";
    }


    void UpdateProgressPersent()
    {
        // F0 rounds to a whole number, so a bar value of 0.456 shows as "46%".
        _progressPer.text = string.Format("{0:F0}%", (_progerssBar.value * 100));
    }

    void UpdateProgressBar()
    {


        _progerssBar.value = SceneLoader.GetProgress();
    }

    void Update() {
        UpdateProgressBar();
        UpdateProgressPersent();
    }

    public void LoadTargetScene() {

        InitProgress();


        SceneLoader.LoadTargetScene(() =>{
            
            _loading.SetActive(false);
            
            StartFader(()=>{
            });

        });
    }

    void StartFader(System.Action onFinsh) { 
     
        _fader.gameObject.SetActive(true);
        _fader.enabled = true;

        BLUtils.PlayTween(_fader);

        _fader.SetOnFinished(() =>
        {
            if (onFinsh != null)
                onFinsh();
        });
    }

    void ClearFader() {
        _fader.gameObject.SetActive(false);
    }
    
}
