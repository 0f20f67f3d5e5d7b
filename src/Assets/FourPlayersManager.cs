/*
 * Runs a four-player round on a 49-slot board in which each slot's Image starts with the "trans"
 * sprite, clickPositions records who holds each slot (0 none, 1 blue, 2 green, 3 pink, 4 red), and
 * activePlayer selects whose turn Update displays. Start clears the board and plays a colour-grid
 * wipe whose end sets activePlayer to 1. CheckWinPosition reads clickPositions to award points for
 * completed triples, and CheckGameComplete opens the results panel once no slot keeps the "trans"
 * sprite. Both depend on clickPositions and the slot sprites being updated before they run.
 * ResetGame returns all of this shared state to its starting values.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace GridConnect
{
    /// <summary>
    /// Draws every player sprite from gameManager, inherited from MonoBehaviourHelper. gamePlayers
    /// indices 0 to 3 are blue, green, pink and red, matching activePlayer 1 to 4 and
    /// clickPositions values 1 to 4.
    /// </summary>
    public class FourPlayersManager : MonoBehaviourHelper
    {
        /// <summary>
        /// Names only the menu scene's build index, which MenuBtn casts to int for SceneManager.
        /// </summary>
        private enum gameLevel
        {
            menu = 0,
        };

        /// <summary>
        /// Holds every object tagged Slot, gathered once in Start. ResetGame and CheckGameComplete
        /// walk this array, so a slot tagged after Start is never seen.
        /// </summary>
        private GameObject[] slots;

        [SerializeField]
        private GameObject colourGrid;
        /// <summary>
        /// Seconds for the colour grid's fillAmount to fall from 1 to 0; at 5 it drops by 0.2 per
        /// second.
        /// </summary>
        private float colourGridFadeInTime = 5;

        [SerializeField]
        private Text messageText;

        [SerializeField]
        private Text blueText;
        [SerializeField]
        private Text greenText;
        [SerializeField]
        private Text pinkText;
        [SerializeField]
        private Text redText;

        [SerializeField]
        private Image bluePlayerImage;
        [SerializeField]
        private Image greenPlayerImage;
        [SerializeField]
        private Image pinkPlayerImage;
        [SerializeField]
        private Image redPlayerImage;
        [SerializeField]
        private Image messagePanelImage;

        /// <summary>
        /// Is 0 while the intro grid plays, when Update shows "Loading...", then 1 to 4 for blue,
        /// green, pink and red. A value outside 0 to 4 matches no branch in Update, so the display
        /// keeps whatever it last showed.
        /// </summary>
        int activePlayer = 0;
        public int ActivePlayer { get { return activePlayer; } set { activePlayer = value; } }

        /// <summary>
        /// Lists all 42 scoring triples of slot indices, which is why CheckWinPosition loops to 42.
        /// The sets fit a 7-by-7 grid numbered row by row: column 3 and row 3 (indices 21 to 27)
        /// form a yellow cross between four 3-by-3 corners.
        /// </summary>
        int[,] winningPositions = new int[,]
        {
            {0, 1, 2}, {4, 5, 6}, {7, 8, 9}, {11, 12, 13}, {14, 15, 16}, {18, 19, 20}, {28, 29, 30}, {32, 33, 34}, {35, 36, 37}, {39, 40, 41}, // horizontal
            {42, 43, 44}, {46, 47, 48}, {0, 7, 14}, {1, 8, 15}, {2, 9, 16}, {4, 11, 18}, {5, 12, 19}, {6, 13, 20}, {28, 35, 42}, {29, 36, 43}, // vertical
            {30, 37, 44}, {32, 39, 46}, {33, 40, 47}, {34, 41, 48}, {0, 8, 16}, {2, 8, 14}, {4, 12, 20}, {6, 12, 18}, {28, 36, 44}, {30, 36, 42}, // diagonal
            {32, 40, 48}, {34, 40, 46}, {3, 10, 17}, {10, 17, 24}, {17, 24, 31}, {24, 31, 38}, {31, 38, 45}, {21, 22, 23}, {22, 23, 24}, {23, 24, 25}, // yellow1
            {24, 25, 26}, {25, 26, 27} // yellow2
        };

        /// <summary>
        /// Keys of the eight triples inside blue's corner (slots 0-2, 7-9, 14-16), each built by
        /// writing the three indices one after another. For example {0, 7, 14} becomes 714, and 012
        /// is the decimal literal 12, which is what int.Parse returns for "012".
        /// </summary>
        List<int> blueArea = new List<int>
        {
            012,789,141516,714,1815,2916,816,2814
        };
        /// <summary>
        /// Keys for green's corner, slots 4-6, 11-13 and 18-20.
        /// </summary>
        List<int> greenArea = new List<int>
        {
            456,111213,181920,41118,51219,61320,41220,61218
        };
        /// <summary>
        /// Keys for pink's corner, slots 28-30, 35-37 and 42-44.
        /// </summary>
        List<int> pinkArea = new List<int>
        {
            282930,353637,424344,283542,293643,303744,283644,303642
        };
        /// <summary>
        /// Keys for red's corner, slots 32-34, 39-41 and 46-48.
        /// </summary>
        List<int> redArea = new List<int>
        {
            323334,394041,464748,323946,334047,344148,324048,344046
        };
        /// <summary>
        /// Keys for triples along the yellow cross, worth 3 to any player; for example {3, 10, 17}
        /// becomes 31017.
        /// </summary>
        List<int> yellowArea = new List<int>
        {
            31017,101724,102431,243138,313845,212223,222324,242526,252627
        };
        /// <summary>
        /// Keys of the two triples centred on slot 24, {17, 24, 31} and {23, 24, 25}.
        /// CheckWinPosition tests yellowArea first, and neither key appears there, so these score
        /// 6.
        /// </summary>
        List<int> bigPointsArea = new List<int>
        {
            172431,232425
        };

        /// <summary>
        /// Owner of each of the 49 slots, indexed like winningPositions. It is allocated in Start,
        /// so ResetGame and CheckWinPosition need Start to have run first.
        /// </summary>
        int[] clickPositions;
        public int[] ClickPositions { get { return clickPositions; } set { clickPositions = value; } }
        /// <summary>
        /// Keys of triples already scored, shared by all four players, so a triple earns points
        /// once until ResetGame clears the list.
        /// </summary>
        List<int> wonPositons = new List<int>();

        /// <summary>
        /// Running totals, shown in the side labels during play and in the w...PointsText fields on
        /// the results panel.
        /// </summary>
        private int blueScore, greenScore, pinkScore, redScore;

        /// <summary>
        /// Results panel and its labels, filled by CheckGameComplete; the w-prefixed images show
        /// each player's won, idle or smile sprite.
        /// </summary>
        public GameObject winningPanel;
        public GameObject winningPlayerText;
        public Text wonText;
        public Image wBluePlayerImage;
        public Image wGreenPlayerImage;
        public Image wPinkPlayerImage;
        public Image wRedPlayerImage;
        public Text wBluePointsText;
        public Text wGreenPointsText;
        public Text wPinkPointsText;
        public Text wRedPointsText;

        /// <summary>
        /// Allocates the board, resets every slot to the "trans" sprite so CheckGameComplete counts
        /// it as empty, starts the intro wipe and hides the results panel. activePlayer stays 0
        /// until the wipe ends.
        /// </summary>
        void Start()
        {
            // One entry per slot; every index in winningPositions is below 49.
            clickPositions = new int[49];

            // FindGameObjectsWithTag returns only active objects, so the slots must be active when
            // Start runs.
            slots = GameObject.FindGameObjectsWithTag("Slot");

            foreach (GameObject go in slots)
            {
                var img = go.GetComponent<Image>();
                // CheckGameComplete compares this sprite's name with "trans" to tell empty slots
                // from filled ones.
                img.sprite = Resources.Load<Sprite>("trans");
            }

            // Colour grid animation
            StartCoroutine(ColourGridAnimation());

            // Stays hidden until CheckGameComplete finds the board full.
            winningPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Runs every frame and repaints the four portraits and the message panel from activePlayer
        /// alone. The active player gets smileSprite and the others idleSprite, and the panel takes
        /// gamePlayers[activePlayer - 1].colorPanelSprite. With activePlayer 3, for example, pink
        /// smiles and the message reads "Pink".
        /// </summary>
        public void Update() 
        {
            // Intro state, shown until WaitAndStart sets the first turn.
            if(activePlayer == 0)
            {
                bluePlayerImage.sprite = gameManager.gamePlayers[0].idleSprite;
                greenPlayerImage.sprite = gameManager.gamePlayers[1].idleSprite;
                pinkPlayerImage.sprite = gameManager.gamePlayers[2].idleSprite;
                redPlayerImage.sprite = gameManager.gamePlayers[3].idleSprite;

                // Uses the game manager's default panel and text colour rather than a player's.
                messagePanelImage.sprite = gameManager.DefaultPanelSprite;
                messageText.color = gameManager.DefaultTextColor;
                messageText.text = "Loading...";
            }
            else if(activePlayer == 1)
            {
                bluePlayerImage.sprite = gameManager.gamePlayers[0].smileSprite;
                greenPlayerImage.sprite = gameManager.gamePlayers[1].idleSprite;
                pinkPlayerImage.sprite = gameManager.gamePlayers[2].idleSprite;
                redPlayerImage.sprite = gameManager.gamePlayers[3].idleSprite;

                messagePanelImage.sprite = gameManager.gamePlayers[0].colorPanelSprite;
                messageText.color = Color.white;
                messageText.text = "Blue";
            }
            else if (activePlayer == 2)
            {
                bluePlayerImage.sprite = gameManager.gamePlayers[0].idleSprite;
                greenPlayerImage.sprite = gameManager.gamePlayers[1].smileSprite;
                pinkPlayerImage.sprite = gameManager.gamePlayers[2].idleSprite;
                redPlayerImage.sprite = gameManager.gamePlayers[3].idleSprite;

                messagePanelImage.sprite = gameManager.gamePlayers[1].colorPanelSprite;
                messageText.color = Color.white;
                messageText.text = "Green";
            }
            else if (activePlayer == 3)
            {
                bluePlayerImage.sprite = gameManager.gamePlayers[0].idleSprite;
                greenPlayerImage.sprite = gameManager.gamePlayers[1].idleSprite;
                pinkPlayerImage.sprite = gameManager.gamePlayers[2].smileSprite;
                redPlayerImage.sprite = gameManager.gamePlayers[3].idleSprite;

                messagePanelImage.sprite = gameManager.gamePlayers[2].colorPanelSprite;
                messageText.color = Color.white;
                messageText.text = "Pink";
            }
            else if (activePlayer == 4)
            {
                bluePlayerImage.sprite = gameManager.gamePlayers[0].idleSprite;
                greenPlayerImage.sprite = gameManager.gamePlayers[1].idleSprite;
                pinkPlayerImage.sprite = gameManager.gamePlayers[2].idleSprite;
                redPlayerImage.sprite = gameManager.gamePlayers[3].smileSprite;

                messagePanelImage.sprite = gameManager.gamePlayers[3].colorPanelSprite;
                messageText.color = Color.white;
                messageText.text = "Red";
            }

        }

        /// <summary>
        /// Lowers the colour grid's fillAmount frame by frame. With colourGridFadeInTime 5, each
        /// frame removes deltaTime / 5, so a full grid empties in about five seconds.
        /// </summary>
        IEnumerator ColourGridAnimation()
        {
            while (colourGrid.GetComponent<Image>().fillAmount > 0)
            {
                colourGrid.GetComponent<Image>().fillAmount -= 1.0f / colourGridFadeInTime * Time.deltaTime;

                yield return null;

                // Image.fillAmount is clamped to 0..1, so an overshooting subtraction lands
                // exactly on 0 and this equality holds. The while test then fails, so WaitAndStart
                // is started only once.
                if (colourGrid.GetComponent<Image>().fillAmount == 0)
                {
                    StartCoroutine(WaitAndStart());
                }
            }
        }

        /// <summary>
        /// One second after the wipe, hides the grid and hands the first turn to blue.
        /// </summary>
        IEnumerator WaitAndStart()
        {
            yield return new WaitForSeconds(1f);

            colourGrid.gameObject.SetActive(false);
            // From the next frame, Update switches from "Loading..." to blue's turn.
            activePlayer = 1;
        }

        public void MenuBtn()
        {
            // gameLevel.menu is 0, so this loads build index 0 and replaces the current scene.
            SceneManager.LoadScene((int)gameLevel.menu);
        }

        /// <summary>
        /// Restores everything a round changes: slot sprites, owners, scored triples, totals and
        /// labels. It then gives the turn to blue and hides the results panel, without replaying
        /// the colour grid.
        /// </summary>
        public void ResetGame()
        {
            foreach (GameObject go in slots)
            {
                var img = go.GetComponent<Image>();
                img.sprite = Resources.Load<Sprite>("trans");
            }

            // Uses the fixed size 49, matching the array allocated in Start.
            for (int i = 0; i < 49; i++)
            {
                clickPositions[i] = 0;
            }
            // Without this, CheckWinPosition would skip triples already scored in the previous
            // round.
            wonPositons.Clear();

            blueScore = 0;
            greenScore = 0;
            pinkScore = 0;
            redScore = 0;

            blueText.text = string.Empty + blueScore;
            greenText.text = string.Empty + greenScore;
            pinkText.text = string.Empty + pinkScore;
            redText.text = string.Empty + redScore;

            // Blue opens every reset round, as it does after the intro.
            activePlayer = 1;
            winningPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Counts slots whose sprite is no longer "trans" and fills the results panel only when the
        /// count reaches 49, so with fewer tagged slots nothing is shown. A winner needs a strictly
        /// higher total than all three others. Any tie for first place, such as blue 10, green 10,
        /// pink 6, red 4, falls to the "No winner!" branch.
        /// </summary>
        public void CheckGameComplete()
        {
            int counter = 0;
            foreach (GameObject go in slots)
            {
                var img = go.GetComponent<Image>();
                // Compares by sprite name, so any sprite named "trans" counts as empty.
                if (img.sprite.name != "trans")
                {
                    counter++;
                    // Reached at the 49th filled slot, the last in the array, so the panel is set
                    // up at most once per call.
                    if(counter == 49)
                    {
                        Debug.Log("Disply result!");
                        winningPanel.gameObject.SetActive(true);
                        wonText.gameObject.SetActive(true);
                        // Totals are copied before the winner is chosen, so the panel shows all
                        // four whatever the outcome.
                        wBluePointsText.text = string.Empty + blueScore;
                        wGreenPointsText.text = string.Empty + greenScore;
                        wPinkPointsText.text = string.Empty + pinkScore;
                        wRedPointsText.text = string.Empty + redScore;

                        // Each branch requires its player to be strictly above all three others.
                        if (blueScore > greenScore && blueScore > pinkScore && blueScore > redScore)
                        {
                            wonText.gameObject.SetActive(true);
                            winningPlayerText.GetComponent<Text>().color = Color.blue;
                            winningPlayerText.GetComponent<Text>().text = "Blue";
                            wBluePlayerImage.sprite = gameManager.gamePlayers[0].wonSprite;
                            wGreenPlayerImage.sprite = gameManager.gamePlayers[1].idleSprite;
                            wPinkPlayerImage.sprite = gameManager.gamePlayers[2].idleSprite;
                            wRedPlayerImage.sprite = gameManager.gamePlayers[3].idleSprite;
                        }
                        else if (greenScore > blueScore && greenScore > pinkScore && greenScore > redScore)
                        {
                            wonText.gameObject.SetActive(true);
                            winningPlayerText.GetComponent<Text>().color = Color.green;
                            winningPlayerText.GetComponent<Text>().text = "Green";
                            wBluePlayerImage.sprite = gameManager.gamePlayers[0].idleSprite;
                            wGreenPlayerImage.sprite = gameManager.gamePlayers[1].wonSprite;
                            wPinkPlayerImage.sprite = gameManager.gamePlayers[2].idleSprite;
                            wRedPlayerImage.sprite = gameManager.gamePlayers[3].idleSprite;
                        }
                        else if (pinkScore > blueScore && pinkScore > greenScore && pinkScore > redScore)
                        {
                            wonText.gameObject.SetActive(true);
                            winningPlayerText.GetComponent<Text>().color = Color.magenta;
                            winningPlayerText.GetComponent<Text>().text = "Pink";
                            wBluePlayerImage.sprite = gameManager.gamePlayers[0].idleSprite;
                            wGreenPlayerImage.sprite = gameManager.gamePlayers[1].idleSprite;
                            wPinkPlayerImage.sprite = gameManager.gamePlayers[2].wonSprite;
                            wRedPlayerImage.sprite = gameManager.gamePlayers[3].idleSprite;
                        }
                        else if (redScore > blueScore && redScore > greenScore && redScore > pinkScore)
                        {
                            wonText.gameObject.SetActive(true);
                            winningPlayerText.GetComponent<Text>().color = Color.red;
                            winningPlayerText.GetComponent<Text>().text = "Red";
                            wBluePlayerImage.sprite = gameManager.gamePlayers[0].idleSprite;
                            wGreenPlayerImage.sprite = gameManager.gamePlayers[1].idleSprite;
                            wPinkPlayerImage.sprite = gameManager.gamePlayers[2].idleSprite;
                            wRedPlayerImage.sprite = gameManager.gamePlayers[3].wonSprite;
                        }
                        else
                        {
                            // With no strict leader, every portrait smiles and wonText is hidden,
                            // undoing the activation made before the comparisons.
                            winningPlayerText.GetComponent<Text>().color = Color.green;
                            winningPlayerText.GetComponent<Text>().text = "No winner!";
                            wonText.gameObject.SetActive(false);
                            wBluePlayerImage.sprite = gameManager.gamePlayers[0].smileSprite;
                            wGreenPlayerImage.sprite = gameManager.gamePlayers[1].smileSprite;
                            wPinkPlayerImage.sprite = gameManager.gamePlayers[2].smileSprite;
                            wRedPlayerImage.sprite = gameManager.gamePlayers[3].smileSprite;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Scans all 42 triples against clickPositions. For each triple held entirely by one player
        /// and not yet in wonPositons, it records the key and adds points to that player: 2 in the
        /// player's own corner, 3 on the yellow cross, 6 for the two centre triples, and 4
        /// otherwise, which covers a triple in an opponent's corner. Because scored keys are kept,
        /// repeated calls add nothing for triples already counted.
        /// </summary>
        public void CheckWinPosition()
        {
            for (int i = 0; i < 42; i++)
            {
                // A triple with mixed owners or an empty slot (0) matches none of the four
                // branches and scores nothing.
                if (clickPositions[winningPositions[i, 0]] == 1 // blue player
                    && clickPositions[winningPositions[i, 1]] == 1
                    && clickPositions[winningPositions[i, 2]] == 1)
                {
                    // Joins the three indices as text and parses them into one key; for example
                    // {0, 7, 14} gives "0714", then 714, the value listed in blueArea.
                    var wonPosition = int.Parse(string.Empty + winningPositions[i, 0] + winningPositions[i, 1] + winningPositions[i, 2]);
                    // The loop below never runs on an empty list, so the first scored triple of a
                    // round is handled here.
                    if (wonPositons.Count == 0) 
                    {
                        // Own corner is tested first: blue completing {0, 1, 2} gets key 12 and 2
                        // points.
                        if(blueArea.Contains(wonPosition))
                        {
                            wonPositons.Add(wonPosition);
                            blueScore = blueScore + 2;
                            blueText.text = string.Empty + blueScore;
                        }
                        else if(yellowArea.Contains(wonPosition))
                        {
                            wonPositons.Add(wonPosition);
                            blueScore = blueScore + 3;
                            blueText.text = string.Empty + blueScore;
                        }
                        else if(bigPointsArea.Contains(wonPosition))
                        {
                            // Key 172431 or 232425, one of the two triples through slot 24.
                            wonPositons.Add(wonPosition);
                            blueScore = blueScore + 6;
                            blueText.text = string.Empty + blueScore;
                        }
                        else
                        {
                            wonPositons.Add(wonPosition);
                            blueScore = blueScore + 4;
                            blueText.text = string.Empty + blueScore;
                        }
                    }
                    else
                    {
                        // Each pass re-checks Contains, and once the key is added later passes
                        // find it, so a triple is added at most once per call.
                        for (int w = 0; w < wonPositons.Count; w++)
                        {
                            if(!wonPositons.Contains(wonPosition))
                            {
                                if (blueArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    blueScore = blueScore + 2;
                                    blueText.text = string.Empty + blueScore;
                                }
                                else if (yellowArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    blueScore = blueScore + 3;
                                    blueText.text = string.Empty + blueScore;
                                }
                                else if (bigPointsArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    blueScore = blueScore + 6;
                                    blueText.text = string.Empty + blueScore;
                                }
                                else
                                {
                                    wonPositons.Add(wonPosition);
                                    blueScore = blueScore + 4;
                                    blueText.text = string.Empty + blueScore;
                                }
                            }
                        }
                    }
                }
                else if (clickPositions[winningPositions[i, 0]] == 2 // green player
                    && clickPositions[winningPositions[i, 1]] == 2
                    && clickPositions[winningPositions[i, 2]] == 2)
                {
                    // Mirrors blue's branch, using greenArea as the own corner.
                    var wonPosition = int.Parse(string.Empty + winningPositions[i, 0] + winningPositions[i, 1] + winningPositions[i, 2]);
                    if (wonPositons.Count == 0)
                    {
                        if (greenArea.Contains(wonPosition))
                        {
                            wonPositons.Add(wonPosition);
                            greenScore = greenScore + 2;
                            greenText.text = string.Empty + greenScore;
                        }
                        else if (yellowArea.Contains(wonPosition))
                        {
                            wonPositons.Add(wonPosition);
                            greenScore = greenScore + 3;
                            greenText.text = string.Empty + greenScore;
                        }
                        else if (bigPointsArea.Contains(wonPosition))
                        {
                            wonPositons.Add(wonPosition);
                            greenScore = greenScore + 6;
                            greenText.text = string.Empty + greenScore;
                        }
                        else
                        {
                            // A green triple in another corner, such as {0, 1, 2} in blue's, falls
                            // through to 4 points.
                            wonPositons.Add(wonPosition);
                            greenScore = greenScore + 4;
                            greenText.text = string.Empty + greenScore;
                        }
                    }
                    else
                    {
                        for (int w = 0; w < wonPositons.Count; w++)
                        {
                            if (!wonPositons.Contains(wonPosition))
                            {
                                if (greenArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    greenScore = greenScore + 2;
                                    greenText.text = string.Empty + greenScore;
                                }
                                else if (yellowArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    greenScore = greenScore + 3;
                                    greenText.text = string.Empty + greenScore;
                                }
                                else if (bigPointsArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    greenScore = greenScore + 6;
                                    greenText.text = string.Empty + greenScore;
                                }
                                else
                                {
                                    wonPositons.Add(wonPosition);
                                    greenScore = greenScore + 4;
                                    greenText.text = string.Empty + greenScore;
                                }
                            }
                        }
                    }
                }
                else if (clickPositions[winningPositions[i, 0]] == 3 // pink player
                    && clickPositions[winningPositions[i, 1]] == 3
                    && clickPositions[winningPositions[i, 2]] == 3)
                {
                    // Mirrors blue's branch, using pinkArea as the own corner.
                    var wonPosition = int.Parse(string.Empty + winningPositions[i, 0] + winningPositions[i, 1] + winningPositions[i, 2]);
                    if (wonPositons.Count == 0)
                    {
                        if (pinkArea.Contains(wonPosition))
                        {
                            wonPositons.Add(wonPosition);
                            pinkScore = pinkScore + 2;
                            pinkText.text = string.Empty + pinkScore;
                        }
                        else if (yellowArea.Contains(wonPosition))
                        {
                            wonPositons.Add(wonPosition);
                            pinkScore = pinkScore + 3;
                            pinkText.text = string.Empty + pinkScore;
                        }
                        else if (bigPointsArea.Contains(wonPosition))
                        {
                            wonPositons.Add(wonPosition);
                            pinkScore = pinkScore + 6;
                            pinkText.text = string.Empty + pinkScore;
                        }
                        else
                        {
                            wonPositons.Add(wonPosition);
                            pinkScore = pinkScore + 4;
                            pinkText.text = string.Empty + pinkScore;
                        }
                    }
                    else
                    {
                        for (int w = 0; w < wonPositons.Count; w++)
                        {
                            if (!wonPositons.Contains(wonPosition))
                            {
                                if (pinkArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    pinkScore = pinkScore + 2;
                                    pinkText.text = string.Empty + pinkScore;
                                }
                                else if (yellowArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    pinkScore = pinkScore + 3;
                                    pinkText.text = string.Empty + pinkScore;
                                }
                                else if (bigPointsArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    pinkScore = pinkScore + 6;
                                    pinkText.text = string.Empty + pinkScore;
                                }
                                else
                                {
                                    wonPositons.Add(wonPosition);
                                    pinkScore = pinkScore + 4;
                                    pinkText.text = string.Empty + pinkScore;
                                }
                            }
                        }
                    }
                }
                else if (clickPositions[winningPositions[i, 0]] == 4 // red player
                    && clickPositions[winningPositions[i, 1]] == 4
                    && clickPositions[winningPositions[i, 2]] == 4)
                {
                    // Mirrors blue's branch, using redArea as the own corner.
                    var wonPosition = int.Parse(string.Empty + winningPositions[i, 0] + winningPositions[i, 1] + winningPositions[i, 2]);
                    if (wonPositons.Count == 0)
                    {
                        if (redArea.Contains(wonPosition))
                        {
                            wonPositons.Add(wonPosition);
                            redScore = redScore + 2;
                            redText.text = string.Empty + redScore;
                        }
                        else if (yellowArea.Contains(wonPosition))
                        {
                            wonPositons.Add(wonPosition);
                            redScore = redScore + 3;
                            redText.text = string.Empty + redScore;
                        }
                        else if (bigPointsArea.Contains(wonPosition))
                        {
                            wonPositons.Add(wonPosition);
                            redScore = redScore + 6;
                            redText.text = string.Empty + redScore;
                        }
                        else
                        {
                            wonPositons.Add(wonPosition);
                            redScore = redScore + 4;
                            redText.text = string.Empty + redScore;
                        }
                    }
                    else
                    {
                        for (int w = 0; w < wonPositons.Count; w++)
                        {
                            if (!wonPositons.Contains(wonPosition))
                            {
                                if (redArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    redScore = redScore + 2;
                                    redText.text = string.Empty + redScore;
                                }
                                else if (yellowArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    redScore = redScore + 3;
                                    redText.text = string.Empty + redScore;
                                }
                                else if (bigPointsArea.Contains(wonPosition))
                                {
                                    wonPositons.Add(wonPosition);
                                    redScore = redScore + 6;
                                    redText.text = string.Empty + redScore;
                                }
                                else
                                {
                                    wonPositons.Add(wonPosition);
                                    redScore = redScore + 4;
                                    redText.text = string.Empty + redScore;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
