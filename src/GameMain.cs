/*
 * Drives the app from a per-frame DoGame call. It shows the intro image, builds and registers the
 * screens once, and waits until the first screen is ready. After that it forwards each frame to
 * the top pushed screen or to the current screen, and swaps in a requested next screen once the
 * frame's update has run. Login callbacks store the server result in the static resultSaveLogin,
 * route to the main screen and start billing; a purchase found by billing is reported only while
 * that result exists. Server alarms are queued and shown one dialog at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;
using UnityPlugin;
using Debug = UnityEngine.Debug;
using Random = System.Random;
using Sdk;

/// <summary>
/// The parameterless constructor registers this object as the Singleton instance, so
/// Singleton&lt;GameMain&gt;.Instance, as called in CheckPurchased, refers to the most recently
/// constructed GameMain.
/// </summary>
public class GameMain : Singleton<GameMain>, ScreenContainer, GloginListener, BillingListener
{
	public static readonly string TAG = "book7.GameMain";
	/// <summary>
	/// glogin is static and shared by every instance; the constructor's glogin.init(this) hands it
	/// this object as its listener.
	/// </summary>
	public static GLogin glogin = new GLogin();

	public Canvas canvas;
	public Activity activity;

	/// <summary>
	/// current_screen receives the per-frame update. next_screen holds a requested change that
	/// DoGameMain applies after the update; null means no change is pending.
	/// </summary>
	Screen current_screen;
	Screen next_screen;

	public Image intro;
	public Image title;

	public List<Screen> screens = new List<Screen>();

	public static ResultSaveLogin resultSaveLogin;
	private uint saveLoginCount = 0;

	private object lockObject = new object();
	
	/// <summary>
	/// While the stack is non-empty, its top screen receives DoGame, back and home, and
	/// current_screen's GameObject stays hidden.
	/// </summary>
	private Stack<Screen> screenStack = new Stack<Screen>();

	/// <summary>
	/// EXIT means there is no server logout to send. Any other value makes the next sign-out send
	/// that command once and then reset the field to EXIT.
	/// </summary>
	public M00Header.CMD logoutCMD = M00Header.CMD.EXIT;

	/// <summary>
	/// Progress only moves forward: INTRO becomes LOADING in drawIntro, LOADING becomes
	/// MAIN_WAITING after LoadScreenData, and MAIN_WAITING becomes MAIN once the first screen
	/// reports isReady.
	/// </summary>
	private enum AppProgress
	{
		INTRO = 0,
		LOADING = 1,
		MAIN_WAITING = 2,
		MAIN = 3
	}

	private AppProgress appProgress;
	/// <summary>
	/// Used both as the delay before the fade and as the fade's duration, so the intro reaches
	/// black about 0.67 s after the fade coroutine starts.
	/// </summary>
	private const float FADEOUT_TIME = 1.0f / 3.0f;

	public GameMain()
	{
		Singleton<GameMain>.instance = this;
	}

	public GameMain(Activity activity, Canvas canvas, Image intro) : this()
	{
		this.canvas = canvas;
		this.activity = activity;

		this.intro = intro;
		// title is the Image on intro's first child, or null when intro has no children;
		// WaitMainScene fades it only when it is non-null.
		this.title = (intro.transform.childCount == 0) ? null : intro.transform.GetChild(0).GetComponent<Image>();
		glogin.init(this);
	}

	// 앱이 실행될때 한번 호출되고...
	public void LoadGameData()
	{
		Log.i(TAG, "------------------------------------------- LoadGameData() is processing...");
	}    

	public void onStart()
	{
		Log.i(TAG, "onStart()");
		if (!GLogin.deviceLogin)
			glogin.onStart();
	}


	private void drawIntro() {
		// While config_error is set, the intro is not activated and progress stays at INTRO, so
		// DoGame calls drawIntro every frame and never loads the screens.
		if (ActivityMain.config_error == null) {
			if (!intro.gameObject.activeSelf)
				intro.gameObject.SetActive(true);
			// LOADING follows INTRO only, so the screens are loaded once.
			if (appProgress == AppProgress.INTRO) appProgress = AppProgress.LOADING;
		}
	}

	// GameView.update() 에서 이 함수를 반복 호출함..
	public void DoGame()
	{
		// While a single networking operation is running, the whole frame is skipped, including
		// screen updates, effects and pending swaps.
		if (CoroutineManager.Instance.SingleNetworking) return;
		
		switch (appProgress)
		{
			case AppProgress.MAIN: DoGameMain(); break;
			case AppProgress.MAIN_WAITING:
				if (current_screen == null)
				{
					Debug.Log("current_screen is null.");
					Application.Quit(1);
				}

				// Until the first screen is ready, the intro stays drawn while DoGameMain already
				// runs the screen behind it. Switching to MAIN in the same branch ensures the fade
				// coroutine is started only once.
				if (!current_screen.isReady()) drawIntro();
				else 
				{
					CoroutineManager.Instance.StartCoroutine(WaitMainScene());
					appProgress = AppProgress.MAIN;
				}
				DoGameMain();
				break;
		    case AppProgress.LOADING:
		        drawIntro();
		        // Loading runs on the frame after INTRO turned into LOADING, so the intro image
		        // has been active for a frame before the screen setup runs.
		        LoadScreenData();
		        appProgress = AppProgress.MAIN_WAITING;
		        break;
		    case AppProgress.INTRO:
		        drawIntro();
		        break;
		}
	}

	/// <summary>
	/// After the delay, intro and title fade to black. The intro is deactivated only once
	/// ScreenMain becomes current; until then it stays active.
	/// </summary>
	IEnumerator WaitMainScene()
	{
		yield return new WaitForSeconds(FADEOUT_TIME);

		intro.CrossFadeColor(Color.black, FADEOUT_TIME, false, false);
		if (title != null) title.CrossFadeColor(Color.black, FADEOUT_TIME, false, false);
		yield return new WaitUntil(() => current_screen == Screenton<ScreenMain>.Instance);

		intro.gameObject.SetActive(false);
	}

	public void LoadScreenData()
	{
		Log.setEnabled(AppConfig.USE_LOG_REAL);

		Singleton<JContext>.Instance.activity = activity;

		if (Scenegleton<ResManager>.Instance == null)
		{
			Log.e("screen", "ResManger is null at " + typeof(ScreenLearn).Name);
		}
		else
		{
			Log.d("screen", "ResManger is NOT null at " + typeof(ScreenLearn).Name);
		}


		// Each screen gets this container through Init, and Init's return value is what is stored
		// in screens. ScreenLoginPurchase and ScreenMain also load their data right after their
		// Init.
		screens.Add(Screenton<ScreenIntro>.Instance.Init(this));
		screens.Add(Screenton<ScreenLoginPurchase>.Instance.Init(this));
		Screenton<ScreenLoginPurchase>.Instance.LoadScreenData();
		screens.Add(Screenton<ScreenManage>.Instance.Init(this));
		screens.Add(Screenton<ScreenMillion>.Instance.Init(this));
		screens.Add(Screenton<ScreenMain>.Instance.Init(this));
		screens.Add(Screenton<ScreenLearn>.Instance.Init(this));
		screens.Add(Screenton<ScreenLearnLoading>.Instance.Init(this));

		Screenton<ScreenMain>.Instance.setWebviewClass(typeof(ActivityWebview));
	    Screenton<ScreenMain>.Instance.LoadScreenData();

		ImageComposeUtils.load();

		// A demoPartIdx of 0 starts at the intro screen; any other value goes straight to the
		// learn-loading screen.
		if (GameData.demoPartIdx == 0)
			initScreen(Screenton<ScreenIntro>.Instance);
		else
			initScreen(Screenton<ScreenLearnLoading>.Instance);
	}


	// GameView.update() 에서 반복호출되는 함수.
	public void DoGameMain()
	{

		
		// Shares lockObject with initScreen and changeScreen, so those assignments don't run in
		// the middle of the update and effect processing.
		lock (lockObject)
		{
			if (screenStack.Count > 0)
				screenStack.Peek().DoGame();
			else
			if (current_screen != null)
				current_screen.DoGame();

			Singleton<EffectManager>.Instance.ProcessEffects();
		}

		// The swap happens after the update, so the old screen finishes its frame before
		// onDisappear, and the new screen gets onAppear before its first DoGame on the next frame.
		if (next_screen != null && current_screen != next_screen)
		{
			Log.i("screen", "calling... " + current_screen.GetType().Name + ".onDisappear()...");
			current_screen.onDisappear();

			current_screen = next_screen;

			Log.i("screen", "calling... " + next_screen.GetType().Name + ".onAppear()...");
			next_screen.onAppear();

			next_screen = null;
		}
	}

	/// <summary>
	/// Replaces the current screen directly, without calling onDisappear on the old one, and
	/// discards any pending change.
	/// </summary>
	private void initScreen(Screen screen)
	{
		lock (lockObject)
		{
			Log.i("screen", "initScreen(" + ((screen != null) ? screen.GetType().Name : "null") + ")");
			current_screen = screen;
			next_screen = null;

			if (screen != null)
			{
				Log.i("screen", "calling... " + screen.GetType().Name + ".onAppear()...");
				screen.onAppear();
			}
		}
	}

	// from ScreenContainer
	public void changeScreen(Screen nextScreen, String reason)
	{
		Debug.Log("Change screen : " + reason);
		lock (lockObject)
		{
			// A null request, or one equal to the pending next_screen, is logged and ignored. A
			// different request overwrites the pending one, so only the last request made before
			// the swap takes effect.
			if (nextScreen != null && next_screen != nextScreen)
			{
				Debug.Log("changeScreen(" + ((current_screen != null) ? current_screen.GetType().Name : "null") + " ==> " +
				          ((nextScreen != null) ? nextScreen.GetType().Name : "null") + "), reason=" + reason);
				next_screen = nextScreen;
			}
			else
			{
				Debug.Log("NOT changeScreen(" + ((current_screen != null) ? current_screen.GetType().Name : "null") + " ==> " +
				          ((nextScreen != null) ? nextScreen.GetType().Name : "null") + "), reason=" + reason);
			}
		}
	}

	// from ScreenContainer
	public void pushScreen(Screen nextScreen)
	{
		// Unlike changeScreen, this acts at once: the current screen is hidden without
		// onDisappear, and the pushed screen gets onAppear immediately.
		current_screen.gameObject.SetActive(false);
		nextScreen.onAppear();
		screenStack.Push(nextScreen);
	}

	// from ScreenContainer
	public void popScreen()
	{
		// The newly exposed top screen gets onAppear again. When the stack empties, current_screen
		// is only reactivated, without onAppear.
		if (screenStack.Count > 0)
			screenStack.Pop().onDisappear();

		if (screenStack.Count > 0)
			screenStack.Peek().onAppear();
		else
			current_screen.gameObject.SetActive(true);
	}

	public void onDestory()
	{
	}

	public void onBackPressed()
	{
		// Back goes to the top pushed screen, otherwise to the current screen; with no screen at
		// all, the app quits with exit code 1.
		if (screenStack.Count > 0)
			screenStack.Peek().onBackPressed();
		else
		if (current_screen != null)
			current_screen.onBackPressed();
		else
			Application.Quit(1);
	}

	public void OnHomeButton()
	{
		if (screenStack.Count > 0)
		{
			screenStack.Peek().onHomeButton();
		}
		else if (current_screen != null)
		{
			current_screen.onHomeButton();

			// After the current screen handles home, a deferred change to ScreenMain is requested;
			// if ScreenMain is already current, DoGameMain's check skips the swap.
			if (Screenton<ScreenMain>.Instance != null)
				current_screen.screenContainer.changeScreen(Screenton<ScreenMain>.Instance, "Logo pressed()");
		}
	}

	public Screen getCurrentScreen()
	{
		return current_screen;
	}

	public Screen getNextScreen()
	{
		return next_screen;
	}

	public void billingSetWaitScreen(bool set)
	{
	}

	public void billingAlert(String message)
	{
		Log.d(TAG, "Showing billingAlert dialog: " + message);
	}

	public void billingComplain(String message, Purchase purchase)
	{
		Log.i(TAG, message + (purchase!=null?", purchase="+purchase.toSimpleLine():""));
		billingAlert(message);
		billingComplainInternal(message, purchase);
	}

	public void billingComplain(String message, List<Purchase> purchaseList)
	{
		Log.i(TAG, message + ((purchaseList!=null) ? (", purchaseList.size()=" + purchaseList.Count) : ""));

		billingAlert(message);

		if (purchaseList != null)
		{
		    foreach (Purchase purchase in purchaseList)
		    {
		        billingComplainInternal(message, purchase);
		    }
		}

	}

	private void billingComplainInternal(String message, Purchase purchase)
	{
	}

	public void billingConsumeFinished(String itemType, String sku, String orderID)
	{
		// Every finished consumption is reported to the server as "succ"; savePurchaseToServer
		// returns without doing anything when there is no login result.
		savePurchaseToServer("succ", itemType, sku, orderID);
	}

	public void billingUpdateUi () {
	}

	// 구글/네이버/앱아이디 로그인시 처리 
	public void gloginRefresh()
	{
		// Uses the stored email as both email and name, and does nothing when no email is known.
		if (glogin != null && GLogin.googleEmail != null)
		{
			gloginRefresh(true, GLogin.googleEmail, GLogin.googleEmail, "학습기간 조회중...");
		}
	}

	public void gloginRefresh(bool? isSignedIn, String googleEmail, String googleName, String waitingMsg)
	{
		Log.i(TAG, "1) gloginRefresh(" + isSignedIn + ")");
		// isSignedIn has three states: true saves the login, false signs out, and null is treated
		// as an error that only clears the login result.
		if (isSignedIn.HasValue && isSignedIn.Value)
		{
			Log.i(TAG, "2) signin processing...");
			if (googleEmail == null)
			{
				Log.i(TAG, "3) no google login info...");

				// Picks the label for the toast from ScreenMain's login type, covering two named
				// types and a fallback; no server call is made.
				string loginTypeName = Screenton<ScreenMain>.Instance.GoogleLogin == ScreenMain.LoginType.Google ? "구글" : (Screenton<ScreenMain>.Instance.GoogleLogin == ScreenMain.LoginType.Naver ? "네이버" : "애플");
				Screenton<ScreenMain>.Instance.showToast(loginTypeName + " 로그인 정보를 가져올수 없습니다. 로그아웃후에 로그인을 다시 해주세요.", true);
				return;
			}
			GameData.setFullNotice(waitingMsg);
			saveLoginToServer(googleEmail, googleName);

		}
		else if (isSignedIn.HasValue && !isSignedIn.Value)
		{
			// With a logout command set, the login result is cleared and the main screen refreshed
			// only in the callback, and only for an M00Header reply. logoutCMD resets right away,
			// so a second sign-out before that reply takes the local path below.
			if (logoutCMD != M00Header.CMD.EXIT)
			{
				AppComm.getResponse(new NewRequest(new M00Header(logoutCMD)), (result) =>
				{
					if (result is M00Header)
					{
						resultSaveLogin = null;
						Log.i(TAG, "2) signout processed");

						Screenton<ScreenMain>.Instance.refresh(false);
					}
				});
				logoutCMD = M00Header.CMD.EXIT;
				return;
			}

			resultSaveLogin = null;
			Log.i(TAG, "2) signout processed");

			Screenton<ScreenMain>.Instance.refresh(false);
		}
		else
		{
			resultSaveLogin = null;
			Log.i(TAG, "3) login error");
		}
	}

	//구글/네이버/애플로그인
	public void saveLoginToServer(String googleEmail, String googleName)
	{
		// The elapsed time between this point and the callback is logged as a TimeSpan in its
		// default format.
		DateTime t1 = System.DateTime.Now;
		Log.i(TAG, "saveLoginToServer... call start");

		AppCommGoogle.getResultGoogleLogin(
			googleEmail,
			googleName,
			result =>
			{
				// With deviceLogin set, the result is discarded and resultSaveLogin keeps its
				// previous value, but screen routing and billing still run.
				if (!GLogin.deviceLogin)
				{
					GameMain.resultSaveLogin = result;
					Log.i(TAG, "saveLoginToServer... call end");

					DateTime t2 = System.DateTime.Now;
					Log.d(TAG, "resultSaveLogin takes " + (t2 - t1).ToString() + "ms");
					Log.d(TAG,
					      "\tuseridx=" + GameMain.resultSaveLogin.getUseridx() + ", leftDay=" +
					      GameMain.resultSaveLogin.getLeftDay() + ")");
				}

				if (Screenton<ScreenLoginPurchase>.Instance != null)
					Screenton<ScreenLoginPurchase>.Instance.subMenu = ScreenLoginPurchase.SubMenu.DEFAULT;

				// If ScreenMain is current, it is refreshed directly. Otherwise it is flagged for
				// a forced refresh and requested as the next screen; from the intro screen only
				// the flag is set.
				if (Screenton<ScreenMain>.Instance != null)
				{
					if (current_screen == Screenton<ScreenMain>.Instance)
					{
						Screenton<ScreenMain>.Instance.refresh(false);
					}
					else if (current_screen != null)
					{
						Screenton<ScreenMain>.Instance.forceRefresh = true;
						if (current_screen != Screenton<ScreenIntro>.Instance)
							current_screen.screenContainer.changeScreen(Screenton<ScreenMain>.Instance,
							                                            "saveLoginToServer()");
					}
				}

				// Runs after each login result, so purchases are checked once a user index may
				// exist for reporting them.
				SetBilling();
			}
		);

		// Runs once getResultGoogleLogin returns, outside the callback, and removes the notice set
		// in gloginRefresh.
		GameData.removeFullNotice();

	}

	/// <summary>
	/// Follows the same result handling as saveLoginToServer. It additionally stores id, nick and
	/// icon in GLogin, persists the login type and a JSON UserInfo in PlayerPrefs, and sets
	/// googleEmailFirst.
	/// </summary>
	public void groupLoginToServer(String id, String password, String originID, String nick, String icon)
	{
		DateTime t1 = System.DateTime.Now;
		Log.i(TAG, "saveLoginToServer... call start");

		AppCommGoogle.getResultGroupLogin(
			id, password, originID, nick, icon,
			result =>
			{
				if (!GLogin.deviceLogin)
				{
					// The assignment expression stores id in GLogin.googleEmail and passes the
					// same value to setUserId.
					GameData.setUserId(GLogin.googleEmail = id);
					GLogin.googleName = nick;
					GLogin.icon = icon;
					GameMain.resultSaveLogin = result;
					Log.i(TAG, "saveLoginToServer... call end");

					DateTime t2 = System.DateTime.Now;
					Log.d(TAG, "resultSaveLogin takes " + (t2 - t1).ToString() + "ms");
					Log.d(TAG,
					      "\tuseridx=" + GameMain.resultSaveLogin.getUseridx() + ", leftDay=" +
					      GameMain.resultSaveLogin.getLeftDay() + ")");

					PlayerPrefs.SetString("logintype", ScreenMain.LoginType.Dorlebex.ToString().ToLower());

					var userInfo = new GLogin.UserInfo();
					userInfo.google_name = nick;
					userInfo.google_email = id;
					userInfo.originID = originID;

					PlayerPrefs.SetString("LogInfoPref", JsonUtility.ToJson(userInfo));

					Screenton<ScreenMain>.Instance.SetLogin();
				}

				if (Screenton<ScreenLoginPurchase>.Instance != null)
					Screenton<ScreenLoginPurchase>.Instance.subMenu = ScreenLoginPurchase.SubMenu.DEFAULT;

				if (Screenton<ScreenMain>.Instance != null)
				{
					if (current_screen == Screenton<ScreenMain>.Instance)
					{
						Screenton<ScreenMain>.Instance.refresh(false);
					}
					else if (current_screen != null)
					{
						Screenton<ScreenMain>.Instance.forceRefresh = true;
						if (current_screen != Screenton<ScreenIntro>.Instance)
							current_screen.screenContainer.changeScreen(Screenton<ScreenMain>.Instance,
							                                            "saveLoginToServer()");
					}
				}

				SetBilling();
				// Runs even with deviceLogin set; it falls back to the name when the email is null
				// or empty, e.g. email "" and name "N" give "N".
				GLogin.googleEmailFirst = (GLogin.googleEmail == null || GLogin.googleEmail.Equals(""))
					? GLogin.googleName
					: GLogin.googleEmail;
			}
		);

		GameData.removeFullNotice();
	}

	public void SetBilling()
	{
		// If initialization leaves the manager uninitialized, no purchase query or check follows.
		if (!Scenegleton<UnityPlugin.BillingManager>.Instance.Initialized)
		{
			Scenegleton<UnityPlugin.BillingManager>.Instance.Initialize(() =>
			                                                                {
				                                                                if (Scenegleton<UnityPlugin.BillingManager>.Instance.Initialized)
					                                                                Scenegleton<UnityPlugin.BillingManager>.Instance.QueryPurchases(() =>
					                                                                                                                                {
						                                                                                                                                CheckPurchased();
					                                                                                                                                });
			                                                                });
		}
		else
		{
			CheckPurchased();
		}
	}

	public void CheckPurchased()
	{
		// Only the first non-null purchased item is reported, after which the method returns. Its
		// productID is passed as both item type and sku, and its payload (or "" when null) as the
		// order ID. With zero purchases, the purchase is finished immediately.
		if (Scenegleton<UnityPlugin.BillingManager>.Instance.PurchasedCount > 0)
		{
			for (int i = 0; i < Scenegleton<UnityPlugin.BillingManager>.Instance.PurchasedCount; i++)
			{
				UnityPlugin.BillingManager.Purchased item = Scenegleton<UnityPlugin.BillingManager>.Instance.GetPurchased(i);
				if (item != null)
				{
					Singleton<GameMain>.Instance.billingConsumeFinished(item.productID, item.productID,
					                                                    item.payload == null ? "" : item.payload);
					return;
				}
			}
		}
		else
			Scenegleton<UnityPlugin.BillingManager>.Instance.FinishPurchase();
	}

	private void savePurchaseToServer(String purResult, String itemType, String sku, String orderID)
	{
		// resultSaveLogin != null 인지 체크해주세요...
		if (resultSaveLogin == null || glogin == null)
		{
			return;
		}

		Log.i(TAG,
		      "savePurchaseToServer(useridx=" + resultSaveLogin.getUseridx() + ", appname=book7" + ", purResult=" + purResult +
		      ", itemType=" + itemType + ", sku=" + sku + ", orderID=" + orderID + ", googleEmail=" + GLogin.googleEmail +
		      ", googleName=" + GLogin.googleName + ", device=" + AppConfig.getDevice() + ")");

		try
		{
			AppCommGoogle.getResultGooglePurchase(
			    resultSaveLogin.getUseridx(), "book7", purResult, itemType, sku, orderID,
			    GLogin.googleEmail, GLogin.googleName, AppConfig.getDevice(),
			    result =>
			    {
			    	Log.d(TAG, "result=>" + result);
			    	
			    	// Whatever the result content, the sku is marked provided and the purchase
			    	// finished. Then a non-MC100 sku re-saves the login to refresh its data, while
			    	// an MC100 sku changes ScreenMillion's state.
			    	Scenegleton<UnityPlugin.BillingManager>.Instance.Provided(sku);
	                Scenegleton<UnityPlugin.BillingManager>.Instance.FinishPurchase();
	                
			        if (!Singleton<BillingControl>.Instance.isMC100(sku))
			        {
			            saveLoginToServer(GLogin.googleEmail, GLogin.googleName);
			        }
			        else
			        {
			            if(Screenton<ScreenMillion>.Instance != null)
			                Screenton<ScreenMillion>.Instance.ChangeState(ScreenMillion.State.State);
			        }
			    }
			);
		}
		catch (IOException x)
		{
			Log.e(TAG, "******************ERROR******************");
			Log.e(TAG, x.Message);
		}
	}

	
	/// <summary>
	/// One server alarm. buttons maps each button's name attribute to that button's other
	/// attributes, such as label, inputtitle and inputlabel.
	/// </summary>
	private class Alarm
	{
		public int idx;
		public string title;
		public string text;
		public Dictionary<string, Dictionary<string, string>> buttons = new Dictionary<string, Dictionary<string, string>>();
	}

	public void GetAlarm()
	{
		AppComm.getResponse(new NewRequest(new A01Header()), (header) =>
		                                                     {
			                                                     if (header is A01Header)
			                                                     {
				                                                     SetAlarm(header as A01Header);
			                                                     }
		                                                     });
	}

	Queue<Alarm> alarms = new Queue<Alarm>();

	public void SetAlarm(A01Header alarmHeader)
	{
		// A null node list leaves the queue untouched. Otherwise the queue is replaced, nodes
		// without alarmidx are skipped, "=n" in the text becomes a newline, and the first alarm is
		// shown.
		if (alarmHeader.AlarmNodeList != null)
		{
			alarms.Clear();
			for (int i = 0; i < alarmHeader.AlarmNodeList.Count; i++)
			{
				var node = alarmHeader.GetChildNode(alarmHeader.AlarmNodeList, i);
				if (node != null)
				{
					var alarmidx = alarmHeader.GetIntegerValue(node, "alarmidx");
					if (alarmidx != null)
					{
						var alarm = new Alarm();
						alarm.idx = alarmidx.Value;
						alarm.title = alarmHeader.GetStringValue(node, "title");
						alarm.text = alarmHeader.GetStringValue(node, "text").Replace("=n", "\n");
						XmlNodeList btnNodeList = alarmHeader.GetNodeListValue(node, "btn");
						for (int j = 0; j < btnNodeList.Count; j++)
						{
							XmlNode btnNode = alarmHeader.GetChildNode(btnNodeList, j);
							string name = "";
							// Attributes are read in order: a name attribute starts a new entry,
							// and later attributes go into it. For example, name="ok" label="OK"
							// gives buttons["ok"]["label"] = "OK".
							for (int k = 0; k < btnNode.Attributes.Count; k++)
							{
								if (btnNode.Attributes[k].Name == "name")
								{
									name = btnNode.Attributes[k].Value;
									alarm.buttons[name] = new Dictionary<string, string>();
								}
								else
								{
									alarm.buttons[name][btnNode.Attributes[k].Name] = btnNode.Attributes[k].Value;
								}
							}
						}
						alarms.Enqueue(alarm);
					}
				}
			}
			DoAlarm();
		}
	}

	void DoAlarm()
	{
		// Only the head alarm is shown. It stays queued until AfterDoneAlarm dequeues it, so
		// dialogs appear one at a time.
		if (alarms.Count > 0)
		{
			var alarm = alarms.Peek();
			var buttons = new List<KeyValuePair<string, Dictionary<string, string>>>(alarm.buttons);
			if (buttons.Count == 1)
			{
				Scenegleton<Dialog2>.Instance.OK(alarm.title, alarm.text, buttons[0].Value["label"], () =>
                {
					DoneAlarm(alarm.idx, buttons[0].Key, "");
				});
			}
			else if (buttons.Count == 2)
			{
				// typeString is the title text before the marker word, or "" when the marker is
				// absent. nick is the text before the last marker in the body, or the whole text.
				// Both feed the follow-up messages.
				int idx = alarm.title.IndexOf("추가를");
				string typeString = idx == -1 ? "" : alarm.title.Substring(0, idx);

				int lastIdx = alarm.text.LastIndexOf("님께서");
				string nick = lastIdx == -1 ? alarm.text : alarm.text.Substring(0, lastIdx);

				Scenegleton<Dialog2>.Instance.YesNo(alarm.title, alarm.text, buttons[0].Value["label"], buttons[1].Value["label"],
					() =>
					{
						// If the first button carries both inputtitle and inputlabel, a popup
						// prefilled with nick collects the value to send. After the reply, the
						// learner popup and a native confirmation appear, and accepting advances
						// the queue. Otherwise an empty value is sent and the queue advances
						// directly.
						if (buttons[0].Value.ContainsKey("inputtitle"))
						{
							if (buttons[0].Value.ContainsKey("inputlabel"))
							{
								Scenegleton<Dialog2>.Instance.PopupLearnerNick(buttons[0].Value["inputtitle"], buttons[0].Value["inputlabel"], nick, (input) =>
								{
									DoneAlarm(alarm.idx, buttons[0].Key, input, () => {
										Scenegleton<Dialog2>.Instance.PopupAddLearner(User.TYPE.NONE);
										Scenegleton<NativePlugin>.Instance.Accept(nick + " " + typeString + "이 추가 되었습니다.", "확인", AfterDoneAlarm);
									});
								});
							}
							else DoneAlarm(alarm.idx, buttons[0].Key, "");
						}
						else DoneAlarm(alarm.idx, buttons[0].Key, "");
					},
					() =>
					{
						// Declining sends an empty value, then shows an OK dialog whose
						// confirmation advances the queue.
						DoneAlarm(alarm.idx, buttons[1].Key, "", () => {
							Scenegleton<Dialog2>.Instance.OK("알림", nick + "님의\n" + typeString + "추가 신청을 거절하셨습니다.", "확인", AfterDoneAlarm);
						});
					}
				);
			}
		}
	}

	void AfterDoneAlarm()
	{
		alarms.Dequeue();
		DoAlarm();
	}

	/// <summary>
	/// Only an A02Header reply moves on: to after when it is given, otherwise straight to
	/// AfterDoneAlarm. Any other reply leaves the alarm at the head of the queue.
	/// </summary>
	void DoneAlarm(int alarmidx, string btnname, string btnvalue, System.Action after = null)
	{
		AppComm.getResponse2(new NewRequest(new A02Header(alarmidx, btnname, btnvalue)), (result) =>
		{
			if (result is A02Header)
			{
				if (after == null)
				{
					AfterDoneAlarm();
				}
				else
					after();
			}
		});
	}
}
