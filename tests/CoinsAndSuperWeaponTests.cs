/*
 * Checks the coins label, the shop's bonus packs, the battle super-weapon buttons and the smaller
 * shop and battle labels. Gold and the super-weapon counts are stored in AppInfo, the counts keyed
 * by era. The events and purchases here change those values, and each label redraws from them; the
 * coins label counts up only after its counter is activated. Builders create each piece inactive,
 * fill its fields and activate it, and the test that adds static listeners removes them in a
 * finally block.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CoinsAndSuperWeaponTests : EngineTest {
	// The coins label with one other label showing the same number, and the coin sounds (the
	// cash-out clip is the seventh).
	static CoinsController CoinsLabel(out AudioSource sound) {
		// Seven clips are made because the purchase test expects coins[6] to be the last one
		// played.
		GameObject soundObject = Inactive("Coins sound");
		sound = soundObject.AddComponent<AudioSource>();
		soundObject.AddComponent<CoinsSoundPlay>().coins = Enumerable.Range(0, 7).Select(i => new AudioClip()).ToArray();
		GameObject go = Inactive("Coins");
		CoinsController coins = go.AddComponent<CoinsController>();
		coins.mainLabel = go.AddComponent<UILabel>();
		coins.otherLabels = new[] { new GameObject("Shop coins").AddComponent<UILabel>() };
		soundObject.SetActive(true);
		go.SetActive(true);
		// One frame lets the label draw the stored gold, which on a fresh start is 250.
		EngineHost.Frame();
		return coins;
	}

	/// <summary>
	/// The UILabel is added before the count component, and the sup sprite's name switches to the
	/// add name once the count reaches zero.
	/// </summary>
	static T CountLabel<T>(string name) where T : BaseCountLabel {
		GameObject go = Inactive(name);
		go.AddComponent<UILabel>();
		T label = go.AddComponent<T>();
		label.supSprite = new GameObject(name + " sprite").AddComponent<UISprite>();
		label.normalSpriteName = "normal";
		label.addSpriteName = "add";
		go.SetActive(true);
		return label;
	}

	/// <summary>
	/// Each button gets the shared BonusList, its weapon type, a price label, and the buy and use
	/// objects it toggles between.
	/// </summary>
	static BonusControllerOnGameButton GameButton(BonusList list, SuperWeaponType type) {
		GameObject go = Inactive(type + " button");
		BonusControllerOnGameButton button = go.AddComponent<BonusControllerOnGameButton>();
		button.bonusList = list;
		button.weaponType = type;
		button.priceLabel = go.AddComponent<UILabel>();
		button.buyButton = new GameObject("Buy");
		button.subButton = new GameObject("Use");
		go.SetActive(true);
		return button;
	}

	[Fact]
	public void TheCoinsLabelCountsUpToTheNewGoldAndShowsTheReactions() {
		CoinsController coins = CoinsLabel(out AudioSource sound);
		Color normal = coins.mainLabel.color;
		Assert.Equal("250", coins.mainLabel.text);

		// AddGold changes the stored gold at once, but the label keeps the old number until
		// ActivateCoinsLabelCounter.
		GameEventManager.AddGold(100);
		EngineHost.Run(0.5f);
		Assert.Equal(350, AppInfo.GetGold());
		Assert.Equal("250", coins.mainLabel.text);
		GameEventManager.ActivateCoinsLabelCounter();
		// After 0.3 s the shown number is partway (between 260 and 300); it reaches 350 on both
		// labels by the end, with a coin sound played more than ten times.
		EngineHost.Run(0.3f);
		Assert.InRange(int.Parse(coins.mainLabel.text), 260, 300);
		EngineHost.Run(10f);
		Assert.Equal("350", coins.mainLabel.text);
		Assert.Equal("350", coins.otherLabels[0].text);
		Assert.True(sound.played.Count > 10);

		// The reaction colours both labels (green for true, red for false) and returns them to the
		// original colour within 0.3 s.
		GameEventManager.SendCoinsLabelReaction(true);
		Assert.Equal(Color.green, coins.mainLabel.color);
		Assert.Equal(Color.green, coins.otherLabels[0].color);
		GameEventManager.SendCoinsLabelReaction(false);
		Assert.Equal(Color.red, coins.mainLabel.color);
		EngineHost.Run(0.3f);
		Assert.Equal(normal, coins.mainLabel.color);
		EngineHost.Run(1f);
		Assert.Equal(normal, coins.mainLabel.color);
		Assert.Equal(normal, coins.otherLabels[0].color);
	}

	[Fact]
	public void BuyingAPackTakesItsPriceAndAddsToThatErasCountOrShowsTheBadReaction() {
		// Era 2 is current with zero bombs; era 1 is expected to stay at 2 after the purchase, so
		// only the pack's own era changes.
		AppInfo.SetLevel(2);
		AppInfo.SetBombsCount(2, 0);
		CoinsController coins = CoinsLabel(out AudioSource sound);
		SuperbombCountLabel battleLabel = CountLabel<SuperbombCountLabel>("Bombs");
		GameObject go = Inactive("Superbomb pack, era 2");
		BonusViewController pack = go.AddComponent<BonusViewController>();
		pack.bonusList = new GameObject("Bonuses").AddComponent<BonusList>();
		pack.weaponType = SuperWeaponType.Superbomb;
		pack.epochID = 2;
		pack.iconBonus = go.AddComponent<UITexture>();
		pack.countLabel = new GameObject("Count").AddComponent<UILabel>();
		pack.priceLabel = new GameObject("Price").AddComponent<UILabel>();
		pack.amountLabel = new GameObject("Amount").AddComponent<UILabel>();
		pack.bgNormal = new GameObject("Normal");
		pack.bgZero = new GameObject("Zero");
		pack.bgAdd = new GameObject("Add");
		pack.showAdd = true;
		go.SetActive(true);
		EngineHost.Frame();
		// The pack shows a price of 100 for +3 bombs; with zero owned, the zero and add
		// backgrounds show instead of the normal one.
		Assert.Equal("100", pack.priceLabel.text);
		Assert.Equal("+3", pack.amountLabel.text);
		Assert.Equal("0", pack.countLabel.text);
		Assert.NotNull(pack.iconBonus.mainTexture);
		Assert.True(pack.bgZero.activeSelf && pack.bgAdd.activeSelf && !pack.bgNormal.activeSelf);

		// Buying takes 100 from 250 and adds 3 to era 2. The pack and battle count labels update
		// at once, and the coins label catches up after 0.3 s, ending on the seventh coin clip.
		pack.BuyBonus();
		Assert.Equal(150, AppInfo.GetGold());
		Assert.Equal(3, AppInfo.GetBombsCount(2));
		Assert.Equal(2, AppInfo.GetBombsCount(1));
		Assert.Equal("3", pack.countLabel.text);
		Assert.Equal("3", battleLabel.GetComponent<UILabel>().text);
		Assert.True(pack.bgNormal.activeSelf && !pack.bgZero.activeSelf && !pack.bgAdd.activeSelf);
		EngineHost.Run(0.3f);
		Assert.Equal("150", coins.mainLabel.text);
		Assert.Same(CoinsSoundPlay.instance.coins[6], sound.played.Last());

		// With 99 gold, one short of the price, nothing is bought and the coins label turns red.
		AppInfo.SetGold(99);
		pack.BuyBonus();
		Assert.Equal(99, AppInfo.GetGold());
		Assert.Equal(3, AppInfo.GetBombsCount(2));
		Assert.Equal(Color.red, coins.mainLabel.color);
	}

	[Fact]
	public void TappingASuperWeaponSpendsAChargeAndLaunchesOrElseBuysWithGoldOrRequestsAPurchase() {
		BonusList list = new GameObject("Bonuses").AddComponent<BonusList>();
		BonusControllerOnGameButton bombButton = GameButton(list, SuperWeaponType.Superbomb);
		GameButton(list, SuperWeaponType.Homing);
		GameButton(list, SuperWeaponType.Intelligence);
		SuperbombCountLabel bombs = CountLabel<SuperbombCountLabel>("Bombs");
		HomingCountLabel homings = CountLabel<HomingCountLabel>("Homings");
		new GameObject("Super force", typeof(SuperForceController));
		// After a frame, both count labels show the era 1 count of 2.
		EngineHost.Frame();
		Assert.Equal("2", bombs.GetComponent<UILabel>().text);
		Assert.Equal("2", homings.GetComponent<UILabel>().text);
		GameObject bombTap = new GameObject("Superbomb", typeof(SuperbombButClick));
		string heard = "";
		// Each launch event and the purchase request append to one string, so the asserts check
		// both which ones fired and in what order.
		GameEventManager.Alert bomb = () => heard += "bomb ", homing = () => heard += "homing ", intel = () => heard += "intel ";
		PurchaseClick.BuyClick buy = id => heard += "buy" + id + " ";
		GameEventManager.superbombLaunch += bomb;
		GameEventManager.homingLaunch += homing;
		GameEventManager.intelligenceLaunch += intel;
		PurchaseClick.buyClick += buy;
		try {
			// A tap with a charge spends one and raises that weapon's launch event: bombs go from
			// 2 to 1, intelligence to 1, and homings are untouched.
			EngineHost.Tap(bombTap);
			EngineHost.Tap(new GameObject("Intelligence", typeof(IntelligenceButClick)));
			Assert.Equal("bomb intel ", heard);
			Assert.Equal(1, AppInfo.GetBombsCount(1));
			Assert.Equal(2, AppInfo.GetHomingsCount(1));
			Assert.Equal(1, AppInfo.GetIntelligencesCount(1));
			Assert.Equal("1", bombs.GetComponent<UILabel>().text);

			// The second bomb tap spends the last charge: the label goes blank, the sup sprite
			// shows add, and the button shows the buy price of 50 in place of the use button.
			EngineHost.Tap(bombTap);
			Assert.Equal("", bombs.GetComponent<UILabel>().text);
			Assert.Equal("add", bombs.supSprite.spriteName);
			Assert.Equal("50", bombButton.priceLabel.text);
			Assert.True(bombButton.buyButton.activeSelf && !bombButton.subButton.activeSelf);

			heard = "";
			// With no charges, a tap buys with gold and raises no launch: 250 minus 50 leaves 200,
			// and the count becomes 3.
			EngineHost.Tap(bombTap);
			Assert.Equal("", heard);
			Assert.Equal(200, AppInfo.GetGold());
			Assert.Equal(3, AppInfo.GetBombsCount(1));
			Assert.Equal("3", bombs.GetComponent<UILabel>().text);
			Assert.True(bombButton.subButton.activeSelf && !bombButton.buyButton.activeSelf);

			// With only 10 gold and no homings, the tap raises buyClick with id 1 and changes
			// neither the gold nor the count.
			AppInfo.SetGold(10);
			AppInfo.SetHomingsCount(1, 0);
			EngineHost.Tap(new GameObject("Homing", typeof(HomingButClick)));
			Assert.Equal("buy1 ", heard);
			Assert.Equal(10, AppInfo.GetGold());
			Assert.Equal(0, AppInfo.GetHomingsCount(1));
		} finally {
			GameEventManager.superbombLaunch -= bomb;
			GameEventManager.homingLaunch -= homing;
			GameEventManager.intelligenceLaunch -= intel;
			PurchaseClick.buyClick -= buy;
		}
	}

	[Fact]
	public void TheRestOfTheShopAndBattlePiecesShowTheirValues() {
		AppInfo.SetDifficultyType(2);
		GameObject panel = Inactive("Super weapons");
		panel.AddComponent<SuperWeaponViewController>().superWeaponRoot = new GameObject("Root").transform;
		panel.SetActive(true);
		UILabel reward = new GameObject("Reward", typeof(UILabel), typeof(CoinAmountText)).GetComponent<UILabel>();
		GameObject homingCount = Inactive("Homing bonuses");
		homingCount.AddComponent<UILabel>();
		homingCount.AddComponent<CountBonusesItem>().currentItem = 1;
		homingCount.SetActive(true);
		GameObject star = Inactive("Get bonus");
		GetBonusButton stars = star.AddComponent<GetBonusButton>();
		stars.star1 = new GameObject("Star 1", typeof(UI2DSprite));
		stars.star2 = new GameObject("Star 2", typeof(UI2DSprite));
		stars.star1.GetComponent<UI2DSprite>().width = 100;
		star.SetActive(true);
		// The cheat object adds 9999 gold when it starts, on top of the default 250.
		new GameObject("Cheat", typeof(AddGold));
		EngineHost.Frame();
		GameEventManager.SendCoinsReward(50);

		Assert.Equal(new Vector3(1000, 40, 0), panel.GetComponent<SuperWeaponViewController>().superWeaponRoot.localPosition);
		Assert.Equal("+50", reward.text);
		Assert.Equal("10", homingCount.GetComponent<UILabel>().text);
		Assert.Equal(250 + 9999, AppInfo.GetGold());
		// The first star shrinks from 100 to 75 by 0.7 s and is back to 100 by 1.4 s, while the
		// second star stays at 100.
		EngineHost.Run(0.7f);
		Assert.Equal(75, stars.star1.GetComponent<UI2DSprite>().width);
		Assert.Equal(100, stars.star2.GetComponent<UI2DSprite>().width);
		EngineHost.Run(0.7f);
		Assert.Equal(100, stars.star1.GetComponent<UI2DSprite>().width);
	}
}
