/*
 * Handles a click on one board slot. If the slot still shows the empty sprite, it paints the
 * active player's colour and records the player number in the manager's ClickPositions at the
 * slot's index. It then runs the scoring and end-of-game checks and passes the turn to the other
 * player.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GridConnect
{
    public class TwoPlayersGrid : MonoBehaviourHelper, IPointerClickHandler
    {
        GameObject go;

        private void Start() { go = gameObject; }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The GameObject's name must be a plain integer equal to the slot's index in
            // ClickPositions (0 to 48); a non-numeric name makes int.Parse throw. While
            // ActivePlayer is 0, neither branch below runs, so clicks are ignored.
            int goNum = int.Parse(go.name);

            // *** 1st PLAYER: SET COLOR MARK AND SET ARRAY LIST***
            if (twoPlayersManager.ActivePlayer == 1) {
                Image img = go.GetComponent<Image>();

                if (img.sprite.name == "trans") {
                    img.sprite = Resources.Load<Sprite>("blue");
                    twoPlayersManager.ClickPositions[goNum] = 1;
                    // ClickPositions is written before CheckWinPosition because that method reads
                    // it. Scoring runs before CheckGameComplete so that a final panel shows the
                    // updated totals.
                    twoPlayersManager.CheckWinPosition();
                    twoPlayersManager.CheckGameComplete();

                    twoPlayersManager.ActivePlayer = 2;
                }
            // *** 2nd PLAYER: SET COLOR MARK AND SET ARRAY LIST***
            } else if (twoPlayersManager.ActivePlayer == 2) {
                Image img = go.GetComponent<Image>();

                if (img.sprite.name == "trans") {
                    img.sprite = Resources.Load<Sprite>("green");
                    twoPlayersManager.ClickPositions[goNum] = 2;
                    twoPlayersManager.CheckWinPosition();
                    twoPlayersManager.CheckGameComplete();

                    twoPlayersManager.ActivePlayer = 1;
                }
            }
        }
    }
}
