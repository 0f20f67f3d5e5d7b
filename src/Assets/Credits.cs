/*
 * Fills the attached Text with a rich-text credits roll and scrolls it over a fixed time. Start
 * runs Display first, which writes the text and caches the RectTransform, start and end positions
 * and duration. Only then does Start launch the ShowText coroutine, which moves the anchored
 * position once per frame. TextMovement runs the same scroll again from the cached start position.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace GridConnect
{
    public class Credits : MonoBehaviour
    {
        private Text _text;
        private float duration;
        RectTransform rectTransform;
        private Vector2 textStartPosition;
        private Vector2 textEndPosition;

        /// <summary>
        /// Display must come before ShowText because the coroutine reads the rectTransform and
        /// duration that Display sets.
        /// </summary>
        void Start()
        {
            _text = gameObject.GetComponent<Text>();
            Display();
            StartCoroutine(ShowText());
        }

        void Display()
        {
            _text.text = "\n" +
                "<color=#000E69FF>GridConnect</color>\n\n" +
                "<color=#975C02FF>Game Design </color>\n\n" +
                "Alex Morgan\n\n" +
                "<color=#975C02FF>Programmers</color>\n\n" +
                "Alex Morgan\n\n" +
                "<color=#975C02FF>UI Design</color>\n\n" +
                "Sam Taylor\n\n" +
                "<color=#975C02FF>Background Music</color>\n\n" +
                "loveparty by Riley Stone\ncolours by Avery Cole\n\n" +
                "<color=#975C02FF>Game Testers</color>\n\n" +
                "Jamie Lee\n" +
                "Robin Park\n" +
                "Casey Quinn\n" +
                "Drew Ellis\n" +
                "Jordan Blake\n" +
                "Morgan Reed\n\n\n" +
                "<color=#975C02FF>Contact</color>\n" +
                "contact@studio.example\n" +
                "www.studio.example\n\n" +
                "Thank you for playing!\n\n";

            rectTransform = _text.GetComponent<RectTransform>();
            textStartPosition = rectTransform.anchoredPosition;
            // Only y changes and x is kept, so over 10 seconds the text slides vertically toward
            // anchored y 600.
            textEndPosition = new Vector2(textStartPosition.x, 600);
            duration = 10;
        }

        public void TextMovement()
        {
            StartCoroutine(ShowText());

        }

        IEnumerator ShowText()
        {
            float elapsedTime = 0;
            while (elapsedTime < duration)
            {
                // t is the fraction of time passed. For example, 2.5 s of 10 gives 0.25, which
                // places the text a quarter of the way from start to end.
                float t = elapsedTime / duration;
                rectTransform.anchoredPosition = Vector2.Lerp(textStartPosition, textEndPosition, t);
                elapsedTime += Time.deltaTime;
                yield return null;
            }
        }
    }
}
