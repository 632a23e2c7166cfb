/*
 * Tests purchases end to end. The constructor resets the store and the purchaser's static
 * initialised flag. It then starts a GccServer on a free loopback port and maps the host the
 * internet check pings to it. Removing or restoring that mapping therefore switches whether the
 * ping is answered. Shop builds the purchaser with its internet check plus the wait alert, Buy
 * taps a purchase button, and each fact waits for Purchaser.isInitialized before buying. Store.Pay
 * precedes each buy that should be granted, and AppInfo shows what each buy granted.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Billing;
using UnityEngine;
using Xunit;

// Purchases on the billing stand-in. The internet check pings its fixed host, mapped here to a GCC server
// stand-in on a free loopback port.
public class PurchaseTests : EngineTest, IDisposable {
	const string PingedHost = "www.apple.com";
	readonly GccServer pinged;

	public PurchaseTests() {
		Store.Reset();
		// The flag is static, so it is cleared here; otherwise an earlier test's initialisation
		// would carry over.
		Purchaser.isInitialized = false;
		// Port 0 lets the OS pick any free port; the listener is stopped at once and only the
		// number is kept for the server.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		pinged = new GccServer(port, "{}");
		EngineHost.hosts[PingedHost] = "http://127.0.0.1:" + port;
		// The bundled config: the GCC handlers' server is not running.
		GccTests.Start();
	}

	/// <summary>
	/// Drops the host mapping and the server so later tests do not inherit them.
	/// </summary>
	public void Dispose() {
		EngineHost.hosts.Remove(PingedHost);
		pinged.Dispose();
	}

	// The purchase manager with the internet check, and the wait alert.
	static Transform Shop() {
		new GameObject("Purchaser", typeof(Purchaser), typeof(InternetChecker));
		GameObject go = Inactive("Wait alert");
		// The alert's root is its own transform; the facts read its localScale, one while waiting
		// and zero once hidden.
		go.AddComponent<WaitAlert>().root = go.transform;
		go.SetActive(true);
		return go.transform;
	}

	static GameObject Buy(int id, typeButton type = typeButton.Normal) {
		PurchaseClick button = new GameObject("Buy " + id).AddComponent<PurchaseClick>();
		button.buyId = id;
		button.currentType = type;
		// The tap returns at once, so the wait and any grant show only after the fact runs frames.
		EngineHost.Tap(button);
		return button.gameObject;
	}

	[Fact]
	public void ABuyShowsTheWaitAndGrantsOnlyWhatTheStoreWasMadeToPayFor() {
		Transform wait = Shop();
		GameObject removeAds = new GameObject("Remove ads", typeof(PurchaseDisabler));
		// RunUntil returns false if initialisation never finishes, which fails the fact before any
		// buy.
		Assert.True(EngineHost.RunUntil(() => Purchaser.isInitialized));
		int disabled = 0;
		GameEventManager.Alert heard = () => disabled++;
		GameEventManager.disableAds += heard;
		try {
			// This first buy is unpaid: the wait shows, hides after two seconds, and ads stay on.
			Buy(0);
			Assert.Equal(Vector3.one, wait.localScale);
			EngineHost.Run(2f);
			Assert.Equal(Vector3.zero, wait.localScale);
			Assert.Equal(0, AppInfo.GetNoAds());
			Assert.True(removeAds.activeSelf);

			// Paid, the same ID removes ads: the flag becomes 1, disableAds fires once and the
			// PurchaseDisabler object deactivates.
			Store.Pay();
			Buy(0);
			EngineHost.Run(2f);
			Assert.Equal(1, AppInfo.GetNoAds());
			Assert.Equal(1, disabled);
			Assert.False(removeAds.activeSelf);

			// ID 2 adds 1500 gold to the starting 250, the same 1500 the chest value text shows.
			Store.Pay();
			Buy(2);
			EngineHost.Run(2f);
			Assert.Equal(250 + 1500, AppInfo.GetGold());
		} finally {
			GameEventManager.disableAds -= heard;
		}
	}

	[Fact]
	public void TheChristmasThemesAdsButtonShowsTheCatWindowInsteadOfBuying() {
		Transform wait = Shop();
		Assert.True(EngineHost.RunUntil(() => Purchaser.isInitialized));
		// Theme 1 with a Christmas-type button raises showCatChristmas and shows no wait; a normal
		// button with the same ID still shows it.
		AppInfo.SetTheme(1);
		bool cat = false;
		GameEventManager.Alert show = () => cat = true;
		GameEventManager.showCatChristmas += show;
		try {
			Buy(0, typeButton.Christmas);
			Assert.True(cat);
			Assert.Equal(Vector3.zero, wait.localScale);
			Buy(0);
			Assert.Equal(Vector3.one, wait.localScale);
		} finally {
			GameEventManager.showCatChristmas -= show;
		}
	}

	[Fact]
	public void RestoreShowsTheWaitAndGivesBackOnlyAPaidRemovalOfAds() {
		Transform wait = Shop();
		Assert.True(EngineHost.RunUntil(() => Purchaser.isInitialized));
		GameObject restore = new GameObject("Restore", typeof(RestorePurchasesClick));
		EngineHost.Tap(restore);
		Assert.Equal(Vector3.one, wait.localScale);
		EngineHost.Run(2f);
		Assert.Equal(Vector3.zero, wait.localScale);
		Assert.Equal(0, AppInfo.GetRestorePurchases());

		// Bought on this account, then the game's data is gone: the gold pack stays spent.
		Store.Pay();
		Buy(0);
		Store.Pay();
		Buy(3);
		EngineHost.Run(2f);
		// After the data is wiped, restoring returns the paid ad removal (ID 0) but not the gold
		// pack (ID 3), so gold is back to 250.
		AppInfo.DeleteAllData();
		EngineHost.Tap(restore);
		EngineHost.Run(2f);
		Assert.Equal(1, AppInfo.GetNoAds());
		Assert.Equal(1, AppInfo.GetRestorePurchases());
		Assert.Equal(250, AppInfo.GetGold());
	}

	[Fact]
	public void WithoutTheNetworkABuyShowsTheNoInternetAlertThatItsCloseButtonCloses() {
		// Set before Shop so the check never sees a network.
		EngineHost.internetReachability = NetworkReachability.NotReachable;
		Transform wait = Shop();
		GameObject close = new GameObject("Close", typeof(NoInternetAlertClose));
		bool shown = false;
		Purchaser.Alert show = () => shown = true;
		NoInternetAlertClose.CloseClick hide = () => shown = false;
		Purchaser.showNoInternet += show;
		NoInternetAlertClose.closeClick += hide;
		try {
			// Three seconds let the check run and fail before the buy.
			EngineHost.Run(3f);
			Buy(1);
			Assert.True(shown);
			Assert.Equal(Vector3.zero, wait.localScale);
			EngineHost.Tap(close);
			Assert.False(shown);
		} finally {
			Purchaser.showNoInternet -= show;
			NoInternetAlertClose.closeClick -= hide;
		}
	}

	[Fact]
	public void ThePackValueTextsShowTheConfigsValues() {
		// Each label is filled from the config on its first frame.
		UILabel bag = new GameObject("Bag", typeof(UILabel), typeof(BagOfGoldValueText)).GetComponent<UILabel>();
		UILabel chest = new GameObject("Chest", typeof(UILabel), typeof(ChestOfGoldValueText)).GetComponent<UILabel>();
		UILabel treasure = new GameObject("Treasure", typeof(UILabel), typeof(TreasureOfGoldValueText)).GetComponent<UILabel>();
		EngineHost.Frame();
		Assert.Equal(new[] { "500", "1500", "5000" }, new[] { bag.text, chest.text, treasure.text });
	}

	[Fact]
	public void TheInternetCheckInitialisesThePurchaserOnceThePingIsAnswered() {
		EngineHost.internetReachability = NetworkReachability.NotReachable;
		Shop();
		EngineHost.Run(3f);
		Assert.False(Purchaser.isInitialized);

		// Reachable, but the pinged host does not answer.
		EngineHost.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		string address = EngineHost.hosts[PingedHost];
		// With the mapping gone the ping gets no answer, so within one second nothing initialises
		// and internetOn stays false.
		EngineHost.hosts.Remove(PingedHost);
		Assert.False(EngineHost.RunUntil(() => Purchaser.isInitialized, 1f));
		Assert.False(InternetChecker.internetOn);

		// Restoring the mapping lets a later ping succeed, which initialises the purchaser and
		// sets internetOn.
		EngineHost.hosts[PingedHost] = address;
		Assert.True(EngineHost.RunUntil(() => Purchaser.isInitialized));
		Assert.True(InternetChecker.internetOn);
	}
}
