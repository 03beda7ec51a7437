/*
 * Drives the game through Session and checks its rules on what the player would see or keep:
 * screen text, object positions and saved PlayerPrefs, where -1 means a key was never written.
 * Each test starts a fresh Session from saved key, value pairs, then acts through named touches,
 * swipes and waits or through private GameManager members reached by reflection. The map tests
 * call those private methods directly, and the wheel, shop, timer, loss and vehicle tests go
 * through the game's own controls and physics.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules that the jobs rest on: the map, the wheel, the gift timer, the shop's ends, the losses,
// and the few branches that only some vehicles or states take.
public class RuleTests
{
	// A save whose gift timer is running, so no free spin is waiting.
	static object[] TimerRunning(params object[] more)
	{
		// Timer 1 with hasFreeSpin 0 and a save time of now means no time has passed. Extra pairs
		// go after these and may repeat a key, as the countdown test does with hours 0 and minutes
		// 1.
		return new object[] { "hasFreeSpin", 0, "timer", 1, "hours", 5, "firstPlay", 0, "sysString", DateTime.Now.ToBinary().ToString() }.Concat(more).ToArray();
	}

	[Fact]
	public void Map_presets_are_mirrored_and_reversed_and_a_map_takes_one_train_pattern_at_most()
	{
		using (Session s = new Session())
		{
			int[,] map2 = (int[,])s.Call("SetMapFromValue", 2);
			Assert.Equal(new[] { 2, 1 }, new[] { map2[0, 2], map2[2, 5] });
			int[,] mirrored = (int[,])s.Call("MirrorMap", map2);
			Assert.Equal(new[] { 2, 0, 1, 2 }, new[] { mirrored[2, 2], mirrored[0, 2], mirrored[0, 5], mirrored[1, 12] });
			int[,] reversed = (int[,])s.Call("ReverseMap", map2);
			Assert.Equal(new[] { 2, 1, 2 }, new[] { reversed[0, 22], reversed[2, 19], reversed[1, 12] });
			// Preset 21 is all zeros, so its cells sum to 0.
			Assert.Equal(0, ((int[,])s.Call("SetMapFromValue", 21)).Cast<int>().Sum());
			// The grid is read once; the loop relies on GenerateNormalMaps refilling this same
			// array.
			int[,] grid = s.Private<int[,]>("MapGridForObstacles");
			for (int map = 0; map < 40; map++)
			{
				s.Call("GenerateNormalMaps", 3);
				// Rows 0 to 199 form eight chunks of 25. At most one chunk may hold a 4 in column
				// 1.
				Assert.True(Enumerable.Range(0, 8).Count(chunk => Enumerable.Range(chunk * 25, 25).Any(row => grid[1, row] == 4)) <= 1);
				s.Call("GenerateNormalMaps", 1);
				// With argument 1, no generated cell is above 2.
				Assert.DoesNotContain(grid.Cast<int>(), cell => cell > 2);
			}
		}
	}

	[Theory]
	[InlineData(350f, 1000)]
	[InlineData(100f, 200)]
	[InlineData(180f, 1000)]
	[InlineData(300f, 50)]
	public void The_wheel_pays_the_prize_of_the_sector_it_stops_in(float angle, int prize)
	{
		using (Session s = new Session(TimerRunning()))
		{
			GameObject.FindGameObjectWithTag("spinner").transform.rotation = Quaternion.Euler(0f, 0f, angle);
			s["Buttons"].GetComponent<GUI_controller>().CheckForTreasure();
			// Four seconds let the wheel stop. The expected 500 plus the prize means a save
			// without coins starts at 500.
			s.Do("wait 4");
			Assert.Equal(500 + prize, s.Pref("coins"));
		}
	}

	[Fact]
	public void Too_few_coins_buy_no_vehicle_and_no_spin_and_500_pay_for_a_spin()
	{
		using (Session s = new Session("coins", 499))
		{
			s.Do("TouchShopButton", "swipe left", "TouchShopBuyWithCoinButton");
			Assert.Contains("DisplayCoinShow \"499\" (red)", s.Screen);
			// has2 stays -1, so a failed purchase writes no ownership key.
			Assert.Equal(-1, s.Pref("has2"));
			s.Do("wait 1");
			// The red coin display clears within one second.
			Assert.DoesNotContain("(red)", s.Screen);
			s.Do("TouchShopBackButton", "TouchGiftButton", "SpinTreasureWithMoney");
			Assert.Contains("DisplayCoinShow \"499\" (red)", s.Screen);
			Assert.Equal(499, s.Pref("coins"));
		}
		// Exactly 500 coins pay for a spin and leave 0.
		using (Session s = new Session(TimerRunning("coins", 500)))
		{
			s.Do("TouchGiftButton", "SpinTreasureWithMoney");
			Assert.Contains("DisplayCoinShow \"0\"", s.Screen);
			Assert.Equal(0, s.Pref("coins"));
		}
	}

	[Theory]
	[InlineData(2, 30, 95, "00 55", 1)]
	[InlineData(1, 0, 600, "00 00", 0)]
	public void The_gift_timer_takes_off_the_time_spent_away(int hours, int minutes, int away, string shown, int counting)
	{
		// With 2 h 30 left and 95 minutes away, 150 - 95 = 55 minutes remain, shown "00 55", and
		// the timer keeps counting. With 1 h left and 600 minutes away, the time is past zero: it
		// shows "00 00", timer is 0 and the free spin is back.
		string savedAt = DateTime.Now.AddMinutes(-away).ToBinary().ToString();
		using (Session s = new Session("hasFreeSpin", 0, "timer", 1, "hours", hours, "minutes", minutes, "firstPlay", 0, "sysString", savedAt))
		{
			Assert.Equal(shown, s["GiftTimerImage"].GetComponent<Text>().text);
			Assert.Equal(counting, s.Pref("timer"));
			Assert.Equal(1 - counting, s.Pref("hasFreeSpin"));
		}
	}

	[Fact]
	public void The_countdown_gives_the_free_gift_back_at_zero()
	{
		using (Session s = new Session(TimerRunning("hours", 0, "minutes", 1)))
		{
			Assert.Equal("00 01", s["GiftTimerImage"].GetComponent<Text>().text);
			// 61 seconds take the last minute to zero.
			s.Do("wait 61");
			Assert.Equal("00 00", s["GiftTimerImage"].GetComponent<Text>().text);
			Assert.Equal(1, s.Pref("hasFreeSpin"));
			Assert.True(s.manager.GiftFreeImage.GetComponent<Image>().enabled);
			s.Do("TouchGiftButton", "SpinTreasure");
			// A free spin uses up the gift and restarts the timer within 25 seconds.
			Assert.True(s.Until(() => s.Pref("timer") == 1, 25f));
			s.Do("wait 61");
			// One minute after the restart it reads "05 59", so the timer restarts at six hours.
			Assert.Equal("05 59", s["GiftTimerImage"].GetComponent<Text>().text);
		}
	}

	[Fact]
	public void Shop_browsing_stops_at_vehicle_30_and_at_the_6000_coin_pack()
	{
		using (Session s = new Session("currentChar", 30))
		{
			s.Do("TouchShopButton", "swipe left");
			Assert.Contains("CharacterNumberDisplay \"30/30\"", s.Screen);
			// Vehicle 30 is the last one: the swipe leaves the camera at x 184.
			Assert.Equal(184f, s.manager.Camera3dGUI.transform.position.x, 3);
			// Two right swipes from the money page stop at the 6000-coin pack, with the camera at
			// x 122.
			s.Do("TouchMoneyButton", "swipe right", "swipe right");
			Assert.Contains("CharacterNumberDisplay \"6000 COINS\"", s.Screen);
			Assert.Equal(122f, s.manager.Camera3dGUI.transform.position.x, 3);
		}
	}

	[Theory]
	[InlineData(3, 4)]
	[InlineData(11, 11)]
	public void A_loss_without_a_new_best_shows_the_lose_menu_and_counts_below_ten(int lost, int counted)
	{
		// A best score of 999 keeps the crash distance from being a new best. A count of 3 becomes
		// 4, and 11 stays 11.
		using (Session s = new Session("timelost", lost, "score", 999))
		{
			s.Play();
			s.Crash();
			Assert.True(s.Shown("play_button") && !s.Shown("PanelRate") && !s.Shown("PanelShare"));
			Assert.Equal(counted, s.Pref("timelost"));
		}
	}

	[Theory]
	[InlineData("TouchRateLater", 0)]
	[InlineData("TouchRateNo", 11)]
	public void The_rate_prompt_later_counts_again_and_no_ends_it(string answer, int stored)
	{
		// A count of 9 becomes 10 after this loss, which brings up the rate prompt. "Later" resets
		// the count to 0, and "no" stores 11, which the losses no longer raise.
		using (Session s = new Session("timelost", 9))
		{
			s.Play();
			s.Crash();
			s.Do(answer);
			Assert.Equal(stored, s.Pref("timelost"));
			Assert.True(s.Shown("play_button") && !s.Shown("PanelRate"));
		}
	}

	[Fact]
	public void A_fall_ends_the_run_and_a_run_is_lost_only_once()
	{
		using (Session s = new Session())
		{
			s.Play();
			// Dropping the vehicle to y -6 makes it fall, and within 0.25 seconds its speed is 0.
			s.manager.currentCharacter.transform.position = new Vector3(0f, -6f, s.At.z);
			s.Do("wait 0.25");
			Assert.Equal(0f, s.Vehicle.playerSpeed);
			// A later front collision adds no second loss, so the count stays 1.
			s.Vehicle.PlayerLoseFrontCollision();
			Assert.Equal(1, s.Pref("timelost"));
		}
	}

	[Fact]
	public void The_teleporter_changes_lane_at_once_with_its_two_effects()
	{
		using (Session s = new Session("currentChar", 21))
		{
			s.Play();
			// A leftward swipe of 200 pixels moves vehicle 21 to x -1.2 with no frame in between.
			EasyTouch.Swipe(new Vector2(240f, 400f), new Vector2(-200f, 0f));
			Assert.Equal(-1.2f, s.At.x, 3);
			Assert.Equal(-1.2f, s.manager.Char21Effect2.transform.position.x, 3);
			Assert.Equal(-1.2f, s.manager.Char21Effect.transform.position.x, 3);
			Assert.True(s.manager.GetTeleportSound().isPlaying);
		}
	}

	[Fact]
	public void Restoring_vehicle_17_also_shows_its_hand_pump_as_owned()
	{
		using (Session s = new Session())
		{
			SA_Singleton<AndroidInAppPurchaseManager>.instance.AnswerPaidForTests();
			GoogleBilling.purchase("char17");
			// Blacking out the pump's colour first makes the restore's change visible: its red
			// channel returns to 94/255.
			s.manager.handPumpGUI.renderer.material.color = new Color(0f, 0f, 0f);
			s.Do("TouchRestoreButton");
			Assert.Equal(1, s.Pref("has17"));
			Assert.Equal(94f / 255f, s.manager.handPumpGUI.renderer.material.color.r, 3);
		}
	}
}
