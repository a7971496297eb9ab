/*
 * Connects the game to Android platform services through one persistent instance: in-app billing,
 * Google Play leaderboards and achievements, local and push notifications, Unity Ads, share
 * intents and analytics. Game code calls the static methods, most of which forward to private
 * instance methods. Start registers products, subscribes to billing events, loads the store,
 * connects to Google Play and initializes ads; StartProcess then marks the bridge initialized once
 * inventory and connection are ready. Purchase, consume and restore results reach the game through
 * the OnBuyItem, OnRestorePurchase and OnErrorPopup delegates.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using System.Collections.Generic;

public class SelleNo : MonoBehaviour {

	/// <summary>
	/// Hero product ids are this prefix plus a number; Start registers hero_17 through hero_59.
	/// </summary>
	public const string PRODUCT_ID_HERO_ = "hero_";

	public const string PRODUCT_ID_STONE_NORMAL = "stone_normal";

	public const string PRODUCT_ID_NO_ADS = "remove_ads";

	/// <summary>
	/// Set by the first Awake and kept across scenes, later copies destroy themselves; static
	/// methods that forward to it do nothing, or return false or an empty dictionary, when it is
	/// null.
	/// </summary>
	public static SelleNo instance;

	private bool _isInit = false;

	/// <summary>
	/// Game code has to assign these callbacks, since they are invoked without a null check when
	/// purchases, consumptions, failures or restores report back.
	/// </summary>
	public delegate void VoidDelegate(string str);
	public VoidDelegate OnBuyItem;
	public VoidDelegate OnRestorePurchase;
	public VoidDelegate OnErrorPopup;

	void Awake() {

		_isInit = false;

		if(instance == null) {
			instance = this;

			DontDestroyOnLoad(gameObject);
		}
		else {
			Destroy(gameObject);
		}
	}

	public static bool IsInit() {
		if(instance != null) {
			return instance._isInit;
		}
		return false;
	}

	public static void SetNotification(string title_p, string text_p, long sec_p) {
		if(instance != null) {
			if(IsNotificationAlarmOff() == false) {
				instance.SetAlarmLocal(title_p, text_p, sec_p);
			}
		}
	}
	public static void RemoveAllNotification() {
		if(instance != null) {
			instance.RemoveAlarmLocal();
		}
	}
	/// <summary>
	/// Off is stored as 100 and on as 0; IsNotificationAlarmOff treats a missing key as on, and
	/// SetNotification schedules nothing while it reports off.
	/// </summary>
	public static void SetLocalNotificationAlarm(bool isOff_p) {
		if(isOff_p) {
			PlayerPrefs.SetInt("SELLENO_ALARM_OFF", 100);
		}
		else {
			PlayerPrefs.SetInt("SELLENO_ALARM_OFF", 0);
		}
	}
	public static bool IsNotificationAlarmOff() {
		if(PlayerPrefs.HasKey("SELLENO_ALARM_OFF")) {
			if(PlayerPrefs.GetInt("SELLENO_ALARM_OFF") == 100) {
				return true;
			}
		}
		return false;
	}

	public static void CheckPurchaseItems() {
		// Any stone purchase still held in the loaded inventory is consumed here, the same step
		// OnProductPurchased takes for a new stone purchase.
		foreach(GooglePurchaseTemplate purchase in SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.purchases) {

			Debug.Log("!!!!!!!!!!! "+purchase.SKU);

			if(purchase.SKU == PRODUCT_ID_STONE_NORMAL) {
				SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(purchase.SKU);
			}
		}
	}

	public static void BuyItem(string productId_p) {
		if(instance != null) {
			Debug.Log("BUY ITEM : "+productId_p);

			instance.BuyProduct(productId_p);
		}
	}

	public static void RestorePurchase() {
		if(instance != null) {
			Debug.Log("RESTORE PURCHASE");

			instance.RestorePurchaseData();
		}
	}

	public static bool ShowRewardAd() {
		if(instance != null) {
			return instance.ShowAd();
		}
		return false;
	}

	public static bool ShowAutoAd() {
		if(instance != null) {
			return instance.ShowAd_Auto();
		}
		return false;
	}

	public static Dictionary<string, string> GetDisplayPriceList() {
		if(instance != null) {
			return instance.GetDisplayProductPriceList();
		}
		return new Dictionary<string, string>();
	}

	public static void ShowLeaderBoard(string id_p) {
		if(instance != null) {
			instance.ShowLeaderBoardInstance(id_p);
		}
	}

	public static void SetScore(long score_p, string id_p) {
		if(instance != null) {
			instance.SetScoreForLeaderBoard(score_p, id_p);
		}
	}

	public static void ShowAchievements() {
		if(instance != null) {
			instance.ShowAchievementsInstance();
		}
	}

	public static void ClearAchievement(string id_p) {
		if(instance != null) {
			instance.SubmitAchievement(id_p);
		}
	}

	public static void Share(string string_p, Texture2D screenshot_p) {
		if(instance != null) {
			instance.ShareInstance(string_p, screenshot_p);
		}
	}

	public static void FacebookPost(string string_p, Texture2D screenshot_p = null) {
		if(instance != null) {
			instance.FacebookPostInstance(string_p, screenshot_p);
		}
	}

	public static void TwitterPost(string string_p, Texture2D screenshot_p = null) {
		if(instance != null) {
			instance.TwitterInstance(string_p, screenshot_p);
		}
	}

	public static void AnalyticsStart() {
		if(instance != null) {
			instance.AnalyticsStartInstance();
		}
	}

	public static void AnalyticsView(string view_p) {
		if(instance != null) {
			instance.AnalyticsViewInstance(view_p);
		}
	}

	public static void AnalyticsEvent(string cate_p, string action_p, string label_p, long value_p = 0) {
		if(instance != null) {
			instance.AnalyticsEventInstance(cate_p, action_p, label_p, value_p);
		}
	}

	public static void GoMarket () {

		Application.OpenURL("market://details?id=com.ixmelia.popheroes");
	}

	string zoneID;
	Dictionary<string, string> achievementIds;

	/// <summary>
	/// Filled only by GetDisplayProductPriceList; the purchase failure handlers read a product's
	/// title from it by SKU, so the price list has to be fetched before such a failure is reported.
	/// </summary>
	Dictionary<string,GoogleProductTemplate> products;

	private string gameID = "YOUR_UNITY_ADS_GAME_ID";

	// Use this for initialization
	void Start() {
		products = new Dictionary<string, GoogleProductTemplate>();

		// Maps the short keys passed to ClearAchievement onto platform achievement ids: six
		// hero-collection keys, seven epic keys and twenty monster-level keys.
		achievementIds = new Dictionary<string, string>();
		achievementIds.Add("heroes10", "achievement_achieving_10_hero_collection");
		achievementIds.Add("heroes20", "achievement_achieving_20_hero_collection");
		achievementIds.Add("heroes30", "achievement_achieving_30_hero_collection");
		achievementIds.Add("heroes40", "achievement_achieving_40_hero_collection");
		achievementIds.Add("heroes50", "achievement_achieving_50_hero_collection");
		achievementIds.Add("heroes60", "achievement_achieving_60_hero_collection");
		achievementIds.Add("epic1", "achievement_unlock_mark_the_legend");
		achievementIds.Add("epic2", "achievement_unlock_james_the_legend");
		achievementIds.Add("epic3", "achievement_unlock_philip_the_legend");
		achievementIds.Add("epic4", "achievement_unlock_alex_the_legend");
		achievementIds.Add("epic5", "achievement_unlock_greg_the_legend");
		achievementIds.Add("epic6", "achievement_unlock_olive_the_legend");
		achievementIds.Add("epic7", "achievement_unlock_valentine_the_legend");
		achievementIds.Add("monster0", "achievement_monster_level_0_clear");
		achievementIds.Add("monster1", "achievement_monster_level_1_clear");
		achievementIds.Add("monster2", "achievement_monster_level_2_clear");
		achievementIds.Add("monster3", "achievement_monster_level_3_clear");
		achievementIds.Add("monster4", "achievement_monster_level_4_clear");
		achievementIds.Add("monster5", "achievement_monster_level_5_clear");
		achievementIds.Add("monster6", "achievement_monster_level_6_clear");
		achievementIds.Add("monster7", "achievement_monster_level_7_clear");
		achievementIds.Add("monster8", "achievement_monster_level_8_clear");
		achievementIds.Add("monster9", "achievement_monster_level_9_clear");
		achievementIds.Add("monster10", "achievement_monster_level_10_clear");
		achievementIds.Add("monster11", "achievement_monster_level_11_clear");
		achievementIds.Add("monster12", "achievement_monster_level_12_clear");
		achievementIds.Add("monster13", "achievement_monster_level_13_clear");
		achievementIds.Add("monster14", "achievement_monster_level_14_clear");
		achievementIds.Add("monster15", "achievement_monster_level_15_clear");
		achievementIds.Add("monster16", "achievement_monster_level_16_clear");
		achievementIds.Add("monster17", "achievement_monster_level_17_clear");
		achievementIds.Add("monster18", "achievement_monster_level_18_clear");
		achievementIds.Add("monster19", "achievement_monster_level_19_clear");

		// Starting observing google cloud messages events
		SA_Singleton<GoogleCloudMessageService>.instance.InitPushNotifications();

		// Registers 44 SKUs before the store is loaded: the consumable stone plus 43 hero ids from
		// hero_17 to hero_59.
		SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(PRODUCT_ID_STONE_NORMAL);
		for(int i = 17; i <= 59; i++) {
			SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct(PRODUCT_ID_HERO_ + i.ToString());
		}

		// Starting observing events
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
		//Starting observing billing connection state. SetupFinished event should be called when billing connection is configured to use.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

		//Load inventory inventory data. It's nesasary to load inventory for the purchased items restore. 
		SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore();


		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
		SA_Singleton<GooglePlayConnection>.instance.connect();

		// Ads are initialized only once, with test mode off.
		if (Advertisement.isInitialized) {
			Debug.LogWarning("Unity Ads is already initialized.");
		} else {
			Advertisement.Initialize(gameID, false);
		}

		StartCoroutine(StartProcess());
	}

	/// <summary>
	/// Waits one frame, then polls each frame until the inventory is loaded and then until Google
	/// Play reports connected; only then does IsInit return true, and with no timeout it stays
	/// false if either never happens.
	/// </summary>
	IEnumerator StartProcess() {
		yield return null;

		while(SA_Singleton<AndroidInAppPurchaseManager>.instance.IsInventoryLoaded == false) {
			yield return null;
		}
		Debug.Log("Inventory Loaded");


		while(GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED) {
			yield return null;
		}
		Debug.Log("GooglePlay Connected");

		_isInit = true;
	}

	/// <summary>
	/// Only logs the outcome; StartProcess reads the connection state separately from
	/// GooglePlayConnection.state.
	/// </summary>
	private void ActionConnectionResultReceived(GooglePlayConnectionResult result) {
		if(result.IsSuccess) {
			Debug.Log("GooglePlay Connected!");
		} else {
			Debug.Log("GooglePlay Cnnection failed with code: "+ result.code.ToString());
		}
	}

	private int _notificationId = 0;
	
	private void SetAlarmLocal(string title_p, string text_p, long sec_p) {
		// Each scheduled notification gets the next id, starting at 1, so every one has a distinct
		// id; sec_p is narrowed to int for the builder.
		_notificationId ++;
		AndroidNotificationBuilder builder = new AndroidNotificationBuilder(_notificationId, title_p, text_p, (int)sec_p);
		builder.SetSoundName("newhero");
		builder.SetIconName("icon2");
		builder.SetVibration(true);
		SA_Singleton<AndroidNotificationManager>.instance.ScheduleLocalNotification(builder);
	}

	private void RemoveAlarmLocal() {
		SA_Singleton<AndroidNotificationManager>.instance.CancelAllLocalNotifications();
	}

	private void BuyProduct(string productId_p) {
		Debug.Log("BUY For Android : "+productId_p);
		SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(productId_p);
	}

	/// <summary>
	/// Second step for the stone: a successful consume closes the popup and reports the SKU through
	/// OnBuyItem, while a failure asks the player to restart.
	/// </summary>
	void OnProductConsumed(BillingResult result) {

		if(result.isSuccess) {
			Debug.Log("Consumed : "+result.purchase.orderId);
			UIPopup.PopupClose();
			OnBuyItem(result.purchase.SKU);
		}
		else {
			OnErrorPopup("Purchase Failed\n\n" + products[result.purchase.SKU].title +
											"\n\nPlz, restart application.");
		}

	}

	/// <summary>
	/// Stone purchases are consumed before being reported, so their grant comes from
	/// OnProductConsumed; every other product is reported here right away. Failures show the
	/// product title and the billing message.
	/// </summary>
	void OnProductPurchased (BillingResult result) {
		if(result.isSuccess) {
			Debug.Log("Pruchased : "+result.purchase.SKU);

			if(result.purchase.SKU == PRODUCT_ID_STONE_NORMAL) {
				SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(result.purchase.SKU);
			}
			else {
				UIPopup.PopupClose();
				OnBuyItem(result.purchase.SKU);
			}
		}
		else {
			OnErrorPopup("Purchase Failed\n\n" + products[result.purchase.SKU].title + "\n\n" +
			             result.message.ToString());
		}
	}

	/// <summary>
	/// Does no work beyond removing itself from the retrieve event.
	/// </summary>
	static void OnRetriveProductsFinised (BillingResult result) {

		//Unsubscribing from the event
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;
	}

	/// <summary>
	/// Runs at most once because it unsubscribes first; only a successful setup requests product
	/// details.
	/// </summary>
	void OnBillingConnected(BillingResult result) {

		//Unsubscribing from the event
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

		if(result.isSuccess) {
			//Loading Inventory Items
			SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
			
			//Subscribing for product retrieve result event
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised;
		}

		Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);

	}

	/// <summary>
	/// Shows the rewarded zone only when it is ready and returns whether it started, with pause
	/// set; the reward itself is decided in HandleShowResultWithReward.
	/// </summary>
	public bool ShowAd() {

		if (Advertisement.isReady("rewardedVideoZone")) {
			var options = new ShowOptions ();
			options.resultCallback = HandleShowResultWithReward;

			options.pause = true;

			Advertisement.Show("rewardedVideoZone", options);

			return true;
		}
		else {
			Debug.LogWarning(string.Format("Unable to show ad. The ad placement zone ({0}) is not ready.", "rewardedVideoZone"));
		}

		return false;
	}

	void HandleShowResultWithReward (ShowResult result) {
		switch (result)
		{
		case ShowResult.Finished:
			// A finished ad rewards the monster encounter when its isRewardAd flag is set;
			// otherwise GamePlay is rewarded only while the game over popup is hidden. Skipped and
			// failed ads give nothing.
			if(MonsterEncounter.instance.isRewardAd) {
				MonsterEncounter.instance.RewardAD();
			}
			else {
				if (UIPopupGameOver.instance.gameObject.activeSelf == false) {
					GamePlay.instance.RewardAD ();
				}
			}
			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}




	public bool ShowAd_Auto() {
		
		// An empty zone id becomes null before the readiness check, and the warning then names the
		// default zone.
		if (string.IsNullOrEmpty(zoneID)) {
			zoneID = null;
		}
		if (Advertisement.isReady(zoneID)) {
			var options = new ShowOptions ();
			options.resultCallback = HandleShowResult;

			options.pause = true;
			
			Advertisement.Show("defaultZone", options);

			return true;
		}
		else {
			Debug.LogWarning(string.Format("Unable to show ad. The ad placement zone ({0}) is not ready.", zoneID == null ? "default" : zoneID));
		}
		
		return false;
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			// Only a fully watched automatic ad notifies GamePlay; skipped or failed ones are
			// ignored.
			GamePlay.instance.OnCompleteAutoAds();
			
			break;
		case ShowResult.Skipped:
			break;
		case ShowResult.Failed:
			break;
		}
	}






	public Dictionary<string, string> GetDisplayProductPriceList() {
		// Rebuilt on every call: clearing first keeps Dictionary.Add from throwing on SKUs added
		// before. The returned map holds each loaded product's display price by SKU.
		products.Clear();
		Dictionary<string, string> returnData = new Dictionary<string, string>();
		
		foreach(GoogleProductTemplate pp in SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.products) {
			products.Add(pp.SKU, pp);
			returnData.Add(pp.SKU, pp.price);
		}
		
		return returnData;
	}

	public void RestorePurchaseData() {

		// Reports every purchase in the loaded inventory through OnRestorePurchase, including any
		// stone purchase not yet consumed.
		foreach(GooglePurchaseTemplate product in SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.purchases) {
			OnRestorePurchase(product.SKU);
		}
	}

	private void ShowLeaderBoardInstance(string id_p) {
		// Leaderboard ids are the given key with a leaderboard_ prefix, both for showing and for
		// submitting scores.
		SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoard("leaderboard_" + id_p);
	}
	
	private void SetScoreForLeaderBoard(long score_p, string id_p) {
		SA_Singleton<GooglePlayManager>.instance.SubmitScore("leaderboard_" + id_p, score_p);
	}
	
	private void ShowAchievementsInstance() {
		
		SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
	}
	
	private void SubmitAchievement(string id_p) {
		// Keys missing from achievementIds are ignored without any message.
		if(achievementIds.ContainsKey(id_p)) {
			SA_Singleton<GooglePlayManager>.instance.UnlockAchievement(achievementIds[id_p]);
		}
	}

	private void ShareInstance(string string_p, Texture2D screenshot_p) {
		// The last argument selects the target app: empty here, the Facebook package below and
		// "twi" for Twitter; a null screenshot in those two uses the overload without an image.
		AndroidSocialGate.StartShareIntent("Pop! Heroes", string_p, screenshot_p, string.Empty);
	}

	private void FacebookPostInstance(string string_p, Texture2D screenshot_p) {
		if(screenshot_p == null) {
			AndroidSocialGate.StartShareIntent("Pop! Heroes", string_p, "facebook.katana");
		}
		else {
			AndroidSocialGate.StartShareIntent("Pop! Heroes", string_p, screenshot_p, "facebook.katana");
		}
	}
	
	private void TwitterInstance(string string_p, Texture2D screenshot_p) {
		if(screenshot_p == null) {
			AndroidSocialGate.StartShareIntent("Pop! Heroes", string_p, "twi");
		}
		else {
			AndroidSocialGate.StartShareIntent("Pop! Heroes", string_p, screenshot_p, "twi");
		}
	}

	private void AnalyticsStartInstance() {
		// Analytics calls pass straight through; events default value_p to 0.
		SA_Singleton<AndroidGoogleAnalytics>.instance.StartTracking();
	}

	private void AnalyticsViewInstance(string view_p) {
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendView(view_p);
	}

	private void AnalyticsEventInstance(string cate_p, string action_p, string label_p, long value_p) {
		SA_Singleton<AndroidGoogleAnalytics>.instance.SendEvent(cate_p, action_p, label_p, value_p);
	}

}
