/*
 * Plays the game through a Session, one xUnit fact per job. Each fact drives the scene with named
 * touches, swipes, taps and waits, then checks the printed screen, the log, saved preferences and
 * the state of objects. Every fact opens its Session in a using block, and some open several in
 * turn to compare launch states. A Session is made either with no arguments or with key and value
 * pairs whose keys match those read back later with Pref. Screen checks match fragments of the
 * form Name "value", and log checks look for bracketed tags such as [ads], [leaderboard],
 * [billing] and [open url].
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job of the game, played through the example's scene as a player would.
public class JobTests
{
	/// <summary>
	/// Splits the log on newlines, keeps the last line that mentions the banner and trims it, so a
	/// test sees only the latest banner state. If no line matches, Last throws
	/// InvalidOperationException and the test fails.
	/// </summary>
	static string LastBannerLine(Session s) { return s.Log.Split('\n').Last(line => line.Contains("[ads] banner")).Trim(); }

	[Fact]
	public void J1_Launch_shows_the_save_builds_the_world_and_creates_the_banner()
	{
		using (Session s = new Session())
		{
			Assert.Contains("DisplayCoinShow \"500\" | DisplayBestDistance \"BEST 0\"", s.Screen);
			Assert.True(s["Char1"].activeSelf && !s["Char2"].activeSelf);
			Assert.All(s.Private<GameObject[]>("PoolOfObstacles1"), piece => Assert.NotNull(piece));
			int[,] grid = s.Private<int[,]>("MapGridForObstacles");
			// Enumerable.Range(50, 150) covers rows 50 to 199. The three columns summed per row
			// must be non-zero somewhere in that span, while rows 0 to 49 stay empty.
			Assert.Contains(Enumerable.Range(50, 150), row => grid[0, row] + grid[1, row] + grid[2, row] > 0);
			Assert.DoesNotContain(Enumerable.Range(0, 50), row => grid[0, row] + grid[1, row] + grid[2, row] > 0);
			Assert.True(s.manager.GiftFreeImage.GetComponent<Image>().enabled);
			Assert.Contains("[ads] banner created", s.Log);
			float wagon = s.manager.mainWagonIntro.transform.position.z;
			// The intro wagon must have moved along z within one second of the menu, before any
			// play.
			s.Do("wait 1");
			Assert.NotEqual(wagon, s.manager.mainWagonIntro.transform.position.z);
		}
		// A second launch with coins 700, score 42 and currentChar 3 must show those values and
		// pick Char3 instead of Char1.
		using (Session s = new Session("coins", 700, "score", 42, "currentChar", 3))
		{
			Assert.Contains("DisplayCoinShow \"700\" | DisplayBestDistance \"BEST 42\"", s.Screen);
			Assert.True(s["Char3"].activeSelf && !s["Char1"].activeSelf);
		}
	}

	[Fact]
	public void J2_Play_lays_the_map_and_runs_the_vehicle_with_the_camera_behind()
	{
		using (Session s = new Session())
		{
			s.Do("TouchThePlayButton");
			Assert.Equal("[ads] banner hidden", LastBannerLine(s));
			Assert.True(s.manager.gui_fader.activeSelf);
			// Waits up to half a second for the run to start before measuring.
			Assert.True(s.Until(() => s.Vehicle.playerSpeed > 0f, 0.5f));
			float z = s.At.z;
			s.Do("wait 1");
			// One second at speed 8 gives about 8 units of z, so the range 7.5 to 8.5 allows for
			// frame steps.
			Assert.InRange(s.At.z - z, 7.5f, 8.5f);
			// The camera must sit 13 units behind the vehicle along z, compared to three decimal
			// places.
			Assert.Equal(s.At.z - 13f, Camera.main.transform.position.z, 3);
			// The distance shown is ((int)z - 6) / 2 with integer division. For example, z = 26.4
			// gives (26 - 6) / 2 = 10.
			Assert.Contains("DisplayDistance \"" + ((int)s.At.z - 6) / 2 + "\"", s.Screen);
			Assert.Contains(s.Private<GameObject[]>("PoolOfObstacles1"), piece => piece.transform.position.z >= 50f && Math.Abs(piece.transform.position.x) <= 1.2f);
			Assert.True(s.Private<AudioSource>("MainMusicSound").isPlaying);
			// Moving the vehicle straight to z = 120 must cause Plane2 to be placed at z = 300
			// within a quarter of a second.
			s.manager.currentCharacter.transform.position = new Vector3(s.At.x, 1f, 120f);
			s.Do("wait 0.25");
			Assert.Equal(300f, s.manager.Plane2.transform.position.z);
		}
	}

	[Fact]
	public void J3_Swipes_change_lanes_and_a_tap_jumps_a_barrier_and_a_wagon()
	{
		using (Session s = new Session())
		{
			s.Play();
			// Lanes sit at x = -1.2, 0 and 1.2. A second left swipe from the left lane leaves x
			// unchanged.
			s.Do("swipe left");
			Assert.Equal(-1.2f, s.At.x, 3);
			s.Do("swipe left");
			Assert.Equal(-1.2f, s.At.x, 3);
			// Two right swipes from -1.2 pass through 0 and end in the right lane at 1.2.
			s.Do("swipe right", "swipe right");
			Assert.Equal(1.2f, s.At.x, 3);
			// Places a barrier 1.5 ahead and a wagon 3.2 ahead, so the single tap that follows has
			// to clear both.
			s.Ahead("PoolOfObstacles2", 1.5f, 0.5f);
			s.Ahead("PoolOfWagons2", 3.2f, 1f);
			s.Do("tap");
			Assert.True(s.manager.GetJumpSound().isPlaying);
			s.Do("wait 1");
			// After the jump, speed is still 8 and the vehicle is back at y = 1, so neither
			// obstacle ended the run.
			Assert.Equal(8f, s.Vehicle.playerSpeed);
			Assert.Equal(1f, s.At.y, 3);
		}
	}

	[Fact]
	public void J4_A_coin_and_the_pig_are_counted_shown_and_saved()
	{
		using (Session s = new Session())
		{
			s.Play();
			// By the time the vehicle passes z = 31, the count has risen from the starting 500 to
			// 520. The pig's particle effect is checked next.
			Assert.True(s.Until(() => s.At.z > 31f, 5f));
			Assert.Contains("DisplayCoinShow \"520\"", s.Screen);
			Assert.Equal(520, s.Pref("coins"));
			Assert.True(s.manager.animalEffect.GetComponent<ParticleSystem>().isPlaying);
			GameObject coinCollider = s.Private<GameObject[]>("PoolOfCoinCollider1")[0];
			Renderer coin = s.Private<GameObject[]>("PoolOfCoins1")[0].renderer;
			Assert.True(coin.enabled);
			// Puts the first pooled coin collider two units ahead in the vehicle's lane so the
			// next half second picks it up: 520 + 1 = 521, both shown and saved. The coin's
			// renderer is then hidden.
			coinCollider.rigidbody.position = new Vector3(s.At.x, 2f, s.At.z + 2f);
			s.Do("wait 0.5");
			Assert.Contains("DisplayCoinShow \"521\"", s.Screen);
			Assert.Equal(521, s.Pref("coins"));
			Assert.False(coin.enabled);
			Assert.True(s.manager.coinEffectPickUp.GetComponent<ParticleSystem>().isPlaying);
		}
	}

	[Fact]
	public void J5_A_barrier_ends_the_run_and_the_new_best_is_saved_shown_and_reported()
	{
		// Launches on vehicle 2, unlocked through has2, whose run is expected to play the steam
		// sound that the crash must stop.
		using (Session s = new Session("currentChar", 2, "has2", 1))
		{
			s.Play();
			Assert.True(s.Private<AudioSource>("steamIndustrialSound").isPlaying);
			s.Crash();
			Assert.False(s.Private<AudioSource>("steamIndustrialSound").isPlaying);
			// Any one of the five collision sounds playing is enough.
			Assert.Contains(Enumerable.Range(1, 5), n => s.Private<AudioSource>("Collision" + n + "Sound").isPlaying);
			Assert.True(s.manager.CollisionEffect1.activeSelf && s.manager.GetCanPlayAgain());
			Assert.Equal("[ads] banner shown", LastBannerLine(s));
			Assert.True(s.Shown("PanelShare"));
			// The distance reached must appear on the share panel and, once the panel is closed,
			// become the saved best. It is shown in yellow and reported to the leaderboard.
			int distance = s.manager.GetDistance();
			Assert.Contains("ScreenShotTextScore \"" + distance + "\"", s.Screen);
			s.Do("TouchShareBack");
			Assert.True(s.Shown("play_button") && s.Shown("MenuItem1") && s.Shown("MenuItem2") && !s.Shown("PanelShare"));
			Assert.Equal(distance, s.Pref("score"));
			Assert.Contains("DisplayBestDistance \"BEST " + distance + "\" (yellow)", s.Screen);
			Assert.Contains("[leaderboard] LEADERBOARD_ID_PLACEHOLDER reported " + distance, s.Log);
		}
	}

	[Fact]
	public void J6_Play_again_resets_the_world_and_runs_from_the_start_once()
	{
		using (Session s = new Session("currentChar", 2, "has2", 1))
		{
			s.Play();
			s.Crash();
			// Play again after a loss. The vehicle must restart near the beginning (z between 6
			// and 9), the fader must clear and the steam sound must resume.
			s.Do("TouchShareBack", "TouchThePlayButton");
			Assert.True(s.Until(() => s.Vehicle.playerSpeed > 0f, 3f));
			Assert.InRange(s.At.z, 6f, 9f);
			Assert.True(s.Until(() => !s.manager.gui_fader.activeSelf, 1.5f));
			Assert.True(s.Private<AudioSource>("steamIndustrialSound").isPlaying);
			// The first pooled barrier is checked at x = 1001 after the world is reset.
			Assert.Equal(1001f, s.Private<GameObject[]>("PoolOfObstacles2")[0].transform.position.x);
			float z = s.At.z;
			// A further press of play during the run must not restart it: one second later z has
			// gone on growing by more than 8.
			s.Do("TouchThePlayButton", "wait 1");
			Assert.True(s.At.z > z + 8f);
		}
	}

	/// <summary>
	/// Shared by both halves of J7, so the same option values are asserted before and after the
	/// relaunch.
	/// </summary>
	static void AssertOptionsChanged(Session s)
	{
		Assert.Equal(4, QualitySettings.GetQualityLevel());
		Assert.False(s["cloud1"].renderer.enabled);
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(Camera.main.GetComponent<FollowCurrentChar>().enabled);
		Assert.Equal(3, s.Pref("shadows"));
	}

	[Fact]
	public void J7_Options_are_applied_saved_and_restored_at_the_next_launch()
	{
		using (Session s = new Session())
		{
			s.Do("TouchOptionsButton");
			Assert.True(s.Shown("OptionsMenuBack") && s.Shown("buttonShadow2[on]"));
			// Picks shadow level 3 and turns clouds, sound and camera follow off. These are
			// expected to give quality level 4, a hidden cloud1, volume 0, a disabled
			// FollowCurrentChar and a saved shadows value of 3.
			s.Do("TouchShadowButton 3", "TouchCloudsButton", "TouchSoundsButton", "TouchCameraFollowButton");
			AssertOptionsChanged(s);
			Assert.Contains("buttonCloudLabel \"OFF\" | buttonSoundLabel \"OFF\"", s.Screen);
			// Compares the printed forms of the vectors rather than raw floats. The rotation must
			// be (53, 340, 0) with camera follow off.
			Assert.Equal(new Vector3(53f, 340f, 0f).ToString(), Camera.main.transform.localRotation.eulerAngles.ToString());
			s.Do("TouchBackButtonFromOptions");
			Assert.True(s.Shown("play_button") && !s.Shown("OptionsMenuBack"));
			// After the relaunch, the saved options must be applied again and the option buttons
			// must show shadow 3 on and camera follow off.
			s.Relaunch();
			AssertOptionsChanged(s);
			s.Do("TouchOptionsButton");
			Assert.True(s.Shown("buttonShadow3[on]") && s.Shown("buttonCameraFollow[off]"));
			s.Do("TouchBackButtonFromOptions");
			s.Play();
			s.Do("wait 1");
			// With follow off, the camera still ends 13 units behind the vehicle during a run and
			// keeps the same rotation.
			Assert.Equal(s.At.z - 13f, Camera.main.transform.position.z, 3);
			Assert.Equal(new Vector3(53f, 340f, 0f).ToString(), Camera.main.transform.localRotation.eulerAngles.ToString());
		}
	}

	[Fact]
	public void J8_The_shop_browses_vehicles_and_coin_packs_with_their_prices()
	{
		using (Session s = new Session())
		{
			// Prices shown in the shop are compared with the billing inventory's product details,
			// not with fixed strings.
			BillingInventory store = SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory;
			s.Do("TouchShopButton");
			Assert.True(s.Shown("ShopPanel") && s.Shown("ShopPlay"));
			Assert.Contains("CharacterNumberDisplay \"1/30\"", s.Screen);
			// Each shop item is 2 units apart on the 3D GUI camera's x. Vehicle 1 sits at 126 and
			// a left swipe moves to 128 and vehicle 2.
			Assert.Equal(126f, s.manager.Camera3dGUI.transform.position.x, 3);
			s.Do("swipe left");
			Assert.Equal(128f, s.manager.Camera3dGUI.transform.position.x, 3);
			Assert.Contains("CharacterNumberDisplay \"2/30\" | CharacterName \"Steam Locomotive\" | TextPriceForChars \"" + store.GetProductDetails("char2").price + "\"", s.Screen);
			Assert.True(s.Shown("BuyWithCoin") && s.Shown("BuyWithMoney") && !s.Shown("ShopPlay"));
			// From 128, two right swipes reach 124, the 15000-coin pack, and a third reaches 122,
			// the 6000-coin pack.
			s.Do("swipe right", "swipe right");
			Assert.Contains("CharacterNumberDisplay \"15000 COINS\" | TextPriceOfCoins \"" + store.GetProductDetails("coin15000").price + "\"", s.Screen);
			s.Do("swipe right");
			Assert.Contains("CharacterNumberDisplay \"6000 COINS\"", s.Screen);
			Assert.Equal(122f, s.manager.Camera3dGUI.transform.position.x, 3);
			// The money button jumps back to the 15000-coin pack.
			s.Do("TouchMoneyButton");
			Assert.Contains("CharacterNumberDisplay \"15000 COINS\"", s.Screen);
			s.Do("TouchShopBackButton");
			Assert.False(s.Shown("ShopPanel"));
		}
	}

	[Fact]
	public void J9_Buying_with_coins_takes_1500_and_unlocks_the_vehicle()
	{
		using (Session s = new Session("coins", 2000))
		{
			// Vehicle 2 costs 1500 coins: 2000 - 1500 = 500 is shown and saved, and has2 becomes
			// 1.
			s.Do("TouchShopButton", "swipe left", "TouchShopBuyWithCoinButton");
			Assert.Contains("DisplayCoinShow \"500\"", s.Screen);
			Assert.Equal(500, s.Pref("coins"));
			Assert.Equal(1, s.Pref("has2"));
			Assert.True(s.Shown("ShopPlay") && !s.Shown("BuyWithCoin") && s.manager.UnlockEffect.activeSelf);
			Assert.True(s.Private<AudioSource>("unlockCharSound").isPlaying);
		}
	}

	[Fact]
	public void J10_Riding_a_vehicle_saves_it_sets_its_world_and_starts_a_run()
	{
		using (Session s = new Session("has14", 1))
		{
			s.Do("TouchShopButton");
			// Thirteen left swipes from vehicle 1 land on vehicle 14.
			for (int n = 1; n < 14; n++) s.Do("swipe left");
			s.Do("TouchShopNextButton");
			Assert.Equal(14, s.Pref("currentChar"));
			Assert.True(s["Char14"].activeSelf && !s["Char1"].activeSelf);
			// Vehicle 14's world tints Plane1 red to 147/255 and hides tree1. After two seconds of
			// the run, a pooled cactus is expected at y = 0.6.
			Assert.Equal(147f / 255f, s.manager.Plane1.renderer.material.color.r, 3);
			Assert.False(s.manager.tree1.activeSelf);
			Assert.True(s.Until(() => s.Vehicle.playerSpeed > 0f, 3f));
			s.Do("wait 2");
			Assert.Contains(s.Private<GameObject[]>("PoolOfCactus1"), cactus => cactus.transform.position.y == 0.6f);
			s.Relaunch();
			Assert.True(s["Char14"].activeSelf && !s["Char1"].activeSelf);
		}
	}

	[Fact]
	public void J11_Buying_with_money_is_answered_unpaid_unless_billing_pays()
	{
		using (Session s = new Session())
		{
			// Two separate purchase attempts must each be logged as not paid. The waiter stays
			// hidden and has2 is saved as -1.
			s.Do("TouchShopButton", "swipe left", "TouchBuyCharButton", "TouchShopBuyWithMoneyButton");
			Assert.Equal(2, Regex.Matches(s.Log, @"\[billing\] purchase char2: not paid").Count);
			Assert.False(s.manager.WaiterShop.activeSelf);
			Assert.Equal(-1, s.Pref("has2"));
			SA_Singleton<AndroidInAppPurchaseManager>.instance.AnswerPaidForTests();
			s.Do("TouchShopBuyWithMoneyButton");
			Assert.Equal(1, s.Pref("has2"));
			// Clears has2 by hand so that the restore button has to set it back to 1 from billing.
			PlayerPrefs.SetInt("has2", 0);
			s.Do("swipe left", "TouchRestoreButton");
			Assert.Equal(1, s.Pref("has2"));
			Assert.True(s.Shown("BuyWithCoin") && !s.Shown("ShopPlay"));
			// Three right swipes from vehicle 3 reach the 15000-coin pack. Buying it adds 15000 to
			// the starting 500, giving 15500.
			s.Do("swipe right", "swipe right", "swipe right", "TouchBuyCharButton", "wait 3");
			Assert.Equal(15500, s.Pref("coins"));
		}
	}

	[Fact]
	public void J12_The_first_free_spin_opens_the_gift_box_and_the_shop_on_a_new_vehicle()
	{
		using (Session s = new Session())
		{
			s.Do("TouchGiftButton");
			Assert.True(s.Shown("SpinnerPanel") && s.Shown("GiftMain"));
			// The first spin is free and logs a notification. After eight seconds, the spinner's z
			// angle must read 180 within one degree.
			s.Do("SpinTreasure");
			Assert.Contains("[notification]", s.Log);
			s.Do("wait 8");
			Assert.Equal(180f, GameObject.FindGameObjectWithTag("spinner").transform.eulerAngles.z, 1);
			// Within twelve seconds the shop opens on the won vehicle, which must be one of 2 to
			// 7. It is saved as owned, shown as n/30 and ready to ride, and hasFreeSpin is then 0.
			Assert.True(s.Until(() => s.Shown("ShopPanel") && s.manager.Camera3dGUI.activeSelf, 12f));
			int vehicle = s.manager.GetCharacterNumberShop();
			Assert.InRange(vehicle, 2, 7);
			Assert.Equal(1, s.Pref("has" + vehicle));
			Assert.Contains("CharacterNumberDisplay \"" + vehicle + "/30\"", s.Screen);
			Assert.True(s.Shown("ShopPlay"));
			Assert.Equal(0, s.Pref("hasFreeSpin"));
		}
	}

	[Fact]
	public void J13_The_gift_timer_counts_six_hours_down_across_pause_and_relaunch()
	{
		using (Session s = new Session())
		{
			s.Do("TouchGiftButton", "SpinTreasure");
			// Waits for the saved timer flag to become 1, at which point the countdown text starts
			// at six hours, shown as "06 00".
			Assert.True(s.Until(() => s.Pref("timer") == 1, 25f));
			Text timer = s["GiftTimerImage"].GetComponent<Text>();
			Assert.Equal("06 00", timer.text);
			// 61 seconds takes the text from 06 00 to 05 59.
			s.Do("TouchShopBackButton", "TouchGiftButton", "wait 61");
			Assert.Equal("05 59", timer.text);
			// A paid spin plus 14 seconds must leave the countdown where it was.
			s.Do("SpinTreasureWithMoney", "wait 14");
			Assert.Equal("05 59", timer.text);
			// A pause and resume must move it down to 05 58, and a relaunch down to 05 57, with
			// the free spin still used up.
			s.Do("pause", "resume");
			Assert.Equal("05 58", timer.text);
			s.Relaunch();
			Assert.Equal("05 57", s["GiftTimerImage"].GetComponent<Text>().text);
			Assert.Equal(0, s.Pref("hasFreeSpin"));
		}
	}

	[Fact]
	public void J14_Sharing_a_new_best_sends_the_screenshot_and_pays_50_coins_once()
	{
		using (Session s = new Session())
		{
			s.Play();
			s.Crash();
			// Sharing a new best logs the distance with no ReadPixels step and returns to the
			// menu. It saves hasShare = 1 and changes the share text and coin badge. Five seconds
			// later the coins are 500 + 50 = 550.
			s.Do("TouchShareButton", "wait 3");
			Assert.Contains("best distance:" + s.manager.GetDistance() + " ", s.Log);
			Assert.DoesNotContain("ReadPixels", s.Log);
			Assert.True(s.Shown("play_button") && !s.Shown("PanelShare"));
			Assert.Equal(1, s.Pref("hasShare"));
			Assert.Equal("SHARE YOUR NEW BEST", s.manager.textShare.GetComponent<Text>().text);
			Assert.False(s.manager.coinShare.activeSelf);
			s.Do("wait 5");
			Assert.Equal(550, s.Pref("coins"));
		}
	}

	[Fact]
	public void J15_Each_social_page_opens_once_for_250_coins_then_the_button_leaves()
	{
		using (Session s = new Session())
		{
			s.Do("TouchShopButton", "TouchShopBackButton");
			Assert.True(s.Shown("MenuItem4"));
			// Four taps meet three pages in the order facebook, twitter, youtube. Each first open
			// pays 250, giving 500 + 3 × 250 = 1250, and the button is then hidden.
			for (int tap = 0; tap < 4; tap++) s.Do("TouchButtonShare", "wait 4");
			Assert.Equal(new[] { "facebook", "twitter", "youtube" }, Regex.Matches(s.Log, @"\[open url\] https://(www\.)?(\w+)").Select(m => m.Groups[2].Value));
			Assert.Equal(1250, s.Pref("coins"));
			Assert.False(s.Shown("MenuItem4"));
		}
	}

	[Fact]
	public void J16_The_leaderboard_shows_and_holds_each_new_best()
	{
		using (Session s = new Session())
		{
			s.Do("TouchLeaderboardButton");
			Assert.Contains("[leaderboard] shown, no scores", s.Log);
			// Before any run the leaderboard prints no scores. After a loss it lists the saved
			// best.
			s.Play();
			s.Crash();
			s.Do("TouchShareBack", "TouchLeaderboardButton");
			Assert.Contains("[leaderboard] LEADERBOARD_ID_PLACEHOLDER best " + s.Pref("score"), s.Log);
		}
	}

	[Fact]
	public void J17_The_tenth_loss_asks_for_a_rating_and_yes_opens_the_store_for_good()
	{
		// Starting from nine losses, the crash makes ten and must show the rating panel instead of
		// the menu. Yes opens the store link and sets the count to 11.
		using (Session s = new Session("timelost", 9))
		{
			s.Play();
			s.Crash();
			Assert.True(s.Shown("PanelRate") && !s.Shown("play_button"));
			Assert.Equal(10, s.Pref("timelost"));
			s.Do("TouchRateYes");
			Assert.Contains("[open url] market://details", s.Log);
			Assert.Equal(11, s.Pref("timelost"));
			Assert.True(s.Shown("play_button") && !s.Shown("PanelRate"));
		}
	}

	[Fact]
	public void J18_A_video_mutes_the_game_then_pays_50_coins_and_restores_the_volume()
	{
		using (Session s = new Session())
		{
			// The video button's press logic is sent straight to MenuItem2. The game is muted
			// while the video shows, and three seconds later volume returns to 1 and 50 coins are
			// added.
			s["MenuItem2"].SendMessage("PerformButtonPressLogic");
			Assert.Contains("[adcolony] video shown", s.Log);
			Assert.Equal(0f, AudioListener.volume);
			s.Do("wait 3");
			Assert.Equal(1f, AudioListener.volume);
			Assert.Equal(550, s.Pref("coins"));
		}
		// A session made with false is expected to report the video as unavailable and show
		// nothing.
		using (Session s = new Session(false))
		{
			s.Do("PerformButtonPressLogic");
			Assert.Contains("the video is not available yet", s.Log);
			Assert.DoesNotContain("[adcolony] video shown", s.Log);
		}
	}

	[Fact]
	public void J19_The_banner_shows_at_launch_hides_on_play_and_returns_on_a_loss()
	{
		using (Session s = new Session())
		{
			Assert.Equal("[ads] banner shown", LastBannerLine(s));
			s.Play();
			Assert.Equal("[ads] banner hidden", LastBannerLine(s));
			s.Crash();
			Assert.Equal("[ads] banner shown", LastBannerLine(s));
		}
		// With hasAds saved as 0, no banner line of any kind may appear.
		using (Session s = new Session("hasAds", 0))
		{
			Assert.DoesNotContain("[ads] banner", s.Log);
		}
	}

	[Fact]
	public void J20_Vehicle_extras_smoke_colours_tank_bullets_and_tie_lasers()
	{
		using (Session s = new Session("currentChar", 5))
		{
			// The first child of Char5 carries a smoke particle system whose start colour must
			// change within half a second.
			ParticleSystem smoke = s["Char5"].transform.Cast<Transform>().First().GetComponent<ParticleSystem>();
			Color colour = smoke.startColor;
			s.Do("wait 0.5");
			Assert.NotEqual(colour, smoke.startColor);
		}
		using (Session s = new Session("currentChar", 20))
		{
			s.Play();
			// Disabling the controller lets the run continue into the barrier placed ahead. For
			// vehicle 20, that barrier is expected to end at x = 75 within 25 seconds.
			s.manager.DisablePlayerController();
			GameObject barrier = s.Ahead("PoolOfObstacles2", 6f, 0.5f);
			Assert.True(s.Until(() => barrier.transform.position.x == 75f, 25f));
		}
		using (Session s = new Session("currentChar", 24))
		{
			s.Play();
			s.manager.DisablePlayerController();
			GameObject barrier = s.Ahead("PoolOfObstacles2", 20f, 0.5f);
			// For vehicle 24, lasers 1 and 2 must pass the vehicle level with each other in z,
			// with laser 3 starting at x = -45. The spark of laser 1 then plays at the barrier's
			// z.
			TieFighter tie = GameObject.FindGameObjectWithTag("tie").GetComponent<TieFighter>();
			Assert.True(s.Until(() => tie.laser1.transform.position.z > s.At.z, 25f));
			Assert.Equal(tie.laser1.transform.position.z, tie.laser2.transform.position.z, 3);
			Assert.Equal(-45f, tie.laser3.transform.position.x);
			Assert.True(s.Until(() => tie.laser3.transform.position.z > s.At.z && tie.laser5.transform.position.z > s.At.z, 1.5f));
			ParticleSystem spark = tie.laser1.GetComponent<laserTieFighter>().particle;
			Assert.True(s.Until(() => spark.isPlaying, 2f));
			Assert.Equal(barrier.transform.position.z, spark.transform.localPosition.z);
		}
	}

	[Fact]
	public void J20_Scenery_clouds_trains_roads_and_shop_models_move()
	{
		using (Session s = new Session())
		{
			s.Do("TouchShopButton", "wait 1");
			Assert.NotEqual(0f, s.manager.Char1Display.transform.eulerAngles.y);
			s.Do("TouchShopBackButton");
			int[,] grid = s.Private<int[,]>("MapGridForObstacles");
			grid[0, 60] = 5;
			grid[1, 70] = 4;
			s.Play();
			// Grid cells set before play (5 in lane 0 at row 60, 4 in lane 1 at row 70) are
			// expected to bring out a moving train and a road car. The train's z drops by 4 to 6
			// in one second and the car's x changes.
			Transform train = s.Private<GameObject[]>("PoolOfMainTracks1")[0].transform;
			Transform car = s.Private<GameObject[]>("PoolOfRoads1")[0].transform.Cast<Transform>().First();
			s.Do("wait 2");
			float trainZ = train.position.z, carX = car.position.x;
			Assert.True(trainZ < 60f);
			s.Do("wait 1");
			Assert.InRange(trainZ - train.position.z, 4f, 6f);
			Assert.NotEqual(carX, car.position.x);
			// A cloud must come back ahead of the camera, more than 17 units past it in z.
			Assert.True(s.Until(() => s["cloud1"].transform.position.z > Camera.main.transform.position.z + 17f, 5f));
		}
	}

	[Fact]
	public void J20_Tutorial_hand_waiter_timer_text_and_jumper_animate()
	{
		// Launches with the free spin used, a one-minute timer saved with the current time, and
		// firstPlay at 0, so the tap, waiter, timer blink and tutorial hand can all be checked in
		// one session.
		using (Session s = new Session("hasFreeSpin", 0, "timer", 1, "hours", 0, "minutes", 1, "firstPlay", 0, "sysString", DateTime.Now.ToBinary().ToString()))
		{
			Transform jumper = s["Jumper"].transform;
			s.Do("tap");
			Assert.True(jumper.position.y > 1.5f);
			s.Do("wait 2");
			Assert.Equal(1f, jumper.position.y, 3);
			s.manager.WaiterShop.SetActive(true);
			float turn = s.manager.WaiterShop.transform.eulerAngles.z;
			s.Do("wait 0.2");
			Assert.NotEqual(turn, s.manager.WaiterShop.transform.eulerAngles.z);
			s.Do("TouchGiftButton");
			Text timerText = s.manager.TimerIven.GetComponent<Text>();
			bool shown = timerText.enabled;
			Assert.True(s.Until(() => timerText.enabled != shown, 1f));
			// After the minute runs out a spin is possible again. Once it ends, reopening the gift
			// panel must show the timer object blinking once more.
			s.Do("wait 61", "SpinTreasure", "wait 14", "TouchShopBackButton", "TouchGiftButton");
			Assert.True(s.manager.TimerIven.activeSelf);
			shown = timerText.enabled;
			Assert.True(s.Until(() => timerText.enabled != shown, 1f));
			s.Do("TouchSpinnerBack");
			s.Play();
			Image hand = s.manager.TutorialHand.GetComponent<Image>();
			string first = hand.sprite.name;
			// The tutorial hand must change sprite within a second and be hidden within twelve
			// seconds of the run.
			Assert.True(s.Until(() => hand.sprite.name != first, 1f));
			Assert.True(s.Until(() => !s.manager.TutorialHand.activeSelf, 12f));
		}
	}
}
