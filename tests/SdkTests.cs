/*
 * Drives the native SDK wrapper and the in-app purchase component from Lua run in the test scene,
 * reading the results back from Lua globals. Lua starts the scene with a main script and runs
 * frames until the Lua state exists. Iap registers a LuaMediator that appends each IAP notice to
 * the global N and defines Init and Buy. Call runs one of these and returns only the text it
 * appended.
 */
using LuaMgr;
using Native;
using SLua;
using UnityEngine.Purchasing;
using Xunit;

public class SdkTests
{
	static object G(string name) => LuaManager.getInstance().luaState[name];
	internal static void Lua(string main)
	{
		TestScene.Start(main);
		TestScene.FramesUntil(() => LuaManager.getInstance().luaState != null);
	}

	[Fact]
	public void SdkMgrFromLua()
	{
		// These static values are what the wrapper reports, and finally resets them for other
		// tests.
		SdkMgr.WifiPercent = 60;
		SdkMgr.BatteryPercent = 42.5f;
		try
		{
			Lua(@"local S, t = Native.SdkMgr, {}
local function p(v) t[#t+1] = tostring(v) end
S.Init() S.WeChatInit('a', 'b') S.BuglyInit('a', 'b') S.UmengInit('a', 'b') S.AppStoreInit() S.FacebookLogOut()
S.WeChatLogin(p) S.FacebookLogin(p) S.FacebookShare('u', 't', 'd', 'i', p)
S.WeChatShareText('t', 0, p) S.WeChatShareImage('f', 't', 1, p) S.WeChatShareWepPage('u', 't', 'd', 'i', 2, p)
S.GamePay('o', 2, p) S.CopyToClipboard('copied')
p(S.isWeChatInstalled()) p(S.getShemesArgs()) p(S.CheckSIM()) p(S.GetTeleSignalStrength())
p(S.GetWIFISignalStrength(4)) p(S.GetWIFISignalStrength(0)) p(S.BatteryLevel()) p(S.getIpv6('::1'))
S.statusBarState = true
p(pcall(S.GetWIFISignalStrength, 'x'))
R = table.concat(t, ',')");
			// p keeps only its first argument, so the last entry is pcall's false status for a
			// non-number level. 42.5 comes from BatteryPercent.
			Assert.Equal(",,false,-1,-1,-1,-1,false,,,100,2,0,42.5,::1,false", G("R"));
			Assert.Equal("copied", SdkMgr.Clipboard);
			Assert.True(SdkMgr.statusBarState);
		}
		finally { SdkMgr.WifiPercent = 100; SdkMgr.BatteryPercent = 100; SdkMgr.Clipboard = ""; SdkMgr.statusBarState = false; }
	}

	/// <summary>
	/// On IAPBuyOK the mediator confirms the pending purchase. Init(true) registers products 1 and
	/// 2, and Init(false) registers none.
	/// </summary>
	static void Iap()
	{
		Lua(@"N = ''
UnityEngine.GameObject('InAppPurchasing'):AddComponent(UI.InAppPurchasing)
local iap = UI.InAppPurchasing.instance
AppFacade.getInstance():RegisterMediator(LuaMediator('IAP', nil, {
 ListNotificationInterests = function() return {'IAPInitOK', 'IAPInitFailure', 'IAPBuyOK', 'IAPBuyFailure'} end,
 HandleNotification = function(self, n)
  N = N .. n.Name .. ' ' .. tostring(n.Body) .. ';'
  if n.Name == 'IAPBuyOK' then iap:ConfirmPendingPurchase(n.Body) end
 end }))
function Init(n) if n then iap:InitUnityPurchase({1, 2}, {0, 1}) else iap:InitUnityPurchase({}, {}) end end
function Buy(id) iap:OnPurchaseClicked(id) end");
	}

	/// <summary>
	/// N must exist before this runs. Frames run until N changes, and only the new suffix is
	/// returned.
	/// </summary>
	static string Call(string f, object arg)
	{
		string before = (string)G("N");
		((LuaFunction)G(f)).call(arg);
		TestScene.FramesUntil(() => (string)G("N") != before);
		return ((string)G("N")).Substring(before.Length);
	}

	/// <summary>
	/// The expected text uses the enum's integer value, which is how the reason reaches the Lua
	/// notification text.
	/// </summary>
	static string E(string notice, System.Enum reason) => notice + " " + System.Convert.ToInt32(reason) + ";";

	[Fact]
	public void PurchaseFromLua()
	{
		Iap();
		Assert.Equal("IAPInitOK nil;", Call("Init", true));
		// Purchases are declined by default, so nothing is confirmed.
		Assert.Equal(E("IAPBuyFailure", PurchaseFailureReason.PaymentDeclined), Call("Buy", "1"));
		Assert.Empty(StandInStore.Confirmed);
		StandInStore.ApproveAllPurchases = true;
		try
		{
			// Once purchases are approved, the OK notice makes the mediator confirm product 2.
			Assert.StartsWith("IAPBuyOK ", Call("Buy", "2"));
			Assert.Equal("2", Assert.Single(StandInStore.Confirmed).definition.id);
		}
		finally { StandInStore.ApproveAllPurchases = false; StandInStore.Confirmed.Clear(); }
	}

	[Fact]
	public void PurchaseStates()
	{
		Iap();
		// A purchase before Init fails as PurchasingUnavailable, Init with no products fails as
		// NoProductsAvailable, and an unknown id after a good Init fails as ProductUnavailable.
		Assert.Equal(E("IAPBuyFailure", PurchaseFailureReason.PurchasingUnavailable), Call("Buy", "1"));
		Assert.Equal(E("IAPInitFailure", InitializationFailureReason.NoProductsAvailable), Call("Init", false));
		Assert.Equal("IAPInitOK nil;", Call("Init", true));
		Assert.Equal(E("IAPBuyFailure", PurchaseFailureReason.ProductUnavailable), Call("Buy", "9"));
	}
}
