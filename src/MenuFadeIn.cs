/*
 * Fades the menu's CanvasGroup in and keeps its four buttons locked meanwhile. doAnimation
 * disables the buttons and arms Update, which waits 4.5 s, raises alpha from 0 to 1 over one
 * second and then re-enables them. notAnimation shows the menu at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuFadeIn : MonoBehaviour
{
    public Button play;
    public Button character;
    public Button help;
    public Button credits;

    private float maxAlpha;
    private float minAlpha;

    private float currentTime;
    private float effectTime;
    
    private CanvasGroup canvasGroup;

    private bool fade;

    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    public void doAnimation()
    {
        fade = true;
        maxAlpha = 1f;
        minAlpha = 0f;
        currentTime = effectTime = 0;

        play.interactable = credits.interactable = help.interactable = character.interactable = false;
    }

    public void notAnimation()
    {
        canvasGroup.alpha = 1f;

        play.interactable = credits.interactable = help.interactable = character.interactable = true;
    }

    private void Update()
    {
        if (fade)
        {
            currentTime += Time.deltaTime;
            // currentTime counts the whole wait and effectTime only the fade, so the fade fraction
            // starts at 0 when the wait ends.
            if(currentTime >= 4.5)
            {
                effectTime += Time.deltaTime;
                float currentAlpha = Mathf.Lerp(minAlpha, maxAlpha, effectTime / 1f);
                canvasGroup.alpha = currentAlpha;

                // Lerp clamps its fraction to 1, so alpha becomes exactly 1 once effectTime
                // reaches one second, and this check then fires.
                if (canvasGroup.alpha == 1)
                {
                    play.interactable = credits.interactable = help.interactable = character.interactable = true;
                    fade = false;
                }
            }

        }
    }
}
