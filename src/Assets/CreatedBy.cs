/*
 * Fades in the Image on this object's second child (GetChild(1)), then waits one second and
 * deactivates this object; Start launches the fade, and the fade starts WaitAndStart once alpha
 * reaches 1.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace GridConnect
{
    public class CreatedBy : MonoBehaviour
    {
        Transform go;
        Image fadeInImage;
        float fadeSpeed = 0.1f;

        void Start()
        {
            go = gameObject.transform.GetChild(1);
            fadeInImage = go.gameObject.GetComponent<Image>();
            StartCoroutine(FadeInAlpha());
        }

        IEnumerator FadeInAlpha()
        {
            while (fadeInImage.color.a < 1f)
            {
                Color tempColor = fadeInImage.color;
                // Adds deltaTime / 0.1 per frame, so alpha climbs from 0 to 1 in about 0.1
                // seconds.
                tempColor.a += Time.deltaTime / fadeSpeed;
                fadeInImage.color = tempColor;

                yield return null;

                if (fadeInImage.color.a >= 1f)
                {
                    StartCoroutine(WaitAndStart());
                }
            }
        }

        IEnumerator WaitAndStart()
        {
            yield return new WaitForSeconds(1f);

            gameObject.SetActive(false);
        }
    }
}
