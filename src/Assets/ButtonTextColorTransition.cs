/*
 * Recolors whatever Text is passed in, using the serialized highlightColor on enter or press and
 * defaultColor on exit.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GridConnect
{
    public class ButtonTextColorTransition : MonoBehaviour
    {
        [SerializeField]
        private Color defaultColor;

        [SerializeField]
        private Color highlightColor;

        public void PointerEnter(Text text)
        {
            text.color = highlightColor;
        }

        /// <summary>
        /// Exit is the only call that restores defaultColor.
        /// </summary>
        public void PointerExit(Text text)
        {
            text.color = defaultColor;
        }

        public void PointerDown(Text text)
        {
            text.color = highlightColor;
        }
    }
}
