// Stand-in for Unity's Android bridge (AndroidJavaClass / AndroidJavaObject) and for the game's
// Android activity behind UnityPlayer.currentActivity: the Java side (ads, billing, notifications,
// analytics, storage) is another program, so this small replacement keeps its state for real.
// Billing answers unpaid: no purchase ever completes and nothing here sends onPurcaseSuccess.
// No full-screen ad is ever ready. Its values persist in activity.txt beside the PlayerPrefs file.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		internal object target;

		/// <summary>
		/// The method is found on a C# object by its name alone; Unity instead calls a Java method
		/// through JNI, chosen by its name and argument types.
		/// </summary>
		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return (T)Convert.ChangeType(Invoke(methodName, args), typeof(T)); }

		object Invoke(string methodName, object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(methodName);
			if (m == null) throw new MissingMethodException("the activity has no method " + methodName);
			return m.Invoke(target, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		internal static UnityPlayerActivity activity;
		readonly string className;

		public AndroidJavaClass(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new()
		{
			// Only UnityPlayer's currentActivity resolves here, and any other class or static
			// field gives null; Unity can reach any Java class and static field.
			if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity") return null;
			// One activity object is created on the first request and then shared by every
			// AndroidJavaClass until EngineHost.Reset clears it.
			if (activity == null) activity = new UnityPlayerActivity();
			T o = new T();
			o.target = activity;
			return o;
		}
	}

	/// <summary>The activity's side of every call Platform.cs makes.</summary>
	public class UnityPlayerActivity
	{
		const string File = "activity.txt";
		readonly Dictionary<string, string> saved = PlayerPrefs.ReadFile(File);
		/// <summary>Notifications waiting: id to (delay, title, text).</summary>
		public readonly Dictionary<int, string[]> notifications = new Dictionary<int, string[]>();
		public readonly List<string> log = new List<string>();
		public bool fullScreenSmallShowing, featureViewShowing;

		long Get(string key) { string s; return saved.TryGetValue(key, out s) ? long.Parse(s) : 0; }
		void Set(string key, long value) { saved[key] = value.ToString(); PlayerPrefs.WriteFile(File, saved); }
		void Note(string what) { log.Add(what); Debug.Log("activity: " + what); }
		static int Today { get { DateTime d = DateTime.Now; return d.Year * 10000 + d.Month * 100 + d.Day; } }

		public bool isUnityAndroidConnectSuccess() { return true; }
		public float internalGetLeftTime() { return 0; }
		public void internalDisableFeatureScreen() { Note("feature screen disabled"); }
		public void internalHideFakeLoading() { Note("fake loading hidden"); }

		public void internalShowFullScreenSmall() { Note("full screen ad asked, none ready"); }
		public void internalShowFullScreenExitSmall() { Note("exit ad asked, none ready"); }
		public void internalHideFullScreenSmall() { fullScreenSmallShowing = false; }
		public bool internalIsFullScreenSmallShowing() { return fullScreenSmallShowing; }
		public bool internalIsFulScreenSmallReady() { return false; }
		public void internalShowFeatureView(int position) { featureViewShowing = true; }
		public void internalHideFeatureView() { featureViewShowing = false; }
		public void internalSetAdFreeTrue() { Set("adFree", 1); }
		public bool internalGetAdFree() { return Get("adFree") == 1; }

		public void internalSetNotification(int id, int hasGetReward, long delay, string title, string message)
		{
			notifications[id] = new string[] { delay.ToString(), title, message };
			Note("notification " + id + " in " + delay + ": " + message);
		}
		public void internalCancelNotification(int id) { notifications.Remove(id); }

		public void internalMoreGames() { Note("more games opened"); }
		public void internalDirectToMarket() { Note("market opened"); }
		public void internalQuitGame() { Note("quit"); }

		public int internalGetGoldAmounts() { return (int)Get("gold"); }
		public void internalSaveGoldAmounts(int gold) { Set("gold", gold); }
		public int internalGetMoneyAmounts() { return (int)Get("money"); }
		public void internalSaveMoneyAmounts(int money) { Set("money", money); }

		/// <summary>An offline phone (environment variable PHONE_OFFLINE=1) can't show the daily bonus.</summary>
		public bool internalCanShowBonus() { return Environment.GetEnvironmentVariable("PHONE_OFFLINE") != "1"; }
		public bool internalReadHasGetTodayBonus() { return Get("bonusDate") == Today; }
		/// <summary>Day of the 7-day cycle: it moves on with each day taken and starts again after a missed day.</summary>
		public int internalGetDailyBonusDay()
		{
			long last = Get("bonusDate");
			if (last == Today) return (int)(Get("bonusDay") + 6) % 7;
			DateTime yesterday = DateTime.Now.AddDays(-1);
			return last == yesterday.Year * 10000 + yesterday.Month * 100 + yesterday.Day ? (int)Get("bonusDay") : 0;
		}
		public void internalSaveDailyBonus()
		{
			if (internalReadHasGetTodayBonus()) return;
			Set("bonusDay", (internalGetDailyBonusDay() + 1) % 7);
			Set("bonusDate", Today);
		}

		public void internalSaveTimeLimitedOffer(int complete)
		{
			Set("offerStart", complete == 1 ? 0 : DateTimeOffset.Now.ToUnixTimeSeconds());
		}
		/// <summary>Seconds left of the 24-hour offer started last, -1 when none runs.</summary>
		public int internalGetRemainLimitedTime()
		{
			long start = Get("offerStart");
			if (start == 0) return -1;
			return (int)Math.Max(-1, 86400 - (DateTimeOffset.Now.ToUnixTimeSeconds() - start));
		}

		public void creatBilling() { Note("billing ready"); }
		public void callBilling(int id) { Note("purchase of product_" + (id + 1) + " not paid"); }

		public void flurryEvent_onTutorial(int tutorialType) { Note("event tutorial " + tutorialType); }
		public void flurryEvent_onEnterGame(int level) { Note("event enter game " + level); }
		public void flurryEvent_onGameVictory(int level) { Note("event victory " + level); }
		public void flurryEvent_onGameFail(int level) { Note("event fail " + level); }
		public void flurryEvent_onRetry(int level) { Note("event retry " + level); }
		public void flurryEvent_onExit(int level) { Note("event exit " + level); }
		public void flurryEvent_onIterm(int itermID) { Note("event item " + itermID); }
		public void flurryEvent_onGetDailyReward(int day) { Note("event daily reward " + day); }
		public void flurryEvent_onSale() { Note("event sale"); }
		public void flurryEvent_onPlayerLevel(int playerLevel) { Note("event player level " + playerLevel); }
		public void flurryEvent_onMaintenance(int isPassenger, int planeID) { Note("event maintenance " + isPassenger + " " + planeID); }
		public void flurryEvent_onBuyPlane(int isPassenger, int planeID) { Note("event buy plane " + isPassenger + " " + planeID); }
		public void flurryEvent_onPlaneLevel(int isPassenger, int planeID, int planeLevel) { Note("event plane level " + isPassenger + " " + planeID + " " + planeLevel); }
	}
}
