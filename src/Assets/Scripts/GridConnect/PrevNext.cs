/*
 * Pages through a fixed set of panels by driving a Scrollbar. The prev and next handlers change
 * the panel index and jump the scrollbar straight to index × step. Each frame, Update enables the
 * buttons at the ends, clamps the index, and eases the scrollbar toward the current panel's
 * position.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GridConnect
{
    public class PrevNext : MonoBehaviour
    {
        [SerializeField] private RectTransform contentHolder = default;
        [SerializeField] private Scrollbar scrollBar = default;

        [SerializeField] private GameObject prevBtn = default;
        [SerializeField] private GameObject nextBtn = default;

        [SerializeField] private GameObject[] prevNextPanel = default;

        private int curPanel;
        private float scrollStep;
        private float scrollValue;

        private void Start()
        {
            // scrollStep stays 0 until a button is first pressed, so this always places the
            // scrollbar at 0.
            scrollBar.value = scrollStep * curPanel;
            scrollBar.GetComponent<RectTransform>().pivot = Vector2.zero;
        }

        private void Update()
        {
            prevBtn.GetComponent<Button>().interactable = curPanel > 0;
            nextBtn.GetComponent<Button>().interactable = curPanel < prevNextPanel.Length - 1;

            curPanel = Mathf.Clamp(curPanel, 0, prevNextPanel.Length - 1);
            scrollValue = Mathf.Clamp01(scrollValue);
            // The target is the panel index times the step: with 5 panels the step is 0.25, so
            // panel 2 targets 0.5.
            scrollValue = scrollStep * curPanel;

            if (scrollBar.value != scrollValue) {
                // The button handlers already jump the scrollbar to the target, so this only acts
                // when the value changed elsewhere, such as by dragging. It then moves the value
                // back 0.03 per frame, so a gap of 0.25 closes in 9 frames.
                scrollBar.value = Mathf.MoveTowards(scrollBar.value, scrollValue, 3 / 100f);
            }
        }

        public void GetPrevBtn()
        {
            curPanel -= 1;

            // The step is the panel count minus one, inverted, so that the last panel lands at
            // exactly 1.
            scrollStep = 1f / (prevNextPanel.Length - 1);
            scrollBar.value = (scrollStep * curPanel);
            scrollBar.GetComponent<RectTransform>().pivot = Vector2.zero;
        }

        public void GetNextBtn()
        {
            curPanel += 1;

            scrollStep = 1f / (prevNextPanel.Length - 1);
            scrollBar.value = (scrollStep * curPanel);
            scrollBar.GetComponent<RectTransform>().pivot = Vector2.zero;
        }
    }
}
