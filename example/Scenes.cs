// The three scenes, Init, Title and GamePlay, as the Unity scenes would hold them, built from the game's real
// classes. A scene's root objects are named after their main component; every public object field of a game
// component that the scene leaves empty gets a child named after the field (array items after field and
// index), so the paths read as the code names them: UIGamePlay/btnUndo, UIGamePlay/btnSkills3.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace PopHeroes.Example
{
	public static class Scenes
	{
		/// <summary>array and list lengths, by "Type.field" or by field; what the code's indexes need</summary>
		static readonly Dictionary<string, int> _lengths = new Dictionary<string, int> {
			{ "UIGamePlay.btnSkills", 6 }, { "UIGamePlay.pgbSkills", 6 }, { "UIGamePlay.lblSkillsLeftSec", 6 },
			{ "UIGamePlay.charIconAtlases", 4 }, { "UIGamePlay.comboClasses", 1 }, { "UIGamePlay.risingNums", 1 },
			{ "atlases", 4 }, { "UIPopup.atlases", 4 },
			{ "UIPartyGuide.icons", 17 }, { "UIPartyGuide.arrows", 17 },
			{ "Cell.effects", 3 },
			{ "MonsterEncounter.effects", 3 }, { "MonsterEncounter.effSkills", 14 },
			{ "MonsterEncounter.effLastAttacks", 3 }, { "MonsterEncounter.woodBouncers", 4 },
			{ "CameraManager.shareStudios", 2 }, { "CameraManager.shareStudio1BackChars", 17 },
			{ "UIChangeCharacter.slotButtons", 17 },
			{ "UIPopupTutorial.pages", 3 },
			{ "Filpper.flipObjs", 2 },
			{ "AudioManager.soundSource", 4 },
		};

		/// <summary>object fields that stay empty until the code fills them (lists and arrays are empty, not null, as Unity serializes them)</summary>
		static readonly HashSet<string> _empty = new HashSet<string> { "UIMonsterBook.monsterCharLoaded" };

		/// <summary>
		/// One text per tutorial page, read by page index in BuildGamePlay, so this array must hold
		/// at least as many entries as the 3 that the lengths table gives UIPopupTutorial.pages.
		/// </summary>
		static readonly string[] _tutorialPages = {
			"Swipe to slide the heroes.\nTwo equal heroes merge into the next one.",
			"Every new hero on the board joins your tower.\nUpgrade them with TimeStones.",
			"Your party attacks the monster by itself.\nUse skills to beat it faster.",
		};

		/// <summary>
		/// Pairs each scene name with the method that builds it.
		/// </summary>
		public static void Register()
		{
			EngineHost.RegisterScene("Init", BuildInit);
			EngineHost.RegisterScene("Title", BuildTitle);
			EngineHost.RegisterScene("GamePlay", BuildGamePlay);
		}

		//---------------------------
		// SCENES
		//---------------------------
		static void BuildInit()
		{
			// Init's parts are made by hand so that cat sits under catRoot (Init/catRoot/cat) and
			// logo gets its clip. Wire then fills the remaining fields, which is where the
			// twetRoot, maskRoot and lblLoading used below come from.
			Init init = Root<Init>(c => {
				c.catRoot = Child<Transform>(c, "catRoot").gameObject;
				c.cat = Child<Transform>(c.catRoot.transform, "cat").gameObject;
				c.logo = Audio(c, "logo", "logo");
			});
			init.catRoot.transform.localPosition = new Vector3(-400f, 0f, 0f);
			init.twetRoot.transform.localPosition = new Vector3(400f, 0f, 0f);
			init.maskRoot.transform.localPosition = new Vector3(-400f, 0f, 0f);
			init.lblLoading.text = "Loading";
			// SelleNo gets only what Wire makes for its empty fields.
			Root<SelleNo>();
		}

		static void BuildTitle()
		{
			UICameraRoot();
			// The start sound is a child AudioSource named sndStart whose clip is named "start".
			Title title = Root<Title>(c => c.sndStart = Audio(c, "sndStart", "start"));
			Label(title.pnlText, "Tap to start");
			TitleObject titleObject = Root<TitleObject>();
			titleObject.transform.localPosition = new Vector3(10f, 0f, 0f);
			// Loads the resource "Title/titleObject" and puts the copy, named model, under the
			// TitleObject root.
			Util.CreateGameObject(titleObject.gameObject, "Title/titleObject", "model");
			Filpper filpper = Root<Filpper>();
			// The lengths table gives flipObjs two items, named flipObjs0 and flipObjs1, so the
			// resources loaded here are "Title/flipObjs0" and "Title/flipObjs1".
			foreach (GameObject flipObj in filpper.flipObjs) {
				Util.CreateGameObject(flipObj, "Title/" + flipObj.name, "model");
			}
			Root<Parallaxer>();
			// modelBody is set before Wire runs, so Wire leaves it and makes no placeholder child
			// for it.
			Root<MoveManager>(c => c.modelBody = Util.CreateGameObject(c.gameObject, "Title/walker", "modelBody"));
		}

		static void BuildGamePlay()
		{
			Root<CharacterDatas>();
			Root<PlayerInfo>();
			// WireAudio runs before Wire and sets sounds to a non-null list that has no lengths
			// entry, so Wire leaves it as WireAudio left it.
			Root<AudioManager>(WireAudio);

			CameraManager cameraManager = Root<CameraManager>(c => {
				// The stage camera sits under the shaker, giving
				// CameraManager/shakerMainCamera/mainStageCamera; Child does not wire the Shaker's
				// own fields.
				c.shakerMainCamera = Child<Shaker>(c, "shakerMainCamera");
				c.mainStageCamera = Child<Camera>(c.shakerMainCamera.transform, "mainStageCamera");
			});
			cameraManager.mainStageCamera.transform.localPosition = new Vector3(0f, 8f, -10f);
			cameraManager.mainStageCamera.orthographicSize = 10f;

			// Handing GamePlay the stage camera stops Wire from making a separate camera child for
			// mainCamera.
			GamePlay gamePlay = Root<GamePlay>(c => c.mainCamera = cameraManager.mainStageCamera);
			Text(gamePlay.title, "Pop! Heroes");

			UICameraRoot();
			UIGamePlay ui = Root<UIGamePlay>();
			ui.transform.localScale = Vector3.one / 640f;
			Label(ui.btnUpgrade.pnlMax, "Max");
			// Wire makes every child directly under its owner, and Nest moves it. A child moves
			// with its parent, so after the calls below this label ends at
			// UIGamePlay/pnlBottom_Heroes/pnlSelectedCharBtns/btnUpgrade/pnlUpgrade/lblUpgradeStone.
			Nest(ui.btnUpgrade.pnlUpgrade, ui.btnUpgrade.lblUpgradeStone);
			Nest(ui.btnUpgrade.pnlBuy, ui.btnUpgrade.lblPrice);
			Nest(ui.btnUpgrade.pnlUnlockLimit, ui.btnUpgrade.lblUnlockLimit);
			Nest(ui.btnJoinParty.gameObject, ui.lblJoinParty);
			Nest(ui.pnlBottom_GamePlay, ui.btnUndo, ui.btnRestart, ui.btnGift, ui.btnAds, ui.btnSpecialOrder, ui.btnNewHero);
			Nest(ui.pnlSelectedCharBtns, ui.btnJoinParty, ui.btnUpgrade, ui.btnCharInfo, ui.lblSelectedCharNum);
			Nest(ui.pnlBottom_Heroes, ui.pnlSelectedCharBtns.transform, ui.btnCharSelectPrev, ui.btnCharSelectNext, ui.lblCharName, ui.lblUnlockCharNums);
			// comboClasses has one item in the lengths table, so [0] is its only entry.
			Nest(ui.pnlBottom_Monster, ui.btnMonsterBook, ui.btnMonsterLastAttack, ui.comboClasses[0], ui.comboThisCharRoot.transform, ui.pnlFever.transform);
			// Each array fills the whole params array, so it needs its own call; here btnSkills0
			// to btnSkills5 all move under pnlBottom_Monster.
			Nest(ui.pnlBottom_Monster, ui.btnSkills);
			Nest(ui.pnlBottom_Monster, ui.pgbSkills);
			Nest(ui.pnlBottom_Monster, ui.lblSkillsLeftSec);
			Nest(ui.btnSpecialOrder.gameObject, ui.lblSpecialOrderLeftSec, ui.pnlSpecialOrderChar);
			// The panel is inactive, so the FEVER label added below stays hidden with it until
			// code activates the panel.
			ui.pnlFever.SetActive(false);
			Label(ui.pnlNewCharPrev, "NEW");
			Label(ui.pnlFever, "FEVER");
			Label(ui.pnlTutorialButtonInfos, "Heroes: your tower / Monster: the party's fight");

			Heroes heroes = Root<Heroes>();
			heroes.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
			heroes.transform.localPosition = new Vector3(0f, -51f, 0f);
			Label(heroes.towerCell_base.pnlNewMark, "NEW");

			MonsterEncounter encounter = Root<MonsterEncounter>();
			encounter.transform.localPosition = new Vector3(35f, -8f, 10f);
			encounter.monster.transform.localPosition = new Vector3(0f, 0.22f, 0f);
			encounter.monster.physicsBody.AddComponent<BoxCollider>().size = new Vector3(3f, 1f, 3f);
			encounter.charBase.gameObject.AddComponent<Rigidbody>();

			// The reward parts are built by hand so that rewardStone, rewardText and the two
			// labels nest under reward; Wire then skips these fields because they are already set.
			UIPopupBox box = Root<UIPopupBox>(c => {
				c.reward = Child<Transform>(c, "reward").gameObject;
				c.rewardStone = Child<Transform>(c.reward.transform, "rewardStone").gameObject;
				c.rewardText = Child<Transform>(c.reward.transform, "rewardText").gameObject;
				c.lblTitle = Child<TextMesh>(c.rewardText.transform, "lblTitle");
				c.lblValue = Child<TextMesh>(c.rewardText.transform, "lblValue");
			});
			box.rewardStone.AddComponent<TextMesh>().text = "TimeStone";

			// bgCover is an extra child kept in no field; it gets both a BoxCollider and a
			// UISprite.
			UIPopup popup = Root<UIPopup>(c => Child<BoxCollider>(c, "bgCover").gameObject.AddComponent<UISprite>());
			Label(popup.pnlLoading, "Loading...");
			UIPopupGameOver gameOver = Root<UIPopupGameOver>();
			Label(Child<Transform>(gameOver, "lblTitle").gameObject, "GAME OVER");
			UIPopupTutorial tutorial = Root<UIPopupTutorial>();
			// pages has 3 items from the lengths table, and page i gets _tutorialPages[i].
			for (int i = 0; i < tutorial.pages.Length; i++) {
				Label(tutorial.pages[i], _tutorialPages[i]);
			}
			Root<UIPopupUnlockChar>();
			Root<UIChangeCharacter>();
			// The screenshot parts go under pnlScreenShot by hand; monsterCharLoaded stays null
			// because _empty lists it.
			UIMonsterBook book = Root<UIMonsterBook>(c => {
				c.pnlScreenShot = Child<Transform>(c, "pnlScreenShot").gameObject;
				c.monsterShareCamera = Child<Camera>(c.pnlScreenShot.transform, "monsterShareCamera");
				c.monsterChar = Child<Transform>(c.pnlScreenShot.transform, "monsterChar").gameObject;
				c.monsterShareTextMesh = Child<TextMesh>(c.pnlScreenShot.transform, "monsterShareTextMesh");
				c.btnShare = Child<UIButton>(c.pnlScreenShot.transform, "btnShare");
				c.btnScreenShotClose = Child<UIButton>(c.pnlScreenShot.transform, "btnScreenShotClose");
			});
			// monsterButton and its labels come from Wire one level down, e.g.
			// UIMonsterBook/monsterButton/lblStatus.
			book.monsterButton.lblStatus.text = "Locked";
			book.monsterButton.lblClear.text = "Clear";
			Root<UIPopupOption>();
		}

		//---------------------------
		// PARTS
		//---------------------------
		static void UICameraRoot()
		{
			GameObject go = new GameObject("UICamera");
			Camera camera = go.AddComponent<Camera>();
			camera.orthographicSize = 1f;
			go.AddComponent<UICamera>();
		}

		static void WireAudio(AudioManager audio_p)
		{
			audio_p.AddBGM(AudioManager.BGM.BGM0, new AudioClip("bgm0"));
			audio_p.AddBGM(AudioManager.BGM.BGM1, new AudioClip("bgm1"));
			audio_p.sounds = new List<AudioClip>();
			audio_p.soundNames = new List<AudioManager.SOUND>();
			// Each SOUND value gets a clip named after it in lower case, e.g. CLICK_YES gives
			// "click_yes".
			foreach (AudioManager.SOUND sound in Enum.GetValues(typeof(AudioManager.SOUND))) {
				audio_p.AddSound(sound, new AudioClip(sound.ToString().ToLowerInvariant()));
			}
		}

		static AudioSource Audio(Component parent_p, string name_p, string clip_p)
		{
			// For example, Audio(c, "logo", "logo") in Init makes Init/logo with a clip named
			// "logo".
			AudioSource source = Child<AudioSource>(parent_p, name_p);
			source.clip = new AudioClip(clip_p);
			return source;
		}

		static void Label(GameObject go_p, string text_p)
		{
			go_p.AddComponent<UILabel>().text = text_p;
		}

		static void Text(GameObject go_p, string text_p)
		{
			go_p.AddComponent<TextMesh>().text = text_p;
		}

		static void Nest(GameObject parent_p, params Component[] children_p)
		{
			foreach (Component child in children_p) {
				// Reparenting changes the path of the child and of everything under it.
				child.transform.parent = parent_p.transform;
			}
		}

		/// <summary>a root object named after its main component; the scene's own parts first, then the empty fields</summary>
		static T Root<T>(Action<T> parts_p = null) where T : Component
		{
			// The object is named after the type, e.g. Root<UIGamePlay>() makes an object named
			// UIGamePlay.
			T c = new GameObject(typeof(T).Name).AddComponent<T>();
			// Parts run before Wire, so any field they set is non-null and Wire leaves it alone.
			parts_p?.Invoke(c);
			Wire(c, 0);
			return c;
		}

		static T Child<T>(Component parent_p, string name_p) where T : Component
		{
			// int.MaxValue is never below 4, so Make adds the component without wiring its fields.
			return (T)Make(typeof(T), parent_p.gameObject, name_p, int.MaxValue);
		}

		//---------------------------
		// WIRING
		//---------------------------
		static void Wire(Component c_p, int depth_p)
		{
			// Fills each public instance field of the game's types that is still empty. Arrays and
			// lists of wirable items get the count from Length, and a single wirable field gets
			// one new child named after the field. Fields that are already set, and fields of
			// other types, are kept as they are.
			Type type = c_p.GetType();
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				// Skips fields declared outside the game's assembly and any "Type.field" listed in
				// _empty, e.g. UIMonsterBook.monsterCharLoaded.
				if (field.DeclaringType.Assembly != typeof(GamePlay).Assembly || _empty.Contains(type.Name + "." + field.Name)) {
					continue;
				}
				Type fieldType = field.FieldType;
				object value = field.GetValue(c_p);
				int length = Length(type, field.Name);
				if (fieldType.IsArray && IsWirable(fieldType.GetElementType())) {
					// With no count, a null array becomes a zero-length one; a non-null array is
					// kept whatever its length.
					if (value == null && length == 0) {
						field.SetValue(c_p, Array.CreateInstance(fieldType.GetElementType(), 0));
					}
					else if ((value == null || ((Array)value).Length == 0) && length > 0) {
						Array items = Array.CreateInstance(fieldType.GetElementType(), length);
						for (int i = 0; i < length; i++) {
							items.SetValue(Make(fieldType.GetElementType(), c_p.gameObject, field.Name + i, depth_p), i);
						}
						field.SetValue(c_p, items);
					}
				}
				else if (fieldType.IsGenericType && fieldType.GetGenericTypeDefinition() == typeof(List<>) && IsWirable(fieldType.GetGenericArguments()[0])) {
					if (value == null && length == 0) {
						field.SetValue(c_p, Activator.CreateInstance(fieldType));
					}
					else if ((value == null || ((IList)value).Count == 0) && length > 0) {
						IList items = (IList)Activator.CreateInstance(fieldType);
						for (int i = 0; i < length; i++) {
							items.Add(Make(fieldType.GetGenericArguments()[0], c_p.gameObject, field.Name + i, depth_p));
						}
						field.SetValue(c_p, items);
					}
				}
				else if (IsWirable(fieldType) && value == null) {
					field.SetValue(c_p, Make(fieldType, c_p.gameObject, field.Name, depth_p));
				}
			}
		}

		static int Length(Type type_p, string field_p)
		{
			// Tries "Type.field" before the bare field name. UIPopup.atlases matches its own key,
			// while another type's atlases field falls back to the "atlases" entry, both giving 4;
			// with neither, the result is 0.
			if (_lengths.TryGetValue(type_p.Name + "." + field_p, out int length) || _lengths.TryGetValue(field_p, out length)) {
				return length;
			}
			return 0;
		}

		static bool IsWirable(Type type_p)
		{
			// Component covers Transform and every component type; Material and AudioClip are the
			// two asset types that Make builds without a GameObject.
			return type_p == typeof(GameObject) || typeof(Component).IsAssignableFrom(type_p) || type_p == typeof(Material) || type_p == typeof(AudioClip);
		}

		static object Make(Type type_p, GameObject parent_p, string name_p, int depth_p)
		{
			// Assets are named after the field and attached to no object.
			if (type_p == typeof(Material)) {
				return new Material(name_p);
			}
			if (type_p == typeof(AudioClip)) {
				return new AudioClip(name_p);
			}
			// Every other kind gets its own new child object under the parent.
			GameObject go = new GameObject(name_p);
			go.transform.parent = parent_p.transform;
			if (type_p == typeof(GameObject)) {
				return go;
			}
			// A Transform field gets the new object's own transform instead of an added component.
			if (type_p == typeof(Transform)) {
				return go.transform;
			}
			Component c = go.AddComponent(type_p);
			// Depth grows by one per level and wiring stops at 4. Objects made by Wire therefore
			// sit at most five levels below a root, and a component with fields of its own type
			// cannot recurse without end.
			if (depth_p < 4) {
				Wire(c, depth_p + 1);
			}
			return c;
		}
	}
}
