/*
 * Checks the parts that reach the local server: the update notifier, which compares store versions
 * per platform, and the cross-promotion, which loads an image and retries once.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ServerTests : GameTest
{
	private static CheckForUpdate Build(RuntimePlatform platform, string storeServer)
	{
		// The platform is set before the build, and the returned component can still be changed
		// before the first frame runs.
		Application.platform = platform;
		Scene.Build(storeServer);
		return At<CheckForUpdate>("UpdateNotifier");
	}

	[Fact]
	public void ANewerStoreVersionShowsTheUpdateNotifierAndErrorsOnlyLog()
	{
		Build(RuntimePlatform.Android, server);
		PlayerLoop.Run(1f);
		Assert.Equal(1f, At<CanvasGroup>("UpdateNotifier").alpha);

		PlayerLoop.End();
		// With currentIosVersion at 1.0.10 the store's version is not newer, so the notifier stays
		// hidden.
		Build(RuntimePlatform.IPhonePlayer, server).currentIosVersion = "1.0.10";
		PlayerLoop.Run(1f);
		Assert.Equal(0f, At<CanvasGroup>("UpdateNotifier").alpha);

		PlayerLoop.End();
		Build(RuntimePlatform.Android, "http://127.0.0.1:1");
		PlayerLoop.Run(1f);
		Assert.Equal(0f, At<CanvasGroup>("UpdateNotifier").alpha);
		Assert.Contains("Connection refused", log.ToString());

		PlayerLoop.End();
		Build(RuntimePlatform.Android, server).googlePlayUrl = server + "/game.php";
		PlayerLoop.Run(1f);
		Assert.Equal(0f, At<CanvasGroup>("UpdateNotifier").alpha);
	}

	[Fact]
	public void TheCrossPromotionLoadsFitsTheCanvasShowsAndOpensThePlatformsUri()
	{
		Application.platform = RuntimePlatform.Android;
		Launch();
		PlayerLoop.Run(1f);
		Assert.Equal(512, At<RawImage>("CrossPromotion/PromoImage").texture.width);
		// The 512-wide texture is shown at 960x1920, the full height of the test screen.
		Assert.Equal(new Vector2(960f, 1920f), At<RectTransform>("CrossPromotion/PromoImage").sizeDelta);
		Assert.Equal(1f, At<CanvasGroup>("CrossPromotion").alpha);

		Click("PromoImage");
		Assert.Contains("OpenURL: market://details?id=com.example.promoted", log.ToString());
		Application.platform = RuntimePlatform.IPhonePlayer;
		Click("PromoImage");
		Assert.Contains("OpenURL: itms-apps://itunes.apple.com/app/id000000000", log.ToString());

		Relaunch();
		PlayerLoop.Run(1f);
		Assert.Equal(1f, At<CanvasGroup>("CrossPromotion").alpha);
	}

	[Fact]
	public void AFailedPromotionRequestIsTriedOnceMore()
	{
		Scene.Build(server + "/missing");
		PlayerLoop.Run(1f);

		// Splitting on the error text and subtracting one counts its occurrences: 2 means the
		// request was made and then tried once more.
		Assert.Equal(2, log.ToString().Split("[ERROR -> LoadCrossPromotion()]: 404 Not Found").Length - 1);
		Assert.Equal(0f, At<CanvasGroup>("CrossPromotion").alpha);
	}
}
