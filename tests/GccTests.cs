/*
 * Runs the GCC request handlers against an in-process GccServer on a loopback port, and against a
 * closed port, to check sign-in, remote config, in-app receipts and profile calls. A module
 * initializer picks the port and points all four handler URLs at it before any test runs. Each
 * test opens its server in a using block, so the port is closed again afterwards. Start runs the
 * first scene object to sign in and load the config and returns the version it saved; the handlers
 * share the session token kept in PlayerPrefs.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using AMUtils;
using UnityEngine;
using Xunit;

// The GCC handlers against the sign-in service stand-in, started in-process on a port that was free when the
// tests were loaded (the handlers keep their URLs once used); while it is stopped the port is closed.
public class GccTests : EngineTest {
	static int port;
	/// <summary>
	/// Version 2, with one value of each JSON kind the getters are checked on: number, string,
	/// float, bool, object and array.
	/// </summary>
	const string Config = "{\"app\":{\"version\":\"2\",\"config\":{\"rewardValue\":70,\"title\":\"Sea\",\"ratio\":0.5,\"sale\":true,\"shop\":{\"sale\":true},\"packs\":[1,2]}}}";

	[ModuleInitializer]
	internal static void PointGccAtAFreePort() {
		// Port 0 lets the OS choose a free port; the listener is stopped at once, leaving the
		// number for the servers started later.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		GCCStaticData.url_gcc_auth = GCCStaticData.url_gcc_configs = GCCStaticData.url_gcc_inapp = GCCStaticData.url_gcc_profile = "http://127.0.0.1:" + port + "/";
	}

	internal static GccServer Server(string config = Config) {
		return new GccServer(port, config);
	}

	// The game's first scene: ct_main signs in when no token is stored, then reads the remote config (once
	// per run: a new run is a new process).
	internal static string Start() {
		// one_call is cleared so ct_main makes its start-up requests again within the same
		// process.
		GCCStaticData.one_call = false;
		new GameObject("ct_main", typeof(ct_main));
		EngineHost.Frame();
		return GCCconfigsHandler.version_congig_save;
	}

	[Fact]
	public void TheFirstSceneSignsInReadsTheServersConfigKeepsItWhenDownAndBundledWithout() {
		using (Server()) {
			Assert.Equal("2", Start());
			Assert.NotEqual("error", GCCStaticData.GetSessionToken());
		}
		// With the server gone, Start still returns version 2 and an error code is recorded; the
		// values below come from the saved copy.
		Assert.Equal("2", Start());
		Assert.NotEqual(string.Empty, GCCStaticData.error_code_config);
		Assert.Equal(70, GCCconfigsHandler.GetParamConfigToInt("rewardValue"));
		Assert.Equal("70", GCCconfigsHandler.GetParamConfigToString("rewardValue"));
		Assert.Equal("Sea", GCCconfigsHandler.GetParamConfigToString("title"));
		// Absent keys give fixed fallbacks: error for strings, 0 for ints, an empty string for
		// objects and an empty array for arrays.
		Assert.Equal("error", GCCconfigsHandler.GetParamConfigToString("none"));
		Assert.Equal(0.5f, GCCconfigsHandler.GetParamConfigFloat("ratio"));
		Assert.True(GCCconfigsHandler.GetParamConfigBool("sale"));
		Assert.True(((JSONNode)GCCconfigsHandler.GetParamConfigObject("shop"))["sale"].AsBool);
		Assert.Equal("[1,2]", GCCconfigsHandler.GetParamConfigJSONArray("packs").ToString());
		Assert.Equal(0, GCCconfigsHandler.GetParamConfigToInt("none"));
		Assert.Equal(string.Empty, GCCconfigsHandler.GetParamConfigObject("none"));
		Assert.Equal("[]", GCCconfigsHandler.GetParamConfigJSONArray("none").ToString());

		// A new app version drops the cache: without the server the bundled config is back, and a failed
		// sign-in stores no token.
		PlayerPrefs.DeleteKey("session_token");
		// Changing Application.version before Start discards the saved config, and the version is
		// set back to 1.0 right after.
		Application.version = "1.1";
		string version = Start();
		Application.version = "1.0";
		Assert.Equal("1", version);
		Assert.Equal("error", GCCStaticData.GetSessionToken());
		Assert.Equal(50, GCCconfigsHandler.GetParamConfigToInt("rewardValue"));
	}

	[Fact]
	public void SignInAnswersSocialSignInSavesTheTokenSignOutAndUnlinkRemoveIt() {
		using (Server()) {
			// A plain sign-in returns a session token; a social sign-in also saves its token, and
			// unlinking or signing out clears it back to error.
			Assert.NotNull((string)JSON.Parse(GCCauthHandler.PostRequest())["session_token"]);
			string token = (string)JSON.Parse(GCCauthHandler.AuthSocial("facebook", "fb1", "fb-token"))["session_token"];
			Assert.Equal(token, GCCStaticData.GetSessionToken());
			Assert.Contains("ok", GCCauthHandler.AuthUnlinkAccount("facebook"));
			Assert.Equal("error", GCCStaticData.GetSessionToken());

			GCCauthHandler.AuthSocial("facebook", "fb1", "fb-token");
			Assert.Contains("ok", GCCauthHandler.AuthSignOut());
			Assert.Equal("error", GCCStaticData.GetSessionToken());
			// Refused: the server's error body is the answer.
			Assert.Contains("unknown session_token", GCCauthHandler.AuthSignOut());
		}
		// With the port closed, each call returns error and the auth error code is set; AuthSocial
		// alone returns an empty string instead.
		Assert.Equal("error", GCCauthHandler.PostRequest());
		Assert.NotEqual(string.Empty, GCCStaticData.error_code_auth);
		Assert.Equal(string.Empty, GCCauthHandler.AuthSocial("facebook", "fb1", "fb-token"));
		Assert.Equal("error", GCCStaticData.GetSessionToken());
		Assert.Equal("error", GCCauthHandler.AuthSignOut());
		Assert.Equal("error", GCCauthHandler.AuthUnlinkAccount("facebook"));
	}

	[Fact]
	public void SignInsSendTheirBodyAsJsonAndASocialSignInToASilentServerEndsAtTheDeadline() {
		List<string> types = new List<string>();
		using (HttpListener listener = new HttpListener()) {
			// This raw listener takes the same port in the server's place, so the test can read
			// each request's content type.
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Task.Run(() => {
				for (int i = 0; i < 3; i++) {
					HttpListenerContext c = listener.GetContext();
					types.Add(c.Request.ContentType);
					if (i == 2) continue; // the third is never answered
					c.Response.OutputStream.Write(Encoding.UTF8.GetBytes("{\"session_token\":\"t\"}"));
					c.Response.Close();
				}
			});
			// Both sign-in calls are expected to send Content-Type application/json.
			GCCauthHandler.PostRequest();
			GCCauthHandler.AuthSocial("facebook", "fb1", "fb-token");
			Assert.Equal(new[] { "application/json", "application/json" }, types);

			// A one-second deadline makes the unanswered third request return error; the 5 s wait
			// bounds the test, and finally sets the timeout back to 10.
			GCCStaticData.url_timeOut = 1f;
			try {
				Task<string> social = Task.Run(() => GCCauthHandler.AuthSocial("facebook", "fb1", "fb-token"));
				Assert.True(social.Wait(5000));
				Assert.Equal("error", social.Result);
			} finally {
				GCCStaticData.url_timeOut = 10f;
			}
		}
	}

	[Fact]
	public void InAppReceiptIsRefusedUnlessTheServerWasToldToAcceptIt() {
		using (GccServer server = Server()) {
			Start();
			GCCinappHandler.session_token = GCCStaticData.GetSessionToken();
			// Before AcceptReceipt, the server refuses the receipt and reports the product as not
			// bought.
			Assert.Equal("error", GCCinappHandler.PostBuyInApp("receipt-1"));
			Assert.Equal("error", GCCinappHandler.GetBuyInApp("gold_bag"));

			// An accepted receipt succeeds once; posting it again is refused, and the product then
			// reads as bought and appears in the list.
			server.AcceptReceipt("receipt-1", "gold_bag");
			Assert.Contains("ok", GCCinappHandler.PostBuyInApp("receipt-1"));
			Assert.Equal("error", GCCinappHandler.PostBuyInApp("receipt-1"));
			Assert.Contains("true", GCCinappHandler.GetBuyInApp("gold_bag"));
			Assert.Contains("gold_bag", GCCinappHandler.GetInApp());
		}
	}

	[Fact]
	public void ProfileUpdateIsReadBackAndRefusedWithoutASession() {
		using (Server()) {
			Start();
			// Only the requested field comes back: reading name leaves wins out of the answer.
			GCCprofileHandler.UpdateProfile("{\"name\": \"Ann\", \"wins\": 3}");
			JSONNode profile = JSON.Parse(GCCprofileHandler.GetProfile("name"));
			Assert.Equal("Ann", (string)profile["name"]);
			Assert.Null(profile["wins"]);

			// Without the stored token, the read returns the server's error body, but the update
			// throws WebException instead.
			PlayerPrefs.DeleteKey("session_token");
			Assert.Contains("unknown session_token", GCCprofileHandler.GetProfile("name"));
			Assert.Throws<WebException>(() => GCCprofileHandler.UpdateProfile("{}"));
		}
	}
}
