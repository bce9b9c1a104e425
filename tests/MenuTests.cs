/*
 * Exercises the hint page, the result screen and stage select through Session, checking script
 * output and object state. The hint test runs a local HttpListener on a free port and points the
 * game at it with SERVER_BASE_URL, so the view log the game posts can be read and checked.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		[Fact]
		public async Task HintPageLoadsHiddenUnderTheToolbarShowsWithAViewLogAndHides()
		{
			// Binding to port 0 lets the system pick a free port, which is read and released so
			// HttpListener can take it.
			var port = new TcpListener(IPAddress.Loopback, 0);
			port.Start();
			var url = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
			port.Stop();
			using (var listener = new HttpListener())
			using (var s = new Session("hash=h1", "adenable=adoff"))
			{
				listener.Prefixes.Add(url);
				listener.Start();
				// Reset in finally so the variable does not carry into later tests in the same
				// process.
				Environment.SetEnvironmentVariable("SERVER_BASE_URL", url);
				try
				{
					s.Boot("st7");
					var view = s.Get<WebViewObject>("webViewObjectHint");
					Assert.Equal(url + "/hint.php?os=android&stage=7&adenable=adoff", view.url);
					// The page loads hidden, with its top between 100 and 130 so that it sits
					// under the toolbar.
					Assert.InRange(view.top, 100, 130);
					Assert.False(view.visible);

					// The request is awaited from before the click so it cannot be missed; WhenAny
					// with a 5 second delay makes the Same check fail, rather than hang, when no
					// post arrives.
					var request = listener.GetContextAsync();
					var output = s.Do("wait 3", "click BtnHint");
					Assert.Contains("web visible: true", output);
					Assert.Same(request, await Task.WhenAny(request, Task.Delay(5000)));
					var context = await request;
					Assert.Equal("/hint_update.php", context.Request.Url.AbsolutePath);
					// The body carries the hash from the "hash=h1" preference.
					Assert.Equal("hash=h1&os=1", await new StreamReader(context.Request.InputStream).ReadToEndAsync());
					context.Response.Close();
					Assert.True(s.Obj("Hint").activeSelf && s.Obj("HintCollider").activeSelf);

					Assert.Contains("web visible: false", s.Do("click BtnHintClose"));
					Assert.False(view.visible || s.Obj("Hint").activeSelf || s.Obj("HintCollider").activeSelf);

					// Shows the hint again after AdManager is destroyed: opening and closing must
					// still work without an exception line.
					s.Get<AdWebViewHint>("HintView").HintShow(7);
					UnityEngine.Object.Destroy(s.Obj("AdManager"));
					var shown = s.Do("wait 0.1", "click BtnHint");
					Assert.True(view.visible && s.Obj("Hint").activeSelf, shown);
					Assert.DoesNotContain("exception:", shown + s.Do("click BtnHintClose"));
					Assert.False(view.visible || s.Obj("Hint").activeSelf);
				}
				finally
				{
					Environment.SetEnvironmentVariable("SERVER_BASE_URL", null);
				}
			}
		}

		[Fact]
		public void ResultFadesInOffersReviewAndReportAndGoesHomeOnce()
		{
			using (var s = new Session("reviewurl=market://app"))
			{
				// Review opens the "reviewurl" preference and stores "Fin" under ReviewFin.
				var output = s.Boot("Result").Do("wait 2.1");
				Assert.Contains("ad: BannerShow 上段バナー", output);
				Assert.False(s.Obj("FeadOutBG").activeSelf);
				Assert.Contains("open: market://app", s.Do("click Review"));
				Assert.Equal("Fin", PlayerPrefs.GetString("ReviewFin"));
				s.Do("click NotReview");
				Assert.False(s.Obj("Review").activeSelf || s.Obj("NotReview").activeSelf);
				Assert.Contains("open: mailto:support@studio.example?subject=LakeSide%ef%bc%9a%e4%b8%8d%e5%85%b7%e5%90%88%e5%a0%b1%e5%91%8aver101", s.Do("click Report"));
				// Home is clicked twice but must load Title exactly once.
				output = s.Do("click HomeBtn", "wait 0.2", "click HomeBtn", "wait 0.5");
				Assert.Single(Regex.Matches(output, "scene: Title"));
			}
		}

		/// <summary>
		/// A stage counts as open when its button collider is on and its lock sprite is off.
		/// </summary>
		static bool Open(Session s, int stage)
		{
			return s.Get<Collider2D>("st" + stage).enabled && !s.Get<UI2DSprite>("lock" + stage).enabled;
		}

		[Fact]
		public void StagesOpenUpToProgressArrowsPageAndASelectionLoadsOnce()
		{
			using (var s = new Session("ClearStageNo=3"))
			{
				// ClearStageNo 3 opens stages 1 to 4, one past the cleared count. Stages come in
				// three groups, with the arrow hidden at each end; clicking the locked st5, then
				// st2 and st3, must load only st2.
				var output = s.Boot("StageSelect").Do("wait 0.5");
				Assert.Contains("ad: GoodAdShow", output);
				Assert.True(Enumerable.Range(1, 4).All(i => Open(s, i)));
				Assert.False(Open(s, 5));
				Assert.Equal(new[] { true, false, false }, new[] { 0, 1, 2 }.Select(i => s.Obj("StageGroup" + i).activeSelf));

				s.Do("click RightBtn", "wait 0.5");
				Assert.True(s.Obj("StageGroup1").activeSelf && s.Obj("LeftBtn").activeSelf && s.Obj("RightBtn").activeSelf);
				s.Do("click RightBtn", "wait 0.5");
				Assert.True(s.Obj("StageGroup2").activeSelf);
				Assert.False(s.Obj("RightBtn").activeSelf || s.Obj("StageGroup1").activeSelf);
				s.Do("click LeftBtn", "wait 0.5", "click LeftBtn", "wait 0.5");
				Assert.True(s.Obj("StageGroup0").activeSelf);
				Assert.False(s.Obj("LeftBtn").activeSelf);

				output = s.Do("click st5", "click st2", "click st3", "wait 1.1");
				Assert.Single(Regex.Matches(output, "scene: st"));
				Assert.Contains("scene: st2", output);
			}
		}

		[Fact]
		public void StagesPast20OpenOnlyWithAllFiveCollections()
		{
			// Past stage 20 the cleared count is not enough: with four collections, stage 20 opens
			// but 21 stays locked; with all five, ClearStageNo 22 opens up to 23 but not 24.
			using (var s = new Session("ClearStageNo=22", "Collection0=get", "Collection1=get", "Collection2=get", "Collection3=get"))
			{
				s.Boot("StageSelect").Do("wait 0.5");
				Assert.True(Open(s, 20));
				Assert.False(s.Get<Collider2D>("st21").enabled);
				Assert.Equal("collection_get", s.Get<UI2DSprite>("Collection3").sprite2D.name);
				Assert.Null(s.Get<UI2DSprite>("Collection4").sprite2D);
			}
			using (var s = new Session("ClearStageNo=22", "Collection0=get", "Collection1=get", "Collection2=get", "Collection3=get", "Collection4=get"))
			{
				s.Boot("StageSelect").Do("wait 0.5");
				Assert.True(Open(s, 21) && Open(s, 23));
				Assert.False(Open(s, 24));
			}
		}
	}
}
