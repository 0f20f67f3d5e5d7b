/*
 * Handles clicks on one grid cell in a four-player game and claims the cell for the player that
 * fourPlayersManager reports as active. A claim swaps the cell's sprite for that player's color
 * and stores the player number in ClickPositions. It then has the manager check for a win and for
 * a finished game, and passes the turn on in the cycle 1, 2, 3, 4, 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GridConnect
{
    public class FourPlayersGrid : MonoBehaviourHelper, IPointerClickHandler
    {
        private GameObject go;

        void Start()
        {
            go = gameObject;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The GameObject's name must be an integer string, since it is parsed into the
            // ClickPositions index and int.Parse throws otherwise.
            var goNum = int.Parse(go.name);

            if (fourPlayersManager.ActivePlayer == 1)
            {
                var img = go.GetComponent<Image>();
                // A cell can be claimed only while its sprite is named "trans". Clicks on an
                // already claimed cell change nothing, and the turn does not advance.
                if (img.sprite.name == "trans")
                {
                    img.sprite = Resources.Load<Sprite>("blue");
                    fourPlayersManager.ClickPositions[goNum] = 1;
                    fourPlayersManager.CheckWinPosition();
                    fourPlayersManager.CheckGameComplete();
                    // The turn advances after both checks, so those checks run while ActivePlayer
                    // still names the player who just moved.
                    fourPlayersManager.ActivePlayer = 2;
                }
            }
            else if (fourPlayersManager.ActivePlayer == 2)
            {
                var img = go.GetComponent<Image>();
                if (img.sprite.name == "trans")
                {
                    img.sprite = Resources.Load<Sprite>("green");
                    fourPlayersManager.ClickPositions[goNum] = 2;
                    fourPlayersManager.CheckWinPosition();
                    fourPlayersManager.CheckGameComplete();
                    fourPlayersManager.ActivePlayer = 3;
                }
            }
            else if (fourPlayersManager.ActivePlayer == 3)
            {
                var img = go.GetComponent<Image>();
                if (img.sprite.name == "trans")
                {
                    img.sprite = Resources.Load<Sprite>("pink");
                    fourPlayersManager.ClickPositions[goNum] = 3;
                    fourPlayersManager.CheckWinPosition();
                    fourPlayersManager.CheckGameComplete();
                    fourPlayersManager.ActivePlayer = 4;
                }
            }
            else if (fourPlayersManager.ActivePlayer == 4)
            {
                var img = go.GetComponent<Image>();
                if (img.sprite.name == "trans")
                {
                    img.sprite = Resources.Load<Sprite>("red");
                    fourPlayersManager.ClickPositions[goNum] = 4;
                    fourPlayersManager.CheckWinPosition();
                    fourPlayersManager.CheckGameComplete();
                    // Player 4 wraps back to player 1.
                    fourPlayersManager.ActivePlayer = 1;
                }
            }
        }
    }
}
