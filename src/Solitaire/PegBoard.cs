/*
 * Runs a peg solitaire game on a grid of Peg components. Start builds a width-by-height grid once,
 * and DisplayLayout refills peg states from the chosen entry in Layouts.pegLayouts whenever the
 * layout changes or a game starts or is abandoned. A move is a press on one peg and a release on
 * another, held in the static downPeg and upPeg. DoPegSwap checks the move, pushes a snapshot onto
 * the undo stack and applies it. After each move the board is scanned for any remaining jump. When
 * none is left, the pegs are locked and GameOver records stats in PlayerPrefs, plays the result
 * tweens and swaps the active and idle panels back.
 */
using Solitaire;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Solitaire
{
    public class PegBoard : MonoBehaviour
    {
        /// <summary>
        /// Set by each board's Awake. The static sprite properties and other scripts such as
        /// PegChooserButton reach the board through it.
        /// </summary>
        public static PegBoard instance;
        /// <summary>
        /// Pressed peg and source of the jump. While it is non-null, Update keeps the finger peg
        /// under the pointer.
        /// </summary>
        public static Peg downPeg;
        /// <summary>
        /// Release target of the jump; DoPegSwap treats null as an illegal move.
        /// </summary>
        public static Peg upPeg;

        [SerializeField]
        private Text nameText;
        [SerializeField]
        private GameObject pegPrefab;
        [SerializeField]
        private Transform pegHolder;
        private GridLayoutGroup grid;

        /// <summary>
        /// Indexed [x, y] (column, row), filled once by CreateBoard and reused for every layout.
        /// </summary>
        public Peg[,] pegs;

        [SerializeField]
        private Peg tweenPeg;
        [SerializeField]
        private RectTransform fingerPeg;
        [SerializeField]
        private LegalMoveMarkers legalMoveMarkersHolder;

        [SerializeField]
        private Text noMoreMoves;
        [SerializeField]
        private Text result;
        [SerializeField]
        private Text newHiScore;
        [SerializeField]
        private Button TapToStartButton;

        [SerializeField]
        private GameObject gameNotActive;
        [SerializeField]
        private GameObject gameActive;

        [SerializeField]
        private GameObject statsWindow;
        [SerializeField]
        private GameObject pegChooserWindow;

        public ParticleSystem particle;

        [SerializeField]
        private Image backGround;
        [SerializeField]
        private Sprite[] backGrounds;
        [SerializeField]
        private int currentBackground;

        [SerializeField]
        private GameObject tutorial;

        /// <summary>
        /// Board size in cells. Every layout's pegs array must cover height rows by width columns,
        /// since DisplayLayout reads all of them.
        /// </summary>
        public int width = 9;
        public int height = 9;

        private int currentLayoutIndex;
        /// <summary>
        /// Taken from the layout's easy flag on every DisplayLayout, and also set by the toggle.
        /// When true, the four diagonal jumps are legal as well.
        /// </summary>
        private bool allowDiagonalMoves;

        /// <summary>
        /// Counts games started while this board exists; the background changes on every second
        /// one.
        /// </summary>
        private int gameCount = 0;

        /// <summary>
        /// Holds PegState[,] snapshots, one pushed before each legal move; cleared when a game
        /// starts.
        /// </summary>
        private Stack undo;
        /// <summary>
        /// Makes the saved started count rise once per game, on its first legal move rather than
        /// when the game opens.
        /// </summary>
        private bool startedCounted;

        [SerializeField]
        private Sprite _pegSprite;
        /// <summary>
        /// Reads and writes through instance, so it works only after a board's Awake has run.
        /// </summary>
        public static Sprite pegSprite
        {
            get
            {
                return instance._pegSprite;
            }
            set
            {
                instance._pegSprite = value;
            }
        }

        [SerializeField]
        private Sprite _emptyImage;
        public static Sprite emptyImage
        {
            get
            {
                return instance._emptyImage;
            }
        }
        private void Awake()
        {
            instance = this;
            undo = new Stack();
            grid = pegHolder.GetComponent<GridLayoutGroup>();
            gameNotActive.SetActive(true);
            gameActive.SetActive(false);

            //Shuffle
            for (int i = 0; i < 20; i++)
            {
                // Random.Range with ints excludes the upper bound, so index runs from 0 to Length
                // - 2 and index + 1 stays in range. With 5 sprites, index is 0 to 3. Twenty random
                // adjacent swaps mix the order.
                int index = Random.Range(0, backGrounds.Length - 1);
                Sprite sprite = backGrounds[index];
                backGrounds[index] = backGrounds[index + 1];
                backGrounds[index + 1] = sprite;
            }

            // Shows the sprite at the serialized start index and post-increments it, so the next
            // change in _StartGame uses the following sprite.
            backGround.sprite = backGrounds[currentBackground++];
        }

        private void OnLevelWasLoaded()
        {
            // The tutorial appears only once; the flag is stored as the string "1".
            if (PlayerPrefs.GetString("TutorialShown", "0") == "0")
            {
                tutorial.SetActive(true);
                PlayerPrefs.SetString("TutorialShown", "1");
            }
        }

        private void Start()
        {
            // The grid must exist before SetPegColour and DisplayLayout, because both walk pegs.
            CreateBoard();
            PegColour pegColour = pegChooserWindow.GetComponent<PegChooserWindow>().LoadPegColour();
            SetPegColour(pegColour.sprite);
            particle.startColor = pegColour.colour;
            DisplayLayout(currentLayoutIndex);

            AdManager.RequestBanner();
        }

        void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                // Escape returns to the menu only when neither the stats window nor the peg
                // chooser window is open.
                if (!pegChooserWindow.activeSelf && !statsWindow.activeSelf)
                    ExitGame();
            }

            if (downPeg != null)
            {
                if (!fingerPeg.gameObject.activeSelf)
                    fingerPeg.gameObject.SetActive(true);
                // Places the finger peg at the pointer's world point, then zeroes its local z so
                // it stays in the board's plane rather than at the camera's depth.
                fingerPeg.transform.position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                Vector3 pos = fingerPeg.localPosition;
                pos.z = 0;
                fingerPeg.localPosition = pos;
            }
        }

        /// <summary>
        /// Checks the jump from downPeg to upPeg and applies it. The checks run in order: the
        /// target exists and is empty, each axis distance is at most 2, the shape fits the current
        /// rule, and the cell between holds a peg. Any failure calls IllegalMove and leaves the
        /// board unchanged.
        /// </summary>
        public void DoPegSwap()
        {
            // The pointer visuals are hidden first, so they vanish whether or not the move is
            // legal.
            fingerPeg.gameObject.SetActive(false);
            legalMoveMarkersHolder.gameObject.SetActive(false);

            if (upPeg == null || upPeg.pegState != PegState.empty)
            {
                IllegalMove();
                return;
            }
            int xDif = Mathf.Abs(upPeg.x - downPeg.x);
            int yDif = Mathf.Abs(upPeg.y - downPeg.y);

            if (xDif > 2 || yDif > 2)
            {
                IllegalMove();
                return;
            }
            if (allowDiagonalMoves)
            {
                // With diagonals, a sum of 2 or 4 allows (2,0), (0,2) and (2,2), but also (1,1). A
                // (1,1) drop fails later, because the cell in between works out to upPeg itself,
                // which is empty.
                if (xDif + yDif != 2 && xDif + yDif != 4)
                {
                    IllegalMove();
                    return;
                }
            }
            else
            {
                // Without diagonals one axis must stay unchanged. A one-cell drop such as (0,1)
                // also passes here and is then rejected by the middle-peg check.
                if (xDif != 0 && yDif != 0)
                {
                    IllegalMove();
                    return;
                }
            }

            // Steps one cell from downPeg toward upPeg on each axis that differs. For example,
            // downPeg (3,4) to upPeg (5,4) puts the removed peg at (4,4).
            Vector2 pegToRemovePosition = new Vector2(downPeg.x, downPeg.y);
            if (upPeg.x < downPeg.x)
                pegToRemovePosition.x = downPeg.x - 1;
            else if (upPeg.x > downPeg.x)
                pegToRemovePosition.x = downPeg.x + 1;
            if (upPeg.y < downPeg.y)
                pegToRemovePosition.y = downPeg.y - 1;
            else if (upPeg.y > downPeg.y)
                pegToRemovePosition.y = downPeg.y + 1;

            Peg removePeg = pegs[(int)pegToRemovePosition.x, (int)pegToRemovePosition.y];

            if (removePeg.pegState != PegState.occupied)
            {
                IllegalMove();
                return;
            }
            // The snapshot is pushed before any state changes, so Undo restores the board as it
            // was before this jump.
            undo.Push(CopyBoard());

            // The source empties at once; the jumped peg and the landing cell change inside the
            // callback.
            downPeg.pegState = PegState.empty;
            // AnimatePeg invokes the callback before its first yield, so StartCoroutine runs the
            // whole callback before DoPegSwap returns.
            StartCoroutine(AnimatePeg(() =>
            {
                particle.transform.position = removePeg.transform.position;
                particle.Play();

                removePeg.pegState = PegState.empty;
                upPeg.pegState = PegState.occupied;

                if (!startedCounted)
                {
                    // Creates the layout's stats record if none is saved, then counts the game as
                    // started once. GameOver relies on this record existing.
                    StatEntryData startedData = StatEntryData.Load(Layouts.pegLayouts[currentLayoutIndex].name);
                    if (startedData == null)
                    {
                        startedData = new StatEntryData();
                        startedData.layoutName = Layouts.pegLayouts[currentLayoutIndex].name;
                    }
                    startedData.started++;
                    startedData.Save();
                    startedCounted = true;
                }

                // Every legal move ends with this scan; when no jump remains, the board is locked
                // and the end sequence begins.
                if (!CheckBoardHasMoves())
                {
                    DisablePegs();
                    StartCoroutine(GameOver());
                }
            }));
        }
        /// <summary>
        /// Resets the release target's colour to opaque white when it is an empty cell; peg states
        /// are not touched.
        /// </summary>
        private void IllegalMove()
        {
            if (upPeg != null && upPeg.pegState == PegState.empty)
                upPeg.image.color = new Color(1, 1, 1, 1);
            Debug.Log("Illegal move");
        }

        private IEnumerator AnimatePeg(System.Action callback)
        {
            if (callback != null)
                callback();

            yield break;
        }
        
        /// <summary>
        /// Instantiates width × height pegs row by row, so child order under the grid is row-major
        /// while the array is indexed [x, y]. Each peg keeps its own coordinates for the move
        /// checks.
        /// </summary>
        private void CreateBoard()
        {
            tweenPeg.image.sprite = pegSprite;

            pegs = new Peg[width, height];

            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    GameObject gameObj = Instantiate(pegPrefab);

                    Peg newPeg = gameObj.GetComponent<Peg>();
                    newPeg.x = j;
                    newPeg.y = i;
                    newPeg.transform.SetParent(pegHolder, false);
                    newPeg.image.sprite = pegSprite;
                    pegs[j, i] = newPeg;
                }
            }
        }

        /// <summary>
        /// Moves the holder and resizes it to the layout's position and square size, then copies
        /// the layout's cell values into the peg states.
        /// </summary>
        public void DisplayLayout(int layoutIndex)
        {
            PegLayout layout = Layouts.pegLayouts[layoutIndex];

            pegHolder.transform.localPosition = new Vector2(layout.xPos, layout.yPos);
            pegHolder.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, layout.size);
            pegHolder.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, layout.size);

            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < width; j++)
                {
                    Peg peg = pegs[j, i];
                    // layout.pegs is indexed [row, column], the transpose of pegs[x, y], and its
                    // values are cast straight to PegState.
                    peg.pegState = (PegState)layout.pegs[i, j];
                    peg.transform.SetParent(pegHolder, false);
                }
            }
            nameText.text = layout.name;
            // Resets the diagonal rule to the layout's own flag, replacing any earlier toggle
            // choice.
            allowDiagonalMoves = layout.easy;
        }

        public void NextLayout()
        {
            // Mathf.Repeat wraps the index. With 5 layouts, index 4 goes to 0 here, and in
            // PrevLayout index 0 becomes -1 and wraps to 4.
            currentLayoutIndex = (int)Mathf.Repeat(currentLayoutIndex + 1, Layouts.pegLayouts.Count);
            DisplayLayout(currentLayoutIndex);
        }

        public void PrevLayout()
        {
            currentLayoutIndex = (int)Mathf.Repeat(currentLayoutIndex - 1, Layouts.pegLayouts.Count);
            DisplayLayout(currentLayoutIndex);
        }

        /// <summary>
        /// If no interstitial is ready, requests one for a later start and begins at once.
        /// Otherwise shows it and begins in its callback, whatever result that callback receives.
        /// </summary>
        public void StartGame()
        {
            if (!AdManager.interstitialReady)
            {
                AdManager.RequestInterstitial();
                _StartGame();
            }
            else
            {
                AdManager.DisplayInterstitial((result) =>
                {
                    _StartGame();
                });
            }
        }
        private void _StartGame()
        {

            // Clearing undo and the started flag keeps history and stats from a previous game from
            // carrying over.
            undo.Clear();
            startedCounted = false;
            EnablePegs();
            DisplayLayout(currentLayoutIndex);

            gameActive.SetActive(true);
            gameNotActive.SetActive(false);
            // Pre-increment, so the background changes on the 2nd, 4th, 6th game and so on: it
            // shows the current index, then advances with wrap-around.
            if (++gameCount % 2 == 0)
            {
                backGround.sprite = backGrounds[currentBackground];
                currentBackground = (int)Mathf.Repeat(currentBackground + 1, backGrounds.Length);
            }
        }

        public void AllowDiagonalToggleValueChanged(bool value)
        {
            allowDiagonalMoves = value;
        }
        
        /// <summary>
        /// Places a marker on each landing cell reachable from peg: four straight jumps, plus four
        /// diagonals when allowed, so at most eight. Each pegs[...] read happens only after
        /// CheckPegCanMove has range-checked that landing cell.
        /// </summary>
        public void GetLegalMoves(Peg peg)
        {
            // Clears the markers of the previously pressed peg before placing new ones.
            legalMoveMarkersHolder.HideMarkers();

            List<Peg> legalPegs = new List<Peg>();
            if (CheckPegCanMove(peg, new Vector2[] { new Vector2(1, 0), new Vector2(2, 0) }))
            {
                legalPegs.Add(pegs[peg.x + 2, peg.y]);
            }
            if (CheckPegCanMove(peg, new Vector2[] { new Vector2(-1, 0), new Vector2(-2, 0) }))
            {
                legalPegs.Add(pegs[peg.x - 2, peg.y]);
            }
            if (CheckPegCanMove(peg, new Vector2[] { new Vector2(0, 1), new Vector2(0, 2) }))
            {
                legalPegs.Add(pegs[peg.x, peg.y + 2]);
            }
            if (CheckPegCanMove(peg, new Vector2[] { new Vector2(0, -1), new Vector2(0, -2) }))
            {
                legalPegs.Add(pegs[peg.x, peg.y - 2]);
            }

            if (allowDiagonalMoves)
            {
                if (CheckPegCanMove(peg, new Vector2[] { new Vector2(1, 1), new Vector2(2, 2) }))
                {
                    legalPegs.Add(pegs[peg.x + 2, peg.y + 2]);
                }
                if (CheckPegCanMove(peg, new Vector2[] { new Vector2(1, -1), new Vector2(2, -2) }))
                {
                    legalPegs.Add(pegs[peg.x + 2, peg.y - 2]);
                }
                if (CheckPegCanMove(peg, new Vector2[] { new Vector2(-1, 1), new Vector2(-2, 2) }))
                {
                    legalPegs.Add(pegs[peg.x - 2, peg.y + 2]);
                }
                if (CheckPegCanMove(peg, new Vector2[] { new Vector2(-1, -1), new Vector2(-2, -2) }))
                {
                    legalPegs.Add(pegs[peg.x - 2, peg.y - 2]);
                }
            }

            // markers needs at least as many entries as legal moves found. Each marker's local z
            // is zeroed, as for the finger peg.
            for (int i = 0; i < legalPegs.Count; i++)
            {
                legalMoveMarkersHolder.markers[i].transform.position = legalPegs[i].transform.position;
                Vector3 pos = legalMoveMarkersHolder.markers[i].transform.localPosition;
                pos.z = 0;
                legalMoveMarkersHolder.markers[i].transform.localPosition = pos;
                legalMoveMarkersHolder.markers[i].gameObject.SetActive(true);
            }
            legalMoveMarkersHolder.gameObject.SetActive(true);
        }

        /// <summary>
        /// Returns true at the first peg with any jump, trying the same directions that
        /// GetLegalMoves shows. A board with no occupied peg that can jump returns false.
        /// </summary>
        public bool CheckBoardHasMoves()
        {
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    if (CheckPegCanMove(pegs[i, j], new Vector2[] { new Vector2(1, 0), new Vector2(2, 0) }))
                    {
                        return true;
                    }
                    if (CheckPegCanMove(pegs[i, j], new Vector2[] { new Vector2(-1, 0), new Vector2(-2, 0) }))
                    {
                        return true;
                    }
                    if (CheckPegCanMove(pegs[i, j], new Vector2[] { new Vector2(0, 1), new Vector2(0, 2) }))
                    {
                        return true;
                    }
                    if (CheckPegCanMove(pegs[i, j], new Vector2[] { new Vector2(0, -1), new Vector2(0, -2) }))
                    {
                        return true;
                    }
                    if (allowDiagonalMoves)
                    {
                        if (CheckPegCanMove(pegs[i, j], new Vector2[] { new Vector2(1, 1), new Vector2(2, 2) }))
                        {
                            return true;
                        }
                        if (CheckPegCanMove(pegs[i, j], new Vector2[] { new Vector2(1, -1), new Vector2(2, -2) }))
                        {
                            return true;
                        }
                        if (CheckPegCanMove(pegs[i, j], new Vector2[] { new Vector2(-1, 1), new Vector2(-2, 2) }))
                        {
                            return true;
                        }
                        if (CheckPegCanMove(pegs[i, j], new Vector2[] { new Vector2(-1, -1), new Vector2(-2, -2) }))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// line[0] is the offset of the jumped cell, which must hold a peg; line[1] is the landing
        /// offset, which must be empty. Cells off the board fail both tests, so no jump leaves the
        /// grid.
        /// </summary>
        private bool CheckPegCanMove(Peg peg, Vector2[] line)
        {
            if (peg.pegState != PegState.occupied)
                return false;
            int x = peg.x, y = peg.y;

            if (!isOccupied(x + (int)line[0].x, y + (int)line[0].y)) return false;
            if (!isEmpty(x + (int)line[1].x, y + (int)line[1].y)) return false;
            return true;
        }

        /// <summary>
        /// Off-board coordinates count as neither empty nor occupied, which turns edges into walls.
        /// </summary>
        bool isEmpty(int x, int y)
        {
            if (x < 0 || x >= width || y < 0 || y >= height)
                return false;
            return pegs[x, y].pegState == PegState.empty;
        }

        bool isOccupied(int x, int y)
        {
            if (x < 0 || x >= width || y < 0 || y >= height)
                return false;
            return pegs[x, y].pegState == PegState.occupied;
        }

        /// <summary>
        /// Updates the layout's saved stats, then plays the end animations. The waits match the
        /// tween durations, so each slide finishes before the next one starts.
        /// </summary>
        private IEnumerator GameOver()
        {
            StatEntryData dat = StatEntryData.Load(Layouts.pegLayouts[currentLayoutIndex].name);
            // completed counts finished games; best keeps the higher of the old best and this
            // board's PercentComplete.
            dat.completed++;
            // Captured before the update, so the new-best banner can be decided after the tweens.
            float oldScore = dat.best;
            dat.best = Mathf.Max(dat.best, Layouts.PercentComplete(pegs));
            dat.Save();

            // Tests the stored best after the update, truncated to int. Once a layout's best
            // reaches 100 the no-more-moves banner is skipped. Otherwise it drops in, holds for
            // two seconds and leaves upward to y 565.
            if ((int)dat.best < 100)
            {
                DoTween(noMoreMoves.transform, GoEaseType.BackOutStrong, 0.75f, Vector3.zero);

                yield return new WaitForSeconds(2f);

                DoTween(noMoreMoves.transform, GoEaseType.BackInStrong, 0.35f, new Vector3(0, 565, 0));

            }

            result.text = string.Format("{0}%\nComplete", (int)Layouts.PercentComplete(pegs));
            // The result text starts to the left at -515, slides to centre, holds for two seconds,
            // then exits right to 515.
            result.transform.localPosition = new Vector3(-515, 0, 0);

            yield return new WaitForSeconds(0.2f);
            DoTween(result.transform, GoEaseType.BackOutStrong, 0.5f, new Vector3(0, 0, 0));

            yield return new WaitForSeconds(2);
            DoTween(result.transform, GoEaseType.BackInStrong, 0.35f, new Vector3(515, 0, 0));

            yield return new WaitForSeconds(0.35f);

            // Shown only when this game raised the best: the banner scales up from zero, holds for
            // two seconds, then shrinks back.
            if (dat.best > oldScore)
            {
                newHiScore.gameObject.SetActive(true);
                newHiScore.transform.localScale = Vector3.zero;
                // Go's default ease is shared state read when a tween starts, so it is set just
                // before each tween.
                Go.defaultEaseType = GoEaseType.BackOutStrong;
                newHiScore.transform.scaleTo(0.5f, new Vector3(1, 1, 1));

                yield return new WaitForSeconds(2);

                Go.defaultEaseType = GoEaseType.BackInStrong;
                newHiScore.transform.scaleTo(0.35f, Vector3.zero);
                yield return new WaitForSeconds(0.35f);
            }

            gameActive.SetActive(false);
            gameNotActive.SetActive(true);
        }

        /// <summary>
        /// Locks the pegs and redraws the layout's starting state without touching saved stats.
        /// </summary>
        public void AbandonCurrentGame()
        {
            DisablePegs();
            DisplayLayout(currentLayoutIndex);

            gameActive.SetActive(false);
            gameNotActive.SetActive(true);

        }

        /// <summary>
        /// Sets the shared default ease first so that it applies to the move started on the next
        /// line.
        /// </summary>
        private void DoTween(Transform target, GoEaseType easeType, float duration, Vector3 targetPos)
        {
            Go.defaultEaseType = easeType;
            target.localPositionTo(duration, targetPos);
        }

        public void ExitGame()
        {
            SceneManager.LoadScene("Menu Scene");
        }

        public void ShowStatsWindow()
        {
            statsWindow.SetActive(true);
        }

        public void ShowPegChooserWindow()
        {
            pegChooserWindow.SetActive(true);
        }

        void EnablePegs()
        {
            foreach (Peg peg in pegs)
            {
                peg.interactable = true;
            }
        }
        void DisablePegs()
        {
            foreach (Peg peg in pegs)
            {
                peg.interactable = false;
            }
        }

        /// <summary>
        /// Stores the sprite through the static property and applies it to occupied pegs, the tween
        /// peg and the finger peg. Pegs in other states keep their current image.
        /// </summary>
        public void SetPegColour(Sprite sprite)
        {
            pegSprite = sprite;
            foreach (Peg peg in pegs)
            {
                if (peg.pegState == PegState.occupied)
                    peg.image.sprite = pegSprite;
            }
            tweenPeg.image.sprite = pegSprite;
            fingerPeg.GetComponent<Image>().sprite = pegSprite;
        }

        /// <summary>
        /// Copies only peg states, indexed [x, y] like pegs, so a snapshot does not depend on the
        /// Peg objects changing later.
        /// </summary>
        PegState[,] CopyBoard()
        {
            PegState[,] copiedBoard = new PegState[width, height];
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    copiedBoard[i, j] = pegs[i, j].pegState;
                }
            }
            return copiedBoard;
        }

        /// <summary>
        /// Does nothing on an empty stack; otherwise restores the states saved before the last
        /// legal move. Interactability and the started flag stay as they are.
        /// </summary>
        public void Undo()
        {
            if (undo.Count < 1)
                return;
            PegState[,] savedBoard = (PegState[,])undo.Pop();
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    pegs[i, j].pegState = savedBoard[i, j];
                }
            }
        }
    }
}
