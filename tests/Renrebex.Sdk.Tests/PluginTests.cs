/*
 * Tests each Android plugin in both directions. Calls from C# show up in activity.Calls, and
 * return values come from activity.Answers keyed by method name. Calls from native code are
 * simulated with SendMessage on sdk.gameObject, passing a string argument. Each plugin turns that
 * string into a typed event: it parses JSON into objects, reads bools from text, or passes the
 * text through.
 */
using System.Collections.Generic;
using Xunit;

namespace Renrebex.Sdk.Tests
{
	public class StorePluginTests : SdkTest
	{
		[Fact]
		public void BuyingAndThePayingUserGoThroughTheActivity()
		{
			sdk.Store.PerformBuy("coins_100");
			// With no answer set, the query returns false. Setting the answer to true makes the
			// next query return true.
			Assert.False(sdk.Store.UserIsPayingUser());
			activity.Answers["userIsPayingUser"] = true;
			Assert.True(sdk.Store.UserIsPayingUser());

			// Both queries appear in the log, so the result comes from the activity each time.
			Assert.Equal(new[] { "performBuy(coins_100)", "userIsPayingUser()", "userIsPayingUser()" }, activity.Calls);
		}

		[Fact]
		public void NativePurchaseJsonBecomesTypedEvents()
		{
			VesselPurchase bought = null;
			VesselPurchaseList ready = null;
			sdk.Store.HandleSuccessfulPurchase += purchase => bought = purchase;
			sdk.Store.PurchasesReady += list => ready = list;

			// JSON fields map by name onto VesselPurchase, including the nested items array with
			// its name and amount.
			sdk.gameObject.SendMessage("_HandleSuccessfulPurchase",
				"{\"purchaseId\":\"coins_100\",\"localisedPrice\":\"0,99 EUR\",\"items\":[{\"name\":\"coins\",\"amount\":100}]}");
			// The list arrives wrapped in an object under "purchases".
			sdk.gameObject.SendMessage("_PurchasesReady", "{\"purchases\":[{\"purchaseId\":\"coins_100\"},{\"purchaseId\":\"no_ads\"}]}");

			Assert.Equal("coins_100", bought.purchaseId);
			Assert.Equal("0,99 EUR", bought.localisedPrice);
			Assert.Equal("coins", bought.items[0].name);
			Assert.Equal(100, bought.items[0].amount);
			Assert.Equal(new[] { "coins_100", "no_ads" }, System.Array.ConvertAll(ready.purchases, p => p.purchaseId));
		}
	}

	public class VideoPluginTests : SdkTest
	{
		[Fact]
		public void OnlyTrueAfterAColonGivesTheReward()
		{
			var rewards = new List<bool>();
			sdk.Video.OnRewardedVideoClosed += reward => rewards.Add(reward);

			// "video:true" grants the reward. A bare "true" without a colon does not.
			sdk.gameObject.SendMessage("_OnRewardedVideoClosed", "video:true");
			sdk.gameObject.SendMessage("_OnRewardedVideoClosed", "true");

			Assert.Equal(new[] { true, false }, rewards);
		}

		[Fact]
		public void InterstitialDefaultsBothEndsOfTheTransition()
		{
			sdk.Video.ShowInterstitial();

			// Calling ShowInterstitial with no arguments sends "*" for both ends of the
			// transition.
			Assert.Equal(new[] { "showInterstitial(*, *)" }, activity.Calls);
		}
	}

	public class NewsAndBannerPluginTests : SdkTest
	{
		[Fact]
		public void NewsShowsAndReportsItsImage()
		{
			string imagePath = null;
			sdk.News.OnManualNewsReady += path => imagePath = path;

			// Show only sends showManualNews. The image path arrives later through
			// _OnManualNewsReady.
			sdk.News.Show();
			sdk.gameObject.SendMessage("_OnManualNewsReady", "/news/1.png");

			Assert.Equal(new[] { "showManualNews()" }, activity.Calls);
			Assert.Equal("/news/1.png", imagePath);
		}

		[Fact]
		public void BannerReachesTheActivityAndReportsOfflineClicks()
		{
			int clicks = 0;
			sdk.Banner.OnOfflineBannerClicked += () => clicks++;
			// GetBannerHeightPx returns this answer, 150.
			activity.Answers["getBannerHeightPx"] = 150;

			sdk.Banner.Show();
			sdk.Banner.Hide();
			Assert.Equal(150, sdk.Banner.GetBannerHeightPx());
			// An entry point with no argument still raises its event, once per message.
			sdk.gameObject.SendMessage("_OnOfflineBannerClicked");

			Assert.Equal(new[] { "showBanner()", "hideBanner()", "getBannerHeightPx()" }, activity.Calls);
			Assert.Equal(1, clicks);
		}
	}

	public class ApplicationPluginTests : SdkTest
	{
		[Fact]
		public void UserStateSyncsFromAndSavesToNativeCode()
		{
			state.coins = 5;
			state.level = 3;

			// The synced JSON holds only coins, so coins becomes 12 while level keeps 3. The
			// update callback from SdkTest runs once.
			sdk.gameObject.SendMessage("_OnUserStateSynced", "{\"coins\":12}");
			Assert.Equal(12, state.coins);
			Assert.Equal(3, state.level);
			Assert.Equal(1, userStateUpdates);

			sdk.Application.SaveUserState(true);
			// SaveUserState serialises every field of the state and passes the flag on as True.
			Assert.Equal(new[] { "saveUserState({\"coins\":12,\"level\":3}, True)" }, activity.Calls);
		}

		[Fact]
		public void NativeEntryPointsRaiseTheirEvents()
		{
			var configurationStates = new List<bool>();
			int settingsClosed = 0;
			string coupon = null;
			sdk.Application.OnConfigurationStateChanged += available => configurationStates.Add(available);
			sdk.Application.OnSettingsMenuClosed += () => settingsClosed++;
			sdk.Application.OnCouponRedeemed += data => coupon = data;

			// The text "true" or "false" becomes the bool the event receives.
			sdk.gameObject.SendMessage("_OnConfigurationStateChanged", "true");
			sdk.gameObject.SendMessage("_OnConfigurationStateChanged", "false");
			sdk.gameObject.SendMessage("_OnSettingsMenuClosed");
			sdk.gameObject.SendMessage("_OnCouponRedeemed", "WELCOME");

			Assert.Equal(new[] { true, false }, configurationStates);
			Assert.Equal(1, settingsClosed);
			Assert.Equal("WELCOME", coupon);
		}

		[Fact]
		public void CallsOutReachTheActivity()
		{
			activity.Answers["getMusicEnabled"] = true;

			Assert.True(sdk.Application.GetMusicEnabled());
			// The reminder list is sent as JSON wrapped under a "reminders" key.
			sdk.Application.SetReminders(new List<VesselReminder> { new VesselReminder { text = "Come back", secondsFromNow = 3600 } });
			// Null arguments are logged as "null" and the bool as False, in argument order.
			sdk.Application.AddEvent("level", "progress", "1", null, 20, null, null, 3, null, false);

			Assert.Equal(new[] {
				"getMusicEnabled()",
				"setReminders({\"reminders\":[{\"text\":\"Come back\",\"secondsFromNow\":3600}]})",
				"addEvent(level, progress, 1, null, 20, null, null, 3, null, False)" }, activity.Calls);
		}
	}
}
