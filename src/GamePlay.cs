/*
 * Runs a 2048 game on a 4 by 4 board of pooled Cell objects: NewCell and ViewCell place tiles,
 * Move slides and merges them, and _board and _values are updated together. SetPressScreen turns
 * touches into a swipe, which Swipe rotates and hands to Move, or into a scroll of the hero tower,
 * depending on the camera's status. A move that slides anything saves the board before it for one
 * undo, adds a tile and checks for game over. The SelleNo purchase callbacks set in Start grant
 * stones, unlock heroes or turn ads off, and pausing saves player data and schedules a gift
 * notification.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 2048 board of hero tiles
/// </summary>
public class GamePlay : MonoBehaviour
{
	public const int BOARD_SIZE = 4;

	/// <summary>
	/// a merge's new value shows after the slide
	/// </summary>
	const float MERGE_SEC = 0.3f;

	/// <summary>
	/// tower scroll, world units per viewport height
	/// </summary>
	const float HEROES_SCROLL_SPEED = 20f;

	/// <summary>
	/// Highest camera y on the hero tower; ScrollHeroes clamps the camera between this and a bottom
	/// that drops by twice the tower's y scale for each hero after the first.
	/// </summary>
	const float HEROES_TOP_Y = -50f;

	public static GamePlay instance;

	public GameObject title;
	public Camera mainCamera;
	public Cell cell;

	/// <summary>
	/// Every cell ever made; _freeCells holds those off the board, and ViewCell takes the first of
	/// them.
	/// </summary>
	private List<Cell> _cells = new List<Cell>();
	private List<Cell> _freeCells = new List<Cell>();
	/// <summary>
	/// Kept in step with _values: a square holds a Cell exactly when its value is above zero.
	/// </summary>
	private Cell[,] _board = new Cell[BOARD_SIZE, BOARD_SIZE];
	private int[,] _values = new int[BOARD_SIZE, BOARD_SIZE];
	/// <summary>
	/// The board before the last move that slid anything, with _undoScore beside it; _isUndoable
	/// stays true from that move until an undo or a restart.
	/// </summary>
	private int[,] _undoValues = new int[BOARD_SIZE, BOARD_SIZE];
	private int _undoScore;
	private bool _isUndoable;
	private bool _isStarted;
	/// <summary>
	/// -1 until a hero slot is reached this game; SetMaxCharIndex only raises it and Restart sets
	/// it back.
	/// </summary>
	private int _maxCharIndex = -1;
	/// <summary>
	/// Stones promised by BuyChar, credited and cleared only when the hero purchase callback
	/// arrives.
	/// </summary>
	private int _buyBonusStone;

	/// <summary>
	/// Shared by both modes of SetPressScreen: gameplay keeps the press point, the hero tower keeps
	/// the last point.
	/// </summary>
	private bool _isPressed;
	private Vector3 _pressPoint;
	private Vector3 _lastPoint;
	private Vector3 _tmpCameraPos;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		// One pooled cell per square; the template cell is hidden once the copies exist.
		for (int i = 0; i < BOARD_SIZE * BOARD_SIZE; i++) {
			AddCell();
		}
		cell.gameObject.SetActive(false);

		// Assigning with = replaces any handler set on these callbacks before.
		SelleNo.instance.OnBuyItem = OnBuyItem;
		SelleNo.instance.OnRestorePurchase = OnRestorePurchase;
		SelleNo.instance.OnErrorPopup = OnErrorPopup;
	}

	//---------------------------
	// GAME
	//---------------------------
	public void StartGame()
	{
		// A second call does nothing, so the first tiles, the music and the gift timer start once;
		// Restart resets the board without this guard.
		if (_isStarted) {
			return;
		}
		_isStarted = true;
		NewCell();
		NewCell();
		AudioManager.PlayBGM(AudioManager.BGM.BGM0);
		PlayerInfo.instance.SetNextGift();
		UIGamePlay.instance.RefreshGiftBtn();
	}

	public void Restart()
	{
		ClearBoard();
		PlayerInfo.instance.score = 0;
		UIGamePlay.instance.RefreshScore();
		_maxCharIndex = -1;
		UIGamePlay.instance.partyGuide.Init();
		_isUndoable = false;
		NewCell();
		NewCell();
	}

	void ClearBoard()
	{
		for (int x = 0; x < BOARD_SIZE; x++) {
			for (int z = 0; z < BOARD_SIZE; z++) {
				if (_board[x, z] != null) {
					// RemoveCell returns the cell to the pool, and both arrays are cleared so the
					// square reads as empty.
					RemoveCell(_board[x, z]);
				}
				_board[x, z] = null;
				_values[x, z] = 0;
			}
		}
	}

	/// <summary>
	/// one more cell in the pool: merged-away cells come back only after the slide
	/// </summary>
	void AddCell()
	{
		Cell newCell = Instantiate(cell) as Cell;
		newCell.gameObject.transform.parent = cell.gameObject.transform.parent;
		newCell.gameObject.name = "Cell" + _cells.Count;
		newCell.Init();
		_cells.Add(newCell);
		_freeCells.Add(newCell);
	}

	public void RemoveCell(Cell cell_p)
	{
		cell_p.Init();
		// The Contains check keeps a cell from entering the pool twice when it is removed more
		// than once.
		if (!_freeCells.Contains(cell_p)) {
			_freeCells.Add(cell_p);
		}
	}

	/// <summary>
	/// a new tile (2, or 4 one time in ten) on a random empty square
	/// </summary>
	bool NewCell()
	{
		List<int> empties = new List<int>();
		// Squares are numbered x + z * 4; square 6, for example, is x 2, z 1.
		for (int i = 0; i < BOARD_SIZE * BOARD_SIZE; i++) {
			if (_values[i % BOARD_SIZE, i / BOARD_SIZE] == 0) {
				empties.Add(i);
			}
		}
		if (empties.Count == 0) {
			return false;
		}
		int square = empties[Random.Range(0, empties.Count)];
		// Random.Range with ints excludes its upper bound, so 0 comes from ten equally likely
		// values.
		ViewCell(Random.Range(0, 10) == 0 ? 4 : 2, square % BOARD_SIZE, square / BOARD_SIZE);
		return true;
	}

	void ViewCell(int value_p, int x_p, int z_p)
	{
		// The pool can run dry while merged-away cells are out of it, and then it grows past
		// sixteen.
		if (_freeCells.Count == 0) {
			AddCell();
		}
		Cell newCell = _freeCells[0];
		_freeCells.RemoveAt(0);
		_board[x_p, z_p] = newCell;
		_values[x_p, z_p] = value_p;
		newCell.View(value_p, x_p, z_p);
	}

	/// <summary>
	/// slides every tile toward (dx, dz) as far as it goes; equal tiles that meet merge once a move
	/// </summary>
	bool Move(int dx_p, int dz_p)
	{
		if (!_isStarted) {
			return false;
		}
		// Taken before any slide, so an undo restores the board as it was before this swipe.
		int[,] before = (int[,])_values.Clone();
		// Squares that already merged this move; they stop a second merge, so the row 2, 2, 4
		// moved toward x 0 becomes 4, 4 and not 8.
		bool[,] merged = new bool[BOARD_SIZE, BOARD_SIZE];
		bool isMoved = false;

		for (int i = 0; i < BOARD_SIZE; i++) {
			for (int j = 0; j < BOARD_SIZE; j++) {
				// the squares nearest the wall first
				int x = dx_p > 0 ? BOARD_SIZE - 1 - i : i;
				int z = dz_p > 0 ? BOARD_SIZE - 1 - j : j;
				// Tiles nearer the wall have already settled, so this tile slides until it meets
				// one of them.
				Cell moving = _board[x, z];
				if (moving == null) {
					continue;
				}
				int nx = x, nz = z;
				while (IsInBoard(nx + dx_p, nz + dz_p) && _board[nx + dx_p, nz + dz_p] == null) {
					nx += dx_p;
					nz += dz_p;
				}
				int tx = nx + dx_p, tz = nz + dz_p;
				// The test uses the moving tile's value at its old square, cleared only
				// afterwards; the moving cell still slides onto the target and removes itself
				// after MERGE_SEC, when the target shows its doubled value.
				if (IsInBoard(tx, tz) && !merged[tx, tz] && _values[tx, tz] == _values[x, z]) {
					merged[tx, tz] = true;
					_values[tx, tz] *= 2;
					_board[tx, tz].SetValue(_values[tx, tz], MERGE_SEC);
					_board[x, z] = null;
					_values[x, z] = 0;
					moving.MoveTo(tx, tz, false);
					moving.Remove(MERGE_SEC);
					isMoved = true;
				}
				else if (nx != x || nz != z) {
					_board[nx, nz] = moving;
					_values[nx, nz] = _values[x, z];
					_board[x, z] = null;
					_values[x, z] = 0;
					moving.MoveTo(nx, nz, false);
					isMoved = true;
				}
			}
		}

		// A swipe that moved nothing leaves the undo snapshot and the board untouched and adds no
		// tile.
		if (isMoved) {
			_undoValues = before;
			_undoScore = PlayerInfo.instance.score;
			_isUndoable = true;
			NewCell();
			AudioManager.PlaySound(AudioManager.SOUND.MOVE);
			// Checked after the new tile, since it may fill the last empty square.
			if (IsGameOver()) {
				GameOver();
			}
		}
		return isMoved;
	}

	bool IsInBoard(int x_p, int z_p)
	{
		return x_p >= 0 && x_p < BOARD_SIZE && z_p >= 0 && z_p < BOARD_SIZE;
	}

	/// <summary>
	/// no square empty and no two neighbours equal
	/// </summary>
	bool IsGameOver()
	{
		for (int x = 0; x < BOARD_SIZE; x++) {
			for (int z = 0; z < BOARD_SIZE; z++) {
				// Comparing each square only with its +x and +z neighbours covers every adjacent
				// pair once.
				if (_values[x, z] == 0
					|| (x + 1 < BOARD_SIZE && _values[x + 1, z] == _values[x, z])
					|| (z + 1 < BOARD_SIZE && _values[x, z + 1] == _values[x, z])) {
					return false;
				}
			}
		}
		return true;
	}

	void GameOver()
	{
		PlayerInfo.instance.AddPlayCount(1);
		// Only every third finished game with ads on calls ShowAutoAd, thanks to the
		// short-circuit; when it returns true the popup is left to OnCompleteAutoAds, which opens
		// it without the delay.
		if (PlayerInfo.instance.GetPlayCount() % 3 == 0 && !PlayerInfo.instance.IsNoAds() && SelleNo.ShowAutoAd()) {
			return;
		}
		StartCoroutine(GameOverProcess());
	}

	IEnumerator GameOverProcess()
	{
		// the last merges show first
		yield return new WaitForSeconds(MERGE_SEC + 0.2f);
		UIPopupGameOver.instance.Open();
	}

	public void OnCompleteAutoAds()
	{
		UIPopupGameOver.instance.Open();
	}

	//---------------------------
	// UNDO
	//---------------------------
	public bool IsUndoable()
	{
		return _isUndoable;
	}

	public void DoUndo()
	{
		if (!_isUndoable) {
			return;
		}
		// An undo costs one stone.
		PlayerInfo.instance.AddStone(-1);
		UIGamePlay.instance.RefreshStone();

		ClearBoard();
		// Cell.isScoreLock is true only while the snapshot's tiles are viewed; the saved score is
		// then set directly.
		Cell.isScoreLock = true;
		for (int x = 0; x < BOARD_SIZE; x++) {
			for (int z = 0; z < BOARD_SIZE; z++) {
				if (_undoValues[x, z] > 0) {
					ViewCell(_undoValues[x, z], x, z);
				}
			}
		}
		Cell.isScoreLock = false;
		PlayerInfo.instance.score = _undoScore;
		UIGamePlay.instance.RefreshScore();
		_isUndoable = false;

		// The restored board can be playable again, so an open game-over popup closes.
		if (UIPopupGameOver.instance.gameObject.activeSelf) {
			UIPopupGameOver.instance.Close();
		}
	}

	//---------------------------
	// SCORE, HEROES
	//---------------------------
	public void SetScoreAndCharacterUnlock(int score_p, int slotIndex_p)
	{
		PlayerInfo.instance.AddScore(score_p);
		UIGamePlay.instance.RefreshScore();
		UIGamePlay.instance.RefreshBest();

		// Slots below RANDOM_UNLOCK_MIN_INDEX unlock when reached on the board and get the
		// new-hero mark; higher slots are not unlocked here.
		if (slotIndex_p < PlayerInfo.RANDOM_UNLOCK_MIN_INDEX && !PlayerInfo.instance.IsUnlockedChar(slotIndex_p)) {
			PlayerInfo.instance.UnlockCharacter(slotIndex_p);
			PlayerInfo.instance.SetNewCharMark(slotIndex_p, true);
			UIGamePlay.instance.RefreshNewCharMark();
			UIGamePlay.instance.RefreshUnlockCharNums();
		}
	}

	public void SetMaxCharIndex(int slotIndex_p)
	{
		if (slotIndex_p > _maxCharIndex) {
			_maxCharIndex = slotIndex_p;
			UIGamePlay.instance.partyGuide.Refresh();
		}
	}

	public int GetMaxCharIndex()
	{
		return _maxCharIndex;
	}

	//---------------------------
	// TOUCH
	//---------------------------
	public void SetPressScreen(Vector3 viewportPoint_p, bool isPress_p)
	{
		// Touches in any other status are ignored.
		switch (CameraManager.instance.status) {
		case GameData.STATUS.GAMEPLAY:
			if (isPress_p) {
				// Repeated press reports keep the first point, so the release swipes with the
				// whole press-to-release distance.
				if (!_isPressed) {
					_isPressed = true;
					_pressPoint = viewportPoint_p;
				}
			}
			else if (_isPressed) {
				_isPressed = false;
				Swipe(viewportPoint_p - _pressPoint);
			}
			break;
		case GameData.STATUS.HEROES:
			// Each report during a press scrolls by the y change since the previous report.
			if (_isPressed) {
				ScrollHeroes(viewportPoint_p.y - _lastPoint.y);
			}
			_isPressed = isPress_p;
			_lastPoint = viewportPoint_p;
			break;
		}
	}

	public void SetPressScreenCancel()
	{
		// With the press dropped, the next release neither swipes nor scrolls.
		_isPressed = false;
	}

	/// <summary>
	/// the swipe, turned by the map's angle, moves along its larger axis
	/// </summary>
	void Swipe(Vector3 delta_p)
	{
		// Example with the 45 degree angle and aspect 0.5: a swipe of (0.2, 0.1) gives sx 0.1 and
		// sy 0.1, so bx is about 0.141 and bz 0, a move toward +x; with the angle off, a swipe
		// straight up gives bz above 0 and a move toward z -1.
		float angle = (PlayerInfo.instance.IsMapAngleRotateOff() ? 0f : 45f) * Mathf.Deg2Rad;
		// Viewport x spans the screen width, so scaling by the aspect puts both axes in units of
		// screen height.
		float sx = delta_p.x * mainCamera.aspect;
		float sy = delta_p.y;
		float bx = sx * Mathf.Cos(angle) + sy * Mathf.Sin(angle);
		float bz = -sx * Mathf.Sin(angle) + sy * Mathf.Cos(angle);
		// A tie goes to the z axis.
		if (Mathf.Abs(bx) > Mathf.Abs(bz)) {
			Move(bx > 0 ? 1 : -1, 0);
		}
		else {
			// up the screen is toward the first row
			Move(0, bz > 0 ? -1 : 1);
		}
	}

	void ScrollHeroes(float deltaY_p)
	{
		float bottomY = HEROES_TOP_Y - (PlayerInfo.TOTAL_CHAR_NUM - 1) * 2f * Heroes.instance.gameObject.transform.localScale.y;
		_tmpCameraPos = CameraManager.instance.gameObject.transform.localPosition;
		// Dragging up lowers the camera: a 0.1 viewport drag moves it 2 units, clamped between
		// bottomY and HEROES_TOP_Y.
		_tmpCameraPos.y = Mathf.Max(bottomY, Mathf.Min(HEROES_TOP_Y, _tmpCameraPos.y - deltaY_p * HEROES_SCROLL_SPEED));
		CameraManager.instance.gameObject.transform.localPosition = _tmpCameraPos;
	}

	//---------------------------
	// REWARD, PURCHASE
	//---------------------------
	public void RewardAD()
	{
		PlayerInfo.instance.AddStone(1);
		UIPopupBox.instance.Open("STONE", 1);
	}

	public void BuyChar(int charIndex_p, int bonusStone_p)
	{
		_buyBonusStone = bonusStone_p;
		UIPopup.Open(string.Empty, null, "button:loading");
		SelleNo.BuyItem(SelleNo.PRODUCT_ID_HERO_ + charIndex_p);
	}

	void OnBuyItem(string productId_p)
	{
		if (productId_p == SelleNo.PRODUCT_ID_STONE_NORMAL) {
			PlayerInfo.instance.AddStone(10);
			UIPopupBox.instance.Open("STONE", 10);
		}
		else if (productId_p.StartsWith(SelleNo.PRODUCT_ID_HERO_)) {
			// The hero index is the product id's text after PRODUCT_ID_HERO_, so a suffix of 5
			// unlocks hero 5.
			int charIndex = int.Parse(productId_p.Substring(SelleNo.PRODUCT_ID_HERO_.Length));
			UnlockBoughtChar(charIndex);
			PlayerInfo.instance.SetNewCharMark(charIndex, true);
			UIGamePlay.instance.RefreshNewCharMark();
			PlayerInfo.instance.AddStone(_buyBonusStone);
			_buyBonusStone = 0;
			UIGamePlay.instance.RefreshStone();
			UIPopupUnlockChar.instance.Open(UIPopupUnlockChar.TYPE.NEW, charIndex);
		}
		else if (productId_p == SelleNo.PRODUCT_ID_NO_ADS) {
			PlayerInfo.instance.SetNoAds();
		}
	}

	void OnRestorePurchase(string productId_p)
	{
		// A restored hero is unlocked without the new mark, bonus stones or popup that a purchase
		// gives.
		if (productId_p.StartsWith(SelleNo.PRODUCT_ID_HERO_)) {
			UnlockBoughtChar(int.Parse(productId_p.Substring(SelleNo.PRODUCT_ID_HERO_.Length)));
		}
		else if (productId_p == SelleNo.PRODUCT_ID_NO_ADS) {
			PlayerInfo.instance.SetNoAds();
		}
	}

	void UnlockBoughtChar(int charIndex_p)
	{
		PlayerInfo.instance.UnlockCharacter(charIndex_p);
		UIGamePlay.instance.RefreshUnlockCharNums();
		Heroes.instance.Refresh();
		// -1 means no hero is selected, and RefreshSelectedHero is then skipped.
		if (Heroes.instance.GetSelectedCharIndex() > -1) {
			UIGamePlay.instance.RefreshSelectedHero(Heroes.instance.GetSelectedCharIndex());
		}
	}

	void OnErrorPopup(string text_p)
	{
		// Closes the open popup, such as BuyChar's loading one, before the error shows.
		UIPopup.PopupClose();
		UIPopup.Open(text_p, null, "button:ok");
	}

	//---------------------------
	// PAUSE
	//---------------------------
	void OnApplicationPause(bool isPause_p)
	{
		if (isPause_p) {
			PlayerInfo.instance.SetPauseData();
			// With no gift waiting, the notification is scheduled with the value SetNextGift
			// returns.
			if (!PlayerInfo.instance.IsGift()) {
				SelleNo.SetNotification("Pop! Heroes", "A gift box has arrived!", PlayerInfo.instance.SetNextGift());
			}
		}
		else {
			// Scheduled notifications are dropped and pause data restored before the gift button
			// and monster attack refresh.
			SelleNo.RemoveAllNotification();
			PlayerInfo.instance.RestorePauseData();
			UIGamePlay.instance.RefreshGiftBtn();
			UIGamePlay.instance.RefreshMonsterLastAttack();
		}
	}
}
