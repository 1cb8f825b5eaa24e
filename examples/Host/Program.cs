// Plays the host's part: the engine that starts the game, and native code that answers it with messages.
// Each input line "method [argument]" is sent to the NativeInterface object, and one frame runs after it.
using System;
using Renrebex.Sdk;
using UnityEngine;

Application.platform = args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.Android;

var state = new GameState();
var sdk = NativeInterface.Create(state, () => Console.WriteLine("user state updated: coins=" + state.coins));

sdk.Store.HandleSuccessfulPurchase += purchase => Console.WriteLine("purchase succeeded: " + purchase.purchaseId + " " + purchase.localisedPrice);
sdk.Store.HandleFailedPurchase += purchase => Console.WriteLine("purchase failed: " + purchase.purchaseId);
sdk.Store.PurchasesReady += list => Console.WriteLine("purchases ready: " + list.purchases.Length);
sdk.Video.OnRewardedVideoClosed += reward => Console.WriteLine("rewarded video closed: give reward=" + reward);
sdk.News.OnManualNewsReady += path => Console.WriteLine("manual news ready: " + path);
sdk.Application.OnConfigurationStateChanged += available => Console.WriteLine("configuration available: " + available);
sdk.Application.OnSettingsMenuClosed += () => Console.WriteLine("settings menu closed");
sdk.Application.OnCouponRedeemed += data => Console.WriteLine("coupon redeemed: " + data);
sdk.Banner.OnOfflineBannerClicked += () => Console.WriteLine("offline banner clicked");

string line;
while ((line = Console.ReadLine()) != null)
{
	string[] message = line.Split(' ', 2);
	sdk.gameObject.SendMessage(message[0], message.Length > 1 ? message[1] : null);
	Engine.RunFrame();
}

[Serializable]
class GameState : UserState
{
	public int coins = 100;
}
