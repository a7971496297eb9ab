/*
 * Drives the main in-game HUD, switching between three views (game play, heroes, monster) and
 * keeping labels, buttons and progress bars in step with the shared PlayerInfo state. Start wires
 * every button to a handler, hides conditional widgets and starts InitProcess, which waits for
 * PlayerInfo before the first refresh and builds pooled widgets. Button handlers forward actions
 * to GamePlay, Heroes, MonsterEncounter and popups, then call the Refresh methods to redraw.
 * Update runs each frame to relay a held press, animate monster-health text, advance ad and
 * special-order timers during game play, and redraw skill cooldowns in the monster view. Other
 * scripts reach it through the static instance set in Awake.
 */
using UnityEngine;
using System.Collections;

public class UIGamePlay : MonoBehaviour
{
	/// <summary>
	/// Singleton reference assigned in Awake, so other scripts can use it from their Start onward;
	/// a second copy in the scene would overwrite it.
	/// </summary>
	public static UIGamePlay instance;
	
	public UIButton btnScreen;
	public UIButton btnHeroes;
	public UIButton btnMonster;
	public UIButton btnGame;
	public UIButton btnNewHero;
	public UIButton btnGift;
	public UIButton btnUndo;
	public UIButton btnRestart;
	public UIButton btnJoinParty;
	public UIButton btnAds;
	public UIButton btnSpecialOrder;
	public UIButton btnOption;
	public UIButton btnCharInfo;
	public UIButton btnCharSelectPrev;
	public UIButton btnCharSelectNext;
	public UIButton btnMonsterLastAttack;
	public UIButton btnMonsterBook;
	public UIButton[] btnSkills;
	public UILabel lblScore;
	public UILabel lblBest;
	public UILabel lblCharName;
	public UILabel lblMonsterHealth;
	public UILabel lblMonsterHealthPrev;
	public UILabel lblLevelPrev;
	public UILabel lblMonsterLevel;
	public UILabel lblMonsterLevelPrev;
	public UILabel lblExp;
	public UILabel lblExpPrev;
	public UILabel lblStone;
	public UILabel lblDps;
	public UILabel lblSpecialOrderLeftSec;
	public UILabel lblJoinParty;
	public UILabel lblUnlockCharNums;
	public UILabel lblSelectedCharNum;
	public UIProgressBar pgbExp;
	public UIProgressBar pgbExpPrev;
	public UIProgressBar pgbMonsterHealthPrev;
	public GameObject pnlTop;
	public GameObject pnlBottom_GamePlay;
	public GameObject pnlBottom_Heroes;
	public GameObject pnlBottom_Monster;
	public GameObject pnlSelectedCharBtns;
	public UISprite pnlTitleBack;
	public UISprite pnlSpecialOrderChar;
	public UIButtonCharacterUpgrade btnUpgrade;
	public UIProgressBar[] pgbSkills;
	public UILabel[] lblSkillsLeftSec;
	public UIAtlas[] charIconAtlases;
	public System.Collections.Generic.List<UISprite> comboClasses;
	public GameObject comboThisCharRoot;
	public UISprite comboThisChar;
	public UISprite comboRange;
	public UIPartyGuide partyGuide;
	public Animator aniBtnHeroes;
	public ParticleSystem monsterHitEff;
	public ParticleSystem monsterHitEff_Skill;
	public GameObject pnlNewCharPrev;
	public GameObject pnlFever;
	public System.Collections.Generic.List<UIRisingNumber> risingNums;
	public GameObject pnlRestartTitle;
	public GameObject pnlTutorialButtonInfos;

	/// <summary>
	/// True between a press and its release on btnScreen; while set, Update resends the current
	/// pointer position to GamePlay every frame.
	/// </summary>
	private bool _isPressScreen;
	/// <summary>
	/// Next slot in the risingNums ring buffer; both SetRisingText overloads advance it and wrap it
	/// to 0.
	/// </summary>
	private int _risingNumberIndex;
	private UISprite _tmpSprite;
	private Vector3 _startDragWorldPoint;
	private float _limitDistance, _tmpDistance;
	private int _tmpExp;
	private CharacterData _tmpCharData;
	/// <summary>
	/// Revealed one character at a time in Update once the last enemy is reached; it is 20
	/// characters long, which the reveal arithmetic depends on.
	/// </summary>
	private string _txtNextUpdate = "See you next update!";
	private Vector3 _restartPosVec;
	private float _timeRestartAnimation;
	private float _timeRestartAnimationEnd;
	private Vector3 _tmpBottomPosVec;
	private long _tmpLeftSec;
	private float _tmpFloat;
	private int _tmpInt;
	private Vector3 _tmpTextPos;
	/// <summary>
	/// Reused by the local-position SetRisingText overload; z stays 0 because only x and y are ever
	/// written.
	/// </summary>
	private Vector3 _tmpTextLocalPos = new Vector3(0, 0, 0);
	private CharacterData _tmpNewHeroData;
	/// <summary>
	/// Character offered by the special order, picked once when the button appears and reused by
	/// the prompt and the purchase, so both name the same hero.
	/// </summary>
	private int _specialOrderCharIndex;

	void Awake()
	{
		// Set in Awake rather than Start so it exists before any Start that reads
		// UIGamePlay.instance.
		instance = this;
	}

	void Start()
	{
		UIEventListener.Get(btnScreen.gameObject).onPress += OnPressScreen;
		UIEventListener.Get(btnHeroes.gameObject).onClick += OnPressHeroes;
		UIEventListener.Get(btnMonster.gameObject).onClick += OnPressMonster;
		UIEventListener.Get(btnGame.gameObject).onClick += OnPressGame;
		UIEventListener.Get(btnNewHero.gameObject).onClick += OnNewHero;
		UIEventListener.Get(btnUndo.gameObject).onClick += OnUndo;
		UIEventListener.Get(btnGift.gameObject).onClick += OnGift;
		UIEventListener.Get(btnRestart.gameObject).onClick += OnRestart;
		UIEventListener.Get(btnJoinParty.gameObject).onClick += OnChangeParty;
		UIEventListener.Get(btnAds.gameObject).onClick += OnAds;
		UIEventListener.Get(btnSpecialOrder.gameObject).onClick += OnSpecialOrder;
		UIEventListener.Get(btnOption.gameObject).onClick += OnOption;
		UIEventListener.Get(btnCharInfo.gameObject).onClick += OnCharInfo;
		UIEventListener.Get(btnCharSelectPrev.gameObject).onClick += OnCharSelectPrev;
		UIEventListener.Get(btnCharSelectNext.gameObject).onClick += OnCharSelectNext;
		UIEventListener.Get(btnMonsterLastAttack.gameObject).onClick += OnMonsterLastAttack;
		UIEventListener.Get(btnMonsterBook.gameObject).onClick += OnMonsterBook;
		
		// Each skill button gets its own handler because onClick passes only the GameObject;
		// btnSkills must hold at least six entries or these lines throw.
		UIEventListener.Get(btnSkills [0].gameObject).onClick += OnSkill0;
		UIEventListener.Get(btnSkills [1].gameObject).onClick += OnSkill1;
		UIEventListener.Get(btnSkills [2].gameObject).onClick += OnSkill2;
		UIEventListener.Get(btnSkills [3].gameObject).onClick += OnSkill3;
		UIEventListener.Get(btnSkills [4].gameObject).onClick += OnSkill4;
		UIEventListener.Get(btnSkills [5].gameObject).onClick += OnSkill5;
		
		// Widgets that depend on player data start hidden; InitProcess and the Refresh methods
		// reveal them once PlayerInfo is ready.
		btnGame.gameObject.SetActive(false);
		lblCharName.text = string.Empty;
		lblMonsterHealth.text = string.Empty;
		lblMonsterHealthPrev.text = string.Empty;
		lblDps.text = string.Empty;
		btnNewHero.gameObject.SetActive(false);
		btnGift.gameObject.SetActive(false);
		btnAds.gameObject.SetActive(false);
		btnSpecialOrder.gameObject.SetActive(false);
		lblMonsterHealth.gameObject.SetActive(false);
		lblExp.gameObject.SetActive(false);
		lblDps.gameObject.SetActive(false);
		btnMonsterLastAttack.gameObject.SetActive(false);
		pnlNewCharPrev.gameObject.SetActive(false);
		pnlTutorialButtonInfos.gameObject.SetActive(false);
		_risingNumberIndex = 0;
		// Started as a coroutine so it can wait across frames for PlayerInfo to finish loading.
		StartCoroutine(InitProcess());
	}

	IEnumerator InitProcess()
	{
		// Skips one frame so other components' Start methods run before PlayerInfo is polled.
		yield return null;
		// Every Refresh call below reads PlayerInfo, so they must not run until it reports itself
		// initialised.
		while (!PlayerInfo.instance.IsInited()) {
			yield return null;
		}
		RefreshNewHeroBtn();
		RefreshGiftBtn();
		RefreshStone();
		RefreshExp();
		RefreshLevel();
		RefreshAd();
		RefreshUnlockCharNums();
		RefreshLevel();
		
		//RISING NUMBERS
		risingNums[0].gameObject.SetActive(false);
		// Grows the pool from the one template to 20 rising-number widgets, one per frame to
		// spread the instantiation cost; all copies share the template's parent.
		for (int i = 1; i < 20; i++) {
			yield return null;
			risingNums.Add(Instantiate(risingNums[0])as UIRisingNumber);
			risingNums[risingNums.Count - 1].gameObject.transform.parent = risingNums[0].gameObject.transform.parent;
			risingNums[risingNums.Count - 1].gameObject.transform.localScale = Vector3.one;
		}
		
		//COMBO CLASSES
		comboClasses[0].gameObject.SetActive(true);
		// Adds 16 copies to the template for 17 class icons, laid out 9 per row, 60 apart across
		// and 50 down; for example i = 10 gives column 1, row 1, so (60, -50).
		for (int i = 1; i < 17; i++) {
			_tmpSprite = Instantiate(comboClasses[0])as UISprite;
			_tmpSprite.gameObject.transform.parent = comboClasses[0].gameObject.transform.parent;
			_tmpSprite.gameObject.transform.localScale = comboClasses[0].gameObject.transform.localScale;
			// Same grid formula as RefreshCharHitClassHistory, so the highlight marker lands on
			// the matching slot.
			_tmpSprite.gameObject.transform.localPosition = new Vector3(i % 9 * 60, -(i / 9 * 50), 0);
			comboClasses.Add(_tmpSprite);
		}

		Debug.Log("DPS:" + PlayerInfo.instance.GetDPS());
		CheckTutorial();
	}
	
	/// <summary>
	/// On the first play the tutorial popup opens and the game is not started here; otherwise the
	/// game starts one second later and the tutorial hints are removed.
	/// </summary>
	void CheckTutorial()
	{
		if (PlayerInfo.instance.isFirstPlay) {
			UIPopupTutorial.instance.Open();
		} else {
			GamePlay.instance.Invoke("StartGame",1f);
			RemoveTutorialButtonInfo();
		}
	}

	/// <summary>
	/// On press it records the start point and forwards it to GamePlay; on release it forwards the
	/// release only if the pointer moved more than the limit, and otherwise cancels the press.
	/// </summary>
	void OnPressScreen(GameObject go_p, bool isPress_p)
	{
		if (isPress_p) {
			_startDragWorldPoint = UICamera.lastWorldPosition;
			GamePlay.instance.SetPressScreen(UICamera.mainCamera.WorldToViewportPoint(UICamera.lastWorldPosition), isPress_p);
		} else {
			if (CameraManager.instance.status == GameData.STATUS.GAMEPLAY) {
				// In game play a release within 0.02 world units of the press point counts as a
				// cancel; in other views any nonzero movement is forwarded, and only a perfectly
				// still release cancels.
				_limitDistance = 0.02f;
			} else {
				_limitDistance = 0f;
			}
			
			_tmpDistance = Vector3.Distance(_startDragWorldPoint, UICamera.lastWorldPosition);
			if (_tmpDistance > _limitDistance) {
				GamePlay.instance.SetPressScreen(UICamera.mainCamera.WorldToViewportPoint(UICamera.lastWorldPosition), isPress_p);
			} else {
				GamePlay.instance.SetPressScreenCancel();
			}
		}
		
		// Stored after the forwarding calls so Update resends positions only while the press is
		// still held.
		_isPressScreen = isPress_p;
		
		//EFF
		if (CameraManager.instance.status == GameData.STATUS.MONSTER && isPress_p) {
			AudioManager.PlaySound(AudioManager.SOUND.MONSTER_DAMAGE1);
			monsterHitEff.Stop();
			monsterHitEff.Play();
		}
	}
	
	/// <summary>
	/// Spends one TimeStone on an undo; the undo itself runs in GamePlay.DoUndo only if the
	/// confirmation popup is accepted.
	/// </summary>
	void OnUndo(GameObject go_p)
	{
		Debug.Log("PUSH UNDO");
		SelleNo.AnalyticsEvent("GamePlay", "Button", "UndoTry");
		if (CheckStone(1)) {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
			UIPopup.Open("Do you want to use one of the TimeStone?", GamePlay.instance.DoUndo,null);
		} else {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_NO);
		}
	}
	
	/// <summary>
	/// Returns true when the player holds at least need_p stones; otherwise it opens a buy-stone
	/// prompt and returns false, so callers should simply stop.
	/// </summary>
	public bool CheckStone(int need_p)
	{
		if (PlayerInfo.instance.stone < need_p) {
			UIPopup.Open("TimeStone is not enough. Should Buy?", BuyStoneNormal, "icon:stone");
			return false;
		}
		return true;
	}

	void BuyStoneNormal()
	{
		StartCoroutine(BuyStoneNormalProcess());
	}

	/// <summary>
	/// Shows a loading popup and waits 0.8 seconds before requesting the "stone_normal" purchase.
	/// </summary>
	IEnumerator BuyStoneNormalProcess()
	{
		UIPopup.Open(string.Empty, null, "button:loading");
		yield return new WaitForSeconds(0.8f);
		SelleNo.BuyItem("stone_normal");
	}
	
	/// <summary>
	/// Consumes the pending gift first so a second tap cannot claim it again, then rolls 0 to 9: 0
	/// (one in ten) gives one stone, and 1 to 9 give 800 to 1200 exp, since the integer
	/// Random.Range excludes its upper bound, hence the + 1.
	/// </summary>
	void OnGift(GameObject go_p)
	{
		if (PlayerInfo.instance.IsGift()) {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
			PlayerInfo.instance.RemoveGift();
			RefreshGiftBtn();
			switch (Random.Range(0, 10)) {
			case 0:
				PlayerInfo.instance.AddStone(1);
				UIPopupBox.instance.Open("STONE", 1);
				break;
			case 1:
			case 2:
			case 3:
			case 4:
			case 5:
			case 6:
			case 7:
			case 8:
			case 9:
				_tmpExp = Random.Range(800, 1200 + 1);
				PlayerInfo.instance.AddExp(_tmpExp);
				UIPopupBox.instance.Open("EXP", _tmpExp);
				_tmpExp = 0;
				break;
			}
			SelleNo.AnalyticsEvent("GamePlay", "Button", "Gift");
		}
	}
	
	void OnChangeParty(GameObject go_p)
	{
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		UIChangeCharacter.instance.Open(Heroes.instance.GetSelectedCharIndex());
		SelleNo.AnalyticsEvent("Heroes", "Button", "ChangeParty");
	}

	/// <summary>
	/// If the rewarded ad cannot be shown, an apology popup opens and the ad timer is left
	/// untouched; otherwise the next ad window is scheduled and the button hidden.
	/// </summary>
	void OnAds(GameObject go_p)
	{
		Debug.Log("CLICK ADS");
		if (!SelleNo.ShowRewardAd()) {
			UIPopup.Open("Sorry..\n\nIs preparing advertisements.\nPlease try after a while.", null, "button:ok");
			return;
		}
		PlayerInfo.instance.SetNextAD(true);
		btnAds.gameObject.SetActive(false);

		SelleNo.AnalyticsEvent("GamePlay", "Button", "Ads",1);
	}

	void OnSpecialOrder(GameObject go_p)
	{
		SelleNo.AnalyticsEvent("GamePlay", "Button", "SprcialOrderTry");
		// Names the hero cached in _specialOrderCharIndex by RefreshSpecialOrder; accepting calls
		// BuySpecialOrderNow.
		UIPopup.Open("Should buy \"" + CharacterDatas.GetCharName(_specialOrderCharIndex) + "\" and bonus TimeStone(+3)?", BuySpecialOrderNow, null);
	}

	void BuySpecialOrderNow()
	{
		SelleNo.AnalyticsEvent("GamePlay", "Button", "SpecialOrderOk");
		
		// Buys the cached hero with a bonus of 3, matching the "+3" TimeStone shown in the prompt,
		// then schedules the next order and redraws the button.
		GamePlay.instance.BuyChar(_specialOrderCharIndex, 3);
		PlayerInfo.instance.SetNextSpecialOrder(true);
		RefreshSpecialOrder();
	}
	
	void OnOption(GameObject go_p)
	{
		SelleNo.AnalyticsEvent("GamePlay", "Button", "Option");
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		UIPopupOption.instance.Open();
	}
	
	void OnCharInfo(GameObject go_p)
	{
		SelleNo.AnalyticsEvent("Heroes", "Button", "CharInfo");
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		UIPopupUnlockChar.instance.Open(UIPopupUnlockChar.TYPE.INFO, Heroes.instance.GetSelectedCharIndex());
		// Opening the info popup clears the hero's new-character mark, then redraws both the HUD
		// indicator and that hero's tower cell.
		if (PlayerInfo.instance.IsNewCharMark(Heroes.instance.GetSelectedCharIndex())) {
			PlayerInfo.instance.SetNewCharMark(Heroes.instance.GetSelectedCharIndex(), false);
			RefreshNewCharMark();
			Heroes.instance.towerCells [Heroes.instance.GetSelectedCharIndex()].RefreshNewMark();
		}
	}
	
	void OnCharSelectPrev(GameObject go_p)
	{
		Heroes.instance.SelectCharPrev();
	}
	
	void OnCharSelectNext(GameObject go_p)
	{
		Heroes.instance.SelectCharNext();
	}
	
	void OnMonsterLastAttack(GameObject go_p)
	{
		MonsterEncounter.instance.LastAttack();
	}
	
	void OnMonsterBook(GameObject go_p)
	{
		SelleNo.AnalyticsEvent("Monsters", "Button", "MonsterBook");
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		UIMonsterBook.instance.Open();
	}
		
	void OnSkill0(GameObject go_p)
	{
		DoSkill(0);
	}
	
	void OnSkill1(GameObject go_p)
	{
		DoSkill(1);
	}
	
	void OnSkill2(GameObject go_p)
	{
		DoSkill(2);
	}
	
	void OnSkill3(GameObject go_p)
	{
		DoSkill(3);
	}
	
	void OnSkill4(GameObject go_p)
	{
		DoSkill(4);
	}
	/// <summary>
	/// The ad skill has no cooldown readout of its own here; the explanatory popup appears only
	/// until the first successful ad, after which the stored key makes later presses go straight to
	/// OnAdSkill.
	/// </summary>
	void OnSkill5(GameObject go_p)
	{
		if (PlayerInfo.instance.IsSkillReady(5)) {
			if(!PlayerPrefs.HasKey("USED_SKILL_AD")){
				UIPopup.Open("After seeing the ad,\nthe monsters are weakened to 100 seconds.\nAll attacks will be critical.", OnAdSkill, null);
			}else{
				OnAdSkill();
			}
		}
	}
	void OnAdSkill(){
		if(SelleNo.ShowRewardAd()){
			SelleNo.AnalyticsEvent("Monsters", "Action","SkillAds",1);
			// Only the presence of the key is checked, so the stored value has no effect.
			PlayerPrefs.SetInt("USED_SKILL_AD",100);
			// DoSkill still checks that slot 5 is unlocked and ready before starting it.
			DoSkill(5);
		}else{
			UIPopup.Open("Sorry..\n\nIs preparing advertisements.\nPlease try after a while.", null, "button:ok");
		}
	}
	
	/// <summary>
	/// A locked skill shows a popup naming the character that unlocks it; a ready skill starts its
	/// cooldown, shows the countdown and fills its bar to 1 before MonsterEncounter runs it. A
	/// skill on cooldown does nothing.
	/// </summary>
	void DoSkill(int skillIndex_p)
	{
		SelleNo.AnalyticsEvent("Monsters", "Button", "Skill" + skillIndex_p);
		if (!PlayerInfo.instance.IsUnlockedSkill(skillIndex_p)) {
			_tmpCharData = CharacterDatas.GetCharData(PlayerInfo.instance.GetSkillNeedCharIndex(skillIndex_p));
			UIPopup.Open("You need \"" + _tmpCharData.name + "\"", null, "button:ok,icon:" + _tmpCharData.iconName + ",icontype:" + _tmpCharData.iconType);
		} else if (PlayerInfo.instance.IsSkillReady(skillIndex_p)) {
			SelleNo.AnalyticsEvent("Monsters", "Button", "DoSkill" + skillIndex_p);
			
			Debug.Log("DO SKILL : " + skillIndex_p);
			
			PlayerInfo.instance.SetNextSkill(skillIndex_p);
			lblSkillsLeftSec[skillIndex_p].gameObject.SetActive(true);
			pgbSkills[skillIndex_p].value = 1;
			
			MonsterEncounter.instance.SkillStart(skillIndex_p);
		}
	}
	
	void OnRestart(GameObject go_p)
	{
		SelleNo.AnalyticsEvent("GamePlay", "Button", "Restart");
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		UIPopup.Open("Should restart?", GameRestart, null);
	}

	void GameRestart()
	{
		SelleNo.AnalyticsEvent("GamePlay", "Button", "RestartOk");
		StartRestartAnimation();
		// Invoked after one second so the 1.1-second title slide in StartRestartAnimation is
		// mostly played before GamePlay restarts.
		GamePlay.instance.Invoke("Restart", 1f);
	}
	
	/// <summary>
	/// A result of -1 or lower means no hero is left to unlock, and then nothing changes except the
	/// button refresh.
	/// </summary>
	void OnNewHero(GameObject go_p)
	{
		int randomCharIndex = PlayerInfo.instance.GetNewHeroRandom();
		if (randomCharIndex > -1) {
			AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
			// Exp is reset and the level raised before the refreshes so the new level and
			// percentage are shown right away.
			PlayerInfo.instance.ResetExp();
			PlayerInfo.instance.LevelUp();
			instance.RefreshExp();
			instance.RefreshLevel();
			UIPopupUnlockChar.instance.Open(UIPopupUnlockChar.TYPE.NEW, randomCharIndex);
			PlayerInfo.instance.UnlockCharacter(randomCharIndex);
			PlayerInfo.instance.SetNewCharMark(randomCharIndex, true);
			RefreshNewCharMark();
			SelleNo.AnalyticsEvent("GamePlay", "Button", "NewHero");
		}
		// Runs in either case so the button reflects the exp after any reset.
		RefreshNewHeroBtn();
	}

	/// <summary>
	/// Returns to the game-play view, re-showing whichever of the heroes or monster buttons btnGame
	/// had replaced, then hides btnGame.
	/// </summary>
	public void OnPressGame(GameObject go_p)
	{
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		lblMonsterHealth.text = string.Empty;
		pgbMonsterHealthPrev.gameObject.SetActive(true);
		if (CameraManager.instance.status == GameData.STATUS.HEROES) {
			btnHeroes.gameObject.SetActive(true);
		} else if (CameraManager.instance.status == GameData.STATUS.MONSTER) {
			btnMonster.gameObject.SetActive(true);
		}
		CameraManager.instance.SetStatus(GameData.STATUS.GAMEPLAY);
		btnGame.gameObject.SetActive(false);
		lblExp.gameObject.SetActive(false);
		lblMonsterHealth.gameObject.SetActive(false);
		lblDps.gameObject.SetActive(false);
		lblBest.gameObject.SetActive(true);
		lblScore.gameObject.SetActive(true);
		pnlTitleBack.spriteName = "button_score";
		SelleNo.AnalyticsView("/GamePlay");
		SelleNo.AnalyticsEvent("GamePlay", "Button", "Enter");
	}

	void OnPressHeroes(GameObject go_p)
	{
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		lblMonsterHealth.text = string.Empty;
		pgbMonsterHealthPrev.gameObject.SetActive(true);
		CameraManager.instance.SetStatus(GameData.STATUS.HEROES);
		Heroes.instance.Refresh();
		btnHeroes.gameObject.SetActive(false);
		btnMonster.gameObject.SetActive(true);
		btnGame.gameObject.SetActive(true);
		// btnGame takes the place of the hidden heroes button, so the bar keeps two view buttons
		// in the same slots.
		btnGame.gameObject.transform.localPosition = btnHeroes.gameObject.transform.localPosition;
		lblExp.gameObject.SetActive(true);
		lblMonsterHealth.gameObject.SetActive(false);
		lblDps.gameObject.SetActive(false);
		lblBest.gameObject.SetActive(false);
		lblScore.gameObject.SetActive(false);
		
		instance.RefreshUnlockCharNums();
		RemoveTutorialButtonInfo();
		pnlTitleBack.spriteName = "button_hero";
		SelleNo.AnalyticsView("/Heroes");
		SelleNo.AnalyticsEvent("Heroes", "Button", "Enter");
	}

	void OnPressMonster(GameObject go_p)
	{
		AudioManager.PlaySound(AudioManager.SOUND.CLICK_NORMAL);
		lblMonsterHealthPrev.text = string.Empty;
		pgbMonsterHealthPrev.gameObject.SetActive(false);
		CameraManager.instance.SetStatus(GameData.STATUS.MONSTER);
		btnHeroes.gameObject.SetActive(true);
		btnMonster.gameObject.SetActive(false);
		btnGame.gameObject.SetActive(true);
		// As in the heroes view, btnGame sits where the monster button was.
		btnGame.gameObject.transform.localPosition = btnMonster.gameObject.transform.localPosition;
		// Shows the last-attack button only if the current monster's health is already zero or
		// below.
		RefreshMonsterLastAttack();
		lblExp.gameObject.SetActive(false);
		lblMonsterHealth.gameObject.SetActive(true);
		lblDps.gameObject.SetActive(true);
		// DPS is read once on entering the view and is not updated in Update.
		lblDps.text = "DPS:" + PlayerInfo.instance.GetDPS();
		lblBest.gameObject.SetActive(false);
		lblScore.gameObject.SetActive(false);
		pnlTitleBack.spriteName = "button_monster";
		RefreshPartyClasses();
		RemoveTutorialButtonInfo();
		SelleNo.AnalyticsView("/Monsters");
		SelleNo.AnalyticsEvent("Monsters", "Button", "Enter");
	}

	/// <summary>
	/// Places the restart title at x = 2400 before the coroutine starts, so the first frame begins
	/// off to the right.
	/// </summary>
	public void StartRestartAnimation()
	{
		_restartPosVec = pnlRestartTitle.gameObject.transform.localPosition;
		_restartPosVec.x = 2400f;
		pnlRestartTitle.gameObject.transform.localPosition = _restartPosVec;
		StartCoroutine(RestartAnimationProcess());
	}

	IEnumerator RestartAnimationProcess()
	{
		_timeRestartAnimation = 1.1f;
		_timeRestartAnimationEnd = Time.time + _timeRestartAnimation;
		while (Time.time < _timeRestartAnimationEnd) {
			yield return null;
			// The fraction runs from 1 down to 0 over 1.1 seconds, moving the title from 2400 to
			// -300; halfway through, 0.55 seconds left, it sits at 1050.
			_restartPosVec.x = Mathf.Lerp(-300f, 2400f, (_timeRestartAnimationEnd - Time.time) / _timeRestartAnimation);
			pnlRestartTitle.gameObject.transform.localPosition = _restartPosVec;
		}
	}

	void Update()
	{
		if (_isPressScreen) {
			// Keeps GamePlay fed with the pointer position every frame while the screen is held,
			// not only on press and release.
			GamePlay.instance.SetPressScreen(UICamera.mainCamera.WorldToViewportPoint(UICamera.lastWorldPosition), _isPressScreen);
		}
		
		if (PlayerInfo.instance.IsLastEnemy()) {
			// Typewriter effect driven by hits: the count is taken modulo 25 (20 characters + 5)
			// plus 1, giving 1 to 25 characters; values over 20 are clamped, so the full text
			// holds for 6 hits before restarting from one letter.
			_tmpInt = MonsterEncounter.instance.hitCount % (_txtNextUpdate.Length + 5) + 1;
			if (_tmpInt > _txtNextUpdate.Length) {
				_tmpInt = _txtNextUpdate.Length;
			}
			lblMonsterHealth.text = _txtNextUpdate.Substring(0, _tmpInt);
			if (CameraManager.instance.status == GameData.STATUS.MONSTER) {
				// In the monster view the small label shows the score; elsewhere it mirrors the
				// monster status.
				lblMonsterHealthPrev.text = Util.GetCommaScore((int)PlayerInfo.instance.score);
			} else {
				lblMonsterHealthPrev.text = "Defended";
			}
		} else {
			lblMonsterHealth.text = string.Format("{0:N0}", PlayerInfo.instance.GetMonsterHealth());
			if (CameraManager.instance.status == GameData.STATUS.MONSTER) {
				lblMonsterHealthPrev.text = Util.GetCommaScore((int)PlayerInfo.instance.score);
			} else {
				lblMonsterHealthPrev.text = lblMonsterHealth.text;
			}
		}
		
		if (CameraManager.instance.status == GameData.STATUS.HEROES) {
			lblExpPrev.text = Util.GetCommaScore((int)PlayerInfo.instance.score);
			// Keeps the selected-hero button panel over the selected character by converting its
			// viewport point to UI world space; z is zeroed to stay on the UI plane.
			_tmpBottomPosVec = UICamera.mainCamera.ViewportToWorldPoint(Heroes.instance.GetSelectedCharViewPoint());
			_tmpBottomPosVec.z = 0f;
			pnlSelectedCharBtns.gameObject.transform.position = _tmpBottomPosVec;
		} else {
			// The float cast avoids integer division; for example 450 exp of a 1000 maximum gives
			// 45%.
			lblExpPrev.text = Mathf.RoundToInt((float)PlayerInfo.instance.exp / PlayerInfo.instance.GetMaxExp() * 100f) + "%";
		}
		
		// Shows the ad button only after more than 5 seconds of real time since startup.
		if (!btnAds.gameObject.activeSelf && PlayerInfo.instance.IsAD() && Time.realtimeSinceStartup>5f) {
			btnAds.gameObject.SetActive(true);
		}
		
		// Ad and special-order timers advance only while the game-play view is open; reaching
		// their end constants closes the offer through SetNextAD(false) or
		// SetNextSpecialOrder(false).
		if (CameraManager.instance.status == GameData.STATUS.GAMEPLAY) {
			if (PlayerInfo.instance.IsAD()) {
				PlayerInfo.instance.UpdateAdViewSec();
				if (PlayerInfo.instance.viewSecAd >= PlayerInfo.AD_SEC_END) {
					PlayerInfo.instance.SetNextAD(false);
				}
			}
			RefreshAd();
			if (PlayerInfo.instance.IsSpecialOrder()) {
				PlayerInfo.instance.UpdateSpecialOrderViewSec();
				if (PlayerInfo.instance.viewSecSpecialOrder >= PlayerInfo.SALE_SEC_END) {
					PlayerInfo.instance.SetNextSpecialOrder(false);
				}
			}
			RefreshSpecialOrder();
		} else if (CameraManager.instance.status == GameData.STATUS.MONSTER) {
			//SKILL BUTTONS
			for (int i = 0; i < lblSkillsLeftSec.Length; i++) {
				if (PlayerInfo.instance.IsUnlockedSkill(i)) {
					// Ready skills hide the countdown and empty the bar, which is written only
					// when it differs from 0.
					if (PlayerInfo.instance.IsSkillReady(i)) {
						if (lblSkillsLeftSec[i].gameObject.activeSelf) {
							lblSkillsLeftSec[i].gameObject.SetActive(false);
						}
						if (pgbSkills[i].value > 0) {
							pgbSkills[i].value = 0;
						}
					} else {
						_tmpInt = (int)PlayerInfo.instance.GetLeftSkillSec(i);
						_tmpFloat = PlayerInfo.instance.GetSkillTotalSec(i);
						lblSkillsLeftSec[i].text = Util.SecToShortString(_tmpInt);
						// The bar shows the remaining fraction, so it drains from 1 to 0; 30
						// seconds left of 120 gives 0.25. The int cast drops fractions before the
						// division.
						pgbSkills[i].value = _tmpInt / _tmpFloat;
					}
				} else {
					// Locked skills are reset to an empty label and a full bar, but only the first
					// time the label is found active.
					if (lblSkillsLeftSec[i].gameObject.activeSelf) {
						lblSkillsLeftSec[i].gameObject.SetActive(false);
						lblSkillsLeftSec[i].text = string.Empty;
						pgbSkills[i].value = 1;
					}
				}
			}
			
			// The fever panel tracks the ad skill's active state and is toggled only when it
			// changes.
			if(MonsterEncounter.instance.IsAdSkill()){
				if(!pnlFever.activeSelf){
					pnlFever.SetActive(true);
				}
			}else{
				if(pnlFever.activeSelf){
					pnlFever.SetActive(false);
				}
			}
		}
	}

	//---------------------------
	// REFRESH
	//---------------------------
	public void SetRisingText(Vector3 pos_p, string text_p, bool isHighLight_p)
	{
		// Projects a world position through the game camera to viewport space, then through the UI
		// camera back to world space, so the number appears over the 3D object on the UI.
		_tmpTextPos = GamePlay.instance.mainCamera.WorldToViewportPoint(pos_p);
		risingNums[_risingNumberIndex].SetText(UICamera.mainCamera.ViewportToWorldPoint(_tmpTextPos), text_p, isHighLight_p);
		// Ring buffer over the pool: with 20 widgets the 21st call reuses the first, cutting short
		// its animation if it is still playing.
		_risingNumberIndex++;
		if (_risingNumberIndex >= risingNums.Count) {
			_risingNumberIndex = 0;
		}
	}
	
	/// <summary>
	/// Positions the widget by local coordinates instead of projecting a world point; it advances
	/// the same shared index.
	/// </summary>
	public void SetRisingText(float x_p, float y_p, string text_p, bool isHighLight_p)
	{
		_tmpTextLocalPos.x = x_p;
		_tmpTextLocalPos.y = y_p;
		risingNums[_risingNumberIndex].SetTextLocal(_tmpTextLocalPos, text_p, isHighLight_p);
		_risingNumberIndex++;
		if (_risingNumberIndex >= risingNums.Count) {
			_risingNumberIndex = 0;
		}
	}
	
	public void RefreshBest()
	{
		lblBest.text = "BEST:" + Util.GetCommaScore((int)PlayerInfo.instance.best);
	}

	public void RefreshScore()
	{
		lblScore.text = "SCORE:" + Util.GetCommaScore((int)PlayerInfo.instance.score);
	}

	public void RefreshStone()
	{
		lblStone.text = "X" + Util.GetCommaScore((int)PlayerInfo.instance.stone);
	}

	/// <summary>
	/// lblExp shows the level and percentage together; RefreshNewHeroBtn is called because a full
	/// exp bar unlocks the new-hero button.
	/// </summary>
	public void RefreshExp()
	{
		lblExpPrev.text = Mathf.RoundToInt((float)PlayerInfo.instance.exp / PlayerInfo.instance.GetMaxExp() * 100f) + "%";
		lblExp.text = "Lv." + PlayerInfo.instance.level + "\n" + lblExpPrev.text;
		RefreshNewHeroBtn();
	}

	public void RefreshLevel()
	{
		// Shows "Lv.Max" once every random hero has been obtained, instead of the numeric level.
		if (PlayerInfo.instance.IsRandomHeroComplete()) {
			lblLevelPrev.text = "Lv.Max";
		} else {
			lblLevelPrev.text = "Lv." + PlayerInfo.instance.level;
		}
		lblMonsterLevelPrev.text = "Lv." + PlayerInfo.instance.encounterMonsterIndex;
		// After the last enemy the monster level reads "Locked", while the small label still shows
		// the index.
		if (PlayerInfo.instance.IsLastEnemy()) {
			lblMonsterLevel.text = "Locked";
		} else {
			lblMonsterLevel.text = "LEVEL " + PlayerInfo.instance.encounterMonsterIndex;
		}
	}
	
	public void RefreshNewHeroBtn()
	{
		// Exact equality: the button appears only when exp equals the maximum and heroes remain to
		// be drawn.
		if (PlayerInfo.instance.exp == PlayerInfo.instance.GetMaxExp()) {
			if (PlayerInfo.instance.IsRandomHeroComplete()) {
				btnNewHero.gameObject.SetActive(false);
			} else {
				btnNewHero.gameObject.SetActive(true);
			}
		} else {
			btnNewHero.gameObject.SetActive(false);
		}
	}
	
	public void RefreshNewCharMark()
	{
		if (PlayerInfo.instance.IsNewCharMarkFromAll()) {
			pnlNewCharPrev.SetActive(true);
		} else {
			pnlNewCharPrev.SetActive(false);
		}
	}

	public void RefreshGiftBtn()
	{
		if (PlayerInfo.instance.IsGift()) {
			btnGift.gameObject.SetActive(true);
		} else {
			btnGift.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Join is enabled only for an unlocked hero not already in the party; the displayed number is
	/// one-based, so index 0 shows "1".
	/// </summary>
	public void RefreshSelectedHero(int charIndex_p)
	{
		if (!PlayerInfo.instance.IsUnlockedChar(charIndex_p)) {
			btnJoinParty.isEnabled = false;
			lblJoinParty.text = "Locked";
		} else if (PlayerInfo.instance.IsJoinedParty(charIndex_p)) {
			btnJoinParty.isEnabled = false;
			lblJoinParty.text = "Already\nParty";
		} else {
			btnJoinParty.isEnabled = true;
			lblJoinParty.text = "Join\nthe party";
		}
		lblSelectedCharNum.text = (charIndex_p + 1).ToString();
		btnUpgrade.Refresh(charIndex_p);
	}

	/// <summary>
	/// The hero is picked only when the button goes from hidden to shown, so the offer stays fixed
	/// while it is visible; if no hero is left, the button stays hidden but the countdown label is
	/// not updated.
	/// </summary>
	public void RefreshSpecialOrder()
	{
		if (PlayerInfo.instance.IsSpecialOrder()) {
			if (!btnSpecialOrder.gameObject.activeSelf) {
				_specialOrderCharIndex = PlayerInfo.instance.GetNewHeroRandom();
				if (_specialOrderCharIndex < 0) {
					return;
				}
				_tmpNewHeroData = CharacterDatas.GetCharData(_specialOrderCharIndex);
				pnlSpecialOrderChar.atlas = charIconAtlases[_tmpNewHeroData.iconType];
				pnlSpecialOrderChar.spriteName = _tmpNewHeroData.iconName;
				btnSpecialOrder.gameObject.SetActive(true);
			}
			_tmpLeftSec = PlayerInfo.instance.GetLeftSpecialOrderSec();
			lblSpecialOrderLeftSec.text = Util.SecToShortString((int)_tmpLeftSec);
		} else if (btnSpecialOrder.gameObject.activeSelf) {
			btnSpecialOrder.gameObject.SetActive(false);
		}
	}

	public void RefreshAd()
	{
		if (PlayerInfo.instance.IsAD()) {
			if (!btnAds.gameObject.activeSelf) {
				btnAds.gameObject.SetActive(true);
			}
		} else {
			if (btnAds.gameObject.activeSelf) {
				btnAds.gameObject.SetActive(false);
			}
		}
	}

	public void RefreshUnlockCharNums()
	{
		lblUnlockCharNums.text = PlayerInfo.instance.GetUnlockedCharNum() + "/" + PlayerInfo.TOTAL_CHAR_NUM;
	}

	public void RefreshMonsterLastAttack()
	{
		if (PlayerInfo.instance.GetMonsterHealth() <= 0) {
			btnMonsterLastAttack.gameObject.SetActive(true);
		} else {
			btnMonsterLastAttack.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shows each party slot's class icon only when that slot's character is unlocked; it runs over
	/// all pooled icons, 17 after InitProcess.
	/// </summary>
	public void RefreshPartyClasses()
	{
		for (int i = 0; i < comboClasses.Count; i++) {
			if (PlayerInfo.instance.IsUnlockedChar(PlayerInfo.instance.GetPartyCharIndex(i))) {
				comboClasses[i].gameObject.SetActive(true);
				comboClasses[i].spriteName = PlayerInfo.instance.GetPartyCharData(i).GetClassIconSpriteName();
			} else {
				comboClasses[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Moves the current-character marker to the grid slot for slotIndex_p using the 9-per-row
	/// layout; slot 12 gives (180, -50).
	/// </summary>
	public void RefreshCharHitClassHistory(CharacterData nowCharData_p, int slotIndex_p)
	{
		comboThisCharRoot.gameObject.transform.localPosition = new Vector3(slotIndex_p % 9 * 60, -(slotIndex_p / 9 * 50), 0);
		comboThisChar.atlas = charIconAtlases[nowCharData_p.iconType];
		comboThisChar.spriteName = nowCharData_p.iconName;
	}
	
	void RemoveTutorialButtonInfo()
	{
		// After Destroy, Unity reports the object as null, so later calls skip it.
		if(pnlTutorialButtonInfos!=null){
			Destroy(pnlTutorialButtonInfos);
		}
	}
	
	/// <summary>
	/// Only activates the panel for the current view and hides none; call HideBottomPanel first to
	/// avoid two panels showing.
	/// </summary>
	public void ShowBottomPanel()
	{
		switch(CameraManager.instance.status){
		case GameData.STATUS.GAMEPLAY:
			pnlBottom_GamePlay.SetActive(true);
			break;
		case GameData.STATUS.HEROES:
			pnlBottom_Heroes.SetActive(true);
			break;
		case GameData.STATUS.MONSTER:
			pnlBottom_Monster.SetActive(true);
			break;
		}
	}
	
	public void HideBottomPanel()
	{
		pnlBottom_GamePlay.SetActive(false);
		pnlBottom_Heroes.SetActive(false);
		pnlBottom_Monster.SetActive(false);
	}
}
