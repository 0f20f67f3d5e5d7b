/*
 * Runs a two-player board of 49 slots. It blanks every slot, drains a colour-grid overlay over
 * about five seconds, and then gives the first turn to blue (player 1). Slot clicks write 1 or 2
 * into ClickPositions and call two methods: CheckWinPosition, which awards points once for each
 * completed three-slot line by looking up the line's concatenated indices in area lists, and
 * CheckGameComplete, which opens the winning panel when every slot is filled. Update redraws the
 * portraits and turn message every frame from ActivePlayer, and ResetGame clears the board, the
 * scores and the scored lines before handing the turn back to blue.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace GridConnect
{
    public class TwoPlayersManager : MonoBehaviourHelper
    {
        /// <summary>
        /// Filled in Start from objects tagged "Slot". ResetGame and CheckGameComplete both walk
        /// this array, so they depend on Start having run.
        /// </summary>
        GameObject[] slots;
        [SerializeField] private GameObject colourGrid = default;
        /// <summary>
        /// Seconds for the overlay's fill to drain from 1 to 0; ColourGridAnimation removes one
        /// fifth of a full fill per second.
        /// </summary>
        private float colourGridFadeInTime = 5;
        [SerializeField] private Text blueScoreText = default;
        [SerializeField] private Text greenScoreText = default;
        [SerializeField] private Text messageText = default;
        [SerializeField] private Image bluePlayerImage = default;
        [SerializeField] private Image greenPlayerImage = default;
        [SerializeField] private Image messagePanelImage = default;

        /// <summary>
        /// 0 until the opening animation ends, 1 for blue, 2 for green. The slot click handler
        /// flips it between 1 and 2 after each move.
        /// </summary>
        private int activePlayer;

        /// <summary>
        /// Each row lists three slot indices that form one scoring line. CheckWinPosition loops
        /// over exactly the 42 rows here (12 + 12 + 8 + 10), so adding or removing a row also means
        /// changing that loop bound.
        /// </summary>
        public int[,] winningPositions = new int[,]
        {
            // *** 12 ROWS *** //
            { 0, 1, 2 }, { 4, 5, 6 }, { 7, 8, 9 }, { 11, 12, 13 }, { 14, 15, 16 }, { 18, 19, 20 }, { 28, 29, 30 },
            { 32, 33, 34 }, { 35, 36, 37 }, { 39, 40, 41 }, { 42, 43, 44 }, { 46, 47, 48 },

            // *** 12 COLUMNS *** //
            { 0, 7, 14 }, { 1, 8, 15 }, { 2, 9, 16 }, { 4, 11, 18 }, { 5, 12, 19 }, { 6, 13, 20 }, { 28, 35, 42 },
            { 29, 36, 43 }, { 30, 37, 44 }, { 32, 39, 46 }, { 33, 40, 47 }, { 34, 41, 48 },

            // *** 08 DIAGONAL PATTERNS *** //
            { 0, 8, 16 }, { 2, 8, 14 }, { 4, 12, 20 }, { 6, 12, 18 }, { 28, 36, 44 }, { 30, 36, 42 },
            { 32, 40, 48 }, { 34, 40, 46 },

            // *** 10 HEXAGON PATTERNS *** //
            { 3, 10, 17 }, { 10, 17, 24 }, { 17, 24, 31 }, { 24, 31, 38 }, { 31, 38, 45 }, { 21, 22, 23 },
            { 22, 23, 24 }, { 23, 24, 25 }, { 24, 25, 26 }, { 25, 26, 27 }
        };

        // *** TWO POINTS AREA GROUP ***
        private List<int> blueArea = new List<int>()
        {
            // *** BLUE DARK AREAS ***
            12, 789, 141516, 456, 111213, 181920, 714, 1815, 2916, 41118, 51219, 61320, 816, 2814, 41220, 61218
        };

        // *** TWO POINTS AREA GROUP ***
        private List<int> greenArea = new List<int>()
        {
            // *** GREEN DARK AREAS ***
            282930, 353637, 424344, 323334, 394041, 464748, 283542, 293643, 303744,
            323946, 334047, 344148, 283644, 303642, 324048, 344046
        };

        // *** THREE POINTS AREA GROUP ***
        private List<int> yellowArea = new List<int>()
        {
            // *** YELLOW AREAS ***
            31017, 101724, 102431, 243138, 313845, 212223, 222324, 242526, 252627
        };

        // *** SIX POINTS AREA GROUP ***
        private List<int> bigPointsArea = new List<int>()
        {
             // *** RAINBOW AREAS ***
            172431, 232425
        };

        /// <summary>
        /// Indexed by slot number 0 to 48: 0 is empty, 1 is blue, 2 is green. It is created in
        /// Start with all zeros, which marks every slot empty.
        /// </summary>
        private int[] clickPositions;

        /// <summary>
        /// Keys of lines already scored by either player, each built by writing the three indices
        /// one after another (for example, {0, 1, 2} becomes 12). A key in this list is not scored
        /// again until ResetGame clears it.
        /// </summary>
        private List<int> wonPositons = new List<int>();
        private int blueScore = 0;
        private int greenScore = 0;

        // *** DISPLAY AREA ***
        public GameObject winningPanel;
        public GameObject winningPlayerText;
        public Text wonText;
        public Image wBluePlayerImage;
        public Image wGreenPlayerImage;
        public Text wBluePointsText;
        public Text wGreenPointsText;

        /// <summary>
        /// menu has the value 0, so MenuBtn loads the scene at build index 0.
        /// </summary>
        private enum gameLevel { menu }

        public int ActivePlayer {
            get { return activePlayer; }
            set { activePlayer = value; }
        }

        /// <summary>
        /// The slot click handler writes a player number into this array at the slot's index before
        /// asking for a score check.
        /// </summary>
        public int[] ClickPositions {
            get { return clickPositions; }
            set { clickPositions = value; }
        }

        private void Start()
        {
            // *** CREATE POINTS ARRAY *** //
            clickPositions = new int[49];

            // *** FIND GAME POINT OBJECT TAG *** //
            slots = GameObject.FindGameObjectsWithTag("Slot");

            // *** SET TRANSPARANT SPRITES
            foreach (GameObject thisSlot in slots) {
                // The "trans" sprite is the empty marker: the click handler and CheckGameComplete
                // both compare sprite.name against it, so every slot gets it before play begins.
                Image img = thisSlot.GetComponent<Image>();
                img.sprite = Resources.Load<Sprite>("trans");
            }
            // No turn is given here; ActivePlayer stays 0 until this coroutine chain ends in
            // WaitAndStart.
            StartCoroutine(ColourGridAnimation());
            
            // *** HIDE WINNING PANEL ***
            this.winningPanel.gameObject.SetActive(false);
        }

        /// <summary>
        /// Reapplies sprites, colours and text every frame for the current turn: the active
        /// player's portrait smiles and the message panel takes that player's panel sprite. Any
        /// value other than 1 or 2, including the starting 0, shows the default panel and
        /// "Loading...".
        /// </summary>
        public void Update()
        {
            // *** START VALUE DURING INITIAL STAGE ***
            if (this.activePlayer == 0) {
                this.bluePlayerImage.sprite = this.gameManager.gamePlayers[0].idleSprite;
                this.greenPlayerImage.sprite = this.gameManager.gamePlayers[1].idleSprite;
                this.messagePanelImage.sprite = this.gameManager.DefaultPanelSprite;
                this.messageText.color = this.gameManager.DefaultTextColor;
                this.messageText.text = "Loading...";
            // *** BLUE PLAYER TO PLAY ***
            } else if (this.activePlayer == 1) {
                this.bluePlayerImage.sprite = this.gameManager.gamePlayers[0].smileSprite;
                this.greenPlayerImage.sprite = this.gameManager.gamePlayers[1].idleSprite;
                this.messagePanelImage.sprite = this.gameManager.gamePlayers[0].colorPanelSprite;
                this.messageText.color = Color.white;
                this.messageText.text = "Blue";
            // *** GREEN PLAYER TO PLAY ***
            } else if (this.activePlayer == 2) {
                this.bluePlayerImage.sprite = this.gameManager.gamePlayers[0].idleSprite;
                this.greenPlayerImage.sprite = this.gameManager.gamePlayers[1].smileSprite;
                this.messagePanelImage.sprite = this.gameManager.gamePlayers[1].colorPanelSprite;
                this.messageText.color = Color.white;
                this.messageText.text = "Green";
            // *** END VALUE DURING FINAL STAGE***
            } else {
                this.bluePlayerImage.sprite = this.gameManager.gamePlayers[0].idleSprite;
                this.greenPlayerImage.sprite = this.gameManager.gamePlayers[1].idleSprite;
                this.messagePanelImage.sprite = this.gameManager.DefaultPanelSprite;
                this.messageText.color = this.gameManager.DefaultTextColor;
                this.messageText.text = "Loading...";
            }
        }
        
        private System.Collections.IEnumerator ColourGridAnimation()
        {
            while (this.colourGrid.GetComponent<Image>().fillAmount > 0) {
                // Removes deltaTime/5 of the fill each frame. At 60 frames per second that is
                // about 0.0033 per frame, so a full fill of 1 drains in roughly five seconds.
                this.colourGrid.GetComponent<Image>().fillAmount -= (1 / this.colourGridFadeInTime) * Time.deltaTime;
                yield return null;

                // Image clamps fillAmount to the 0–1 range, so the last step lands exactly on 0.
                // That frame starts WaitAndStart, and the while test then ends this loop. If the
                // fill is already 0 at the start, the body never runs and ActivePlayer stays 0.
                if (this.colourGrid.GetComponent<Image>().fillAmount == 0) {
                    StartCoroutine(WaitAndStart());
                }
            }
        }

        private System.Collections.IEnumerator WaitAndStart()
        {
            // A one-second pause after the overlay empties. Then the overlay is hidden and blue
            // receives the first turn, which also moves Update out of its "Loading..." state.
            yield return new WaitForSeconds(1);
            this.colourGrid.gameObject.SetActive(false);
            this.activePlayer = 1;
        }

        public void MenuBtn() => SceneManager.LoadScene((int)gameLevel.menu);

        // *** RESET GAME BUTTON ***
        public void ResetGame()
        {
            // *** RESET BOARD ***
            foreach (GameObject thisSlot in slots) {
                // Restoring the "trans" sprite makes each slot clickable again. Unlike Start, this
                // does not replay the overlay animation; the turn goes straight to blue below.
                Image img = thisSlot.GetComponent<Image>();
                img.sprite = Resources.Load<Sprite>("trans");
            }

            // *** SET ARRAY POSITONS BACK TO ZERO ***
            for (int i = 0; i < 49; i++) {
                // Uses a fixed 49, matching the array size created in Start.
                clickPositions[i] = 0;
            }

            this.wonPositons.Clear(); // RESET TEH LIST TO ZERO IF NEW POINTS WON
            this.blueScore = 0; // RESET BLUE PLAYER SCORE TO ZERO
            this.greenScore = 0; // RESET GREEN PLAYER SCORE TO ZERO
            this.blueScoreText.text = string.Empty + blueScore; // DISPLAY BLUE PLAYER SCORE RESULT TO ZERO
            this.greenScoreText.text = string.Empty + greenScore; // DISPLAY GREEN PLAYER SCORE RESULT TO ZERO
            this.activePlayer = 1; // PLAYER 1 TO ASIGN COLOUR POINT FIRST SINCE IT IS A TWO PLAYERS GAME
            this.winningPanel.gameObject.SetActive(false); // WINNING PANEL TO BE INVISIBLE SINCE WE HAVE A NEW GAME 
        }

        // *** WINNING PANEL METHOD *** //
        public void CheckGameComplete()
        {
            // Counts the slots whose sprite is not the empty marker. The panel opens only when the
            // count reaches 49, so it never opens if fewer slots are tagged. Scores are read as
            // they stand, which is why the click handler runs CheckWinPosition first.
            int counter = 0;
            foreach(GameObject thisSlot in slots) {
                Image img = thisSlot.GetComponent<Image>();

                if (img.sprite.name != "trans") {
                    counter++;

                    // IF COUNTER IS EQUAL TO 49 :: ALL SLOTS ARE NOT EMPTY
                    if (counter == 49) {
                        Debug.Log("Disply result!");

                        this.winningPanel.gameObject.SetActive(true);
                        this.wonText.gameObject.SetActive(true);
                        this.wBluePointsText.text = string.Empty + blueScore;
                        this.wGreenPointsText.text = string.Empty + greenScore;

                        // The higher score wins and gets its won sprite while the other player
                        // shows idle; for example, blue 10 against green 8 shows "Blue" in blue. A
                        // tie shows "Draw!", hides wonText and gives both players their smile
                        // sprite.
                        if (blueScore > greenScore) {
                            this.wonText.gameObject.SetActive(true);
                            this.winningPlayerText.GetComponent<Text>().color = Color.blue;
                            this.winningPlayerText.GetComponent<Text>().text = "Blue";
                            this.wBluePlayerImage.sprite = gameManager.gamePlayers[0].wonSprite;
                            this.wGreenPlayerImage.sprite = gameManager.gamePlayers[1].idleSprite;
                        } else if (greenScore > blueScore) {
                            this.wonText.gameObject.SetActive(true);
                            this.winningPlayerText.GetComponent<Text>().color = Color.green;
                            this.winningPlayerText.GetComponent<Text>().text = "Green";
                            this.wBluePlayerImage.sprite = gameManager.gamePlayers[0].idleSprite;
                            this.wGreenPlayerImage.sprite = gameManager.gamePlayers[1].wonSprite;
                        } else if (blueScore == greenScore) {
                            this.winningPlayerText.GetComponent<Text>().color = Color.green;
                            this.winningPlayerText.GetComponent<Text>().text = "Draw!";
                            this.wonText.gameObject.SetActive(false);
                            this.wBluePlayerImage.sprite = gameManager.gamePlayers[0].smileSprite;
                            this.wGreenPlayerImage.sprite = gameManager.gamePlayers[1].smileSprite;
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Rescans every line in winningPositions on each call, not only lines through the last
        /// move. It relies on wonPositons so that each completed line is scored only once.
        /// </summary>
        public void CheckWinPosition() {

            // *** CHECK BOTH WINNING POSITONS *** //
            for (int i = 0; i < 42; i++) {

                // --- BLUE PLYER WINNING POSITION --- //
                if (clickPositions[winningPositions[i, 0]] == 1 && clickPositions[winningPositions[i, 1]] == 1 && clickPositions[winningPositions[i, 2]] == 1) {

                    // Builds the lookup key by writing the indices as text and parsing the result.
                    // {14, 15, 16} gives 141516, which is in blueArea and earns 2 points. {28, 29,
                    // 30} gives 282930, which is in none of blueArea, yellowArea or bigPointsArea,
                    // so blue earns 4 for it.
                    int wonPosition = int.Parse(string.Empty + winningPositions[i, 0] + winningPositions[i, 1] + winningPositions[i, 2]);

                    // ** BLUE ** //
                    if (wonPositons.Count == 0) {
                        // Blue's points are 2 for keys in blueArea, 3 in yellowArea, 6 in
                        // bigPointsArea and 4 otherwise, tested in that order.
                        if (this.blueArea.Contains(wonPosition)) {
                            this.wonPositons.Add(wonPosition);
                            this.blueScore += 2;
                            this.blueScoreText.text = string.Empty + blueScore;
                        } else if (this.yellowArea.Contains(wonPosition)) {
                            this.wonPositons.Add(wonPosition);
                            this.blueScore += 3;
                            this.blueScoreText.text = string.Empty + blueScore;
                        } else if (this.bigPointsArea.Contains(wonPosition)) {
                            wonPositons.Add(wonPosition);
                            this.blueScore += 6;
                            this.blueScoreText.text = string.Empty + blueScore;
                        } else {
                            this.wonPositons.Add(wonPosition);
                            this.blueScore += 4;
                            this.blueScoreText.text = string.Empty + blueScore;
                        }

                        // *** WE HAVE A RECORD IN PREVIOUS WON POITIONS LIST ***
                    } else {
                        for (int j = 0; j < wonPositons.Count; j++) {
                            if (!wonPositons.Contains(wonPosition)) {
                                if (this.blueArea.Contains(wonPosition)) {
                                    this.wonPositons.Add(wonPosition);
                                    this.blueScore += 2;
                                    this.blueScoreText.text = string.Empty + blueScore;
                                } else if (this.yellowArea.Contains(wonPosition)) {
                                    this.wonPositons.Add(wonPosition);
                                    this.blueScore += 3;
                                    this.blueScoreText.text = string.Empty + blueScore;
                                } else if (this.bigPointsArea.Contains(wonPosition)) {
                                    this.wonPositons.Add(wonPosition);
                                    this.blueScore += 6;
                                    this.blueScoreText.text = string.Empty + blueScore;
                                } else {
                                    this.wonPositons.Add(wonPosition);
                                    this.blueScore += 4;
                                    this.blueScoreText.text = string.Empty + blueScore;
                                }
                            }
                        }
                    }

                    // --- GREEN PLYER WINNING POSITION --- //
                } else if (clickPositions[winningPositions[i, 0]] == 2 && clickPositions[winningPositions[i, 1]] == 2 && clickPositions[winningPositions[i, 2]] == 2) {

                    // Uses the same key building as the blue branch. Green gets 2 only for keys in
                    // greenArea, so a green line on {0, 1, 2} (key 12) earns 4.
                    int wonPosition = int.Parse(string.Empty + winningPositions[i, 0] + winningPositions[i, 1] + winningPositions[i, 2]);

                    // ** GREEN ** //
                    if (this.wonPositons.Count == 0) {
                        if (this.greenArea.Contains(wonPosition)) {
                            this.wonPositons.Add(wonPosition);
                            this.greenScore += 2;
                            this.greenScoreText.text = string.Empty + greenScore;
                        } else if (this.yellowArea.Contains(wonPosition)) {
                            this.wonPositons.Add(wonPosition);
                            this.greenScore += 3;
                            this.greenScoreText.text = string.Empty + greenScore;
                        } else if (this.bigPointsArea.Contains(wonPosition)) {
                            this.wonPositons.Add(wonPosition);
                            this.greenScore += 6;
                            this.greenScoreText.text = string.Empty + greenScore;
                        } else {
                            this.wonPositons.Add(wonPosition);
                            this.greenScore += 4;
                            this.greenScoreText.text = string.Empty + greenScore;
                        }

                        // *** WE HAVE A RECORD IN PREVIOUS WON POITIONS LIST ***
                    } else {
                        // Uses the same once-only loop as the blue branch. Because wonPositons is
                        // shared by both players, a key already scored by either player is
                        // skipped.
                        for (int j = 0; j < wonPositons.Count; j++) {
                            if (!wonPositons.Contains(wonPosition)) {
                                if (this.greenArea.Contains(wonPosition)) {
                                    this.wonPositons.Add(wonPosition);
                                    this.greenScore += 2;
                                    this.greenScoreText.text = string.Empty + greenScore;
                                } else if (this.yellowArea.Contains(wonPosition)) {
                                    this.wonPositons.Add(wonPosition);
                                    this.greenScore += 3;
                                    this.greenScoreText.text = string.Empty + greenScore;
                                } else if (this.bigPointsArea.Contains(wonPosition)) {
                                    this.wonPositons.Add(wonPosition);
                                    this.greenScore += 6;
                                    this.greenScoreText.text = string.Empty + greenScore;
                                } else {
                                    this.wonPositons.Add(wonPosition);
                                    this.greenScore += 4;
                                    this.greenScoreText.text = string.Empty + greenScore;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
