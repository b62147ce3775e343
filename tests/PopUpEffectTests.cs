/*
 * Exercises PopUpEffect on a bare object whose private fields are set while it is inactive, so
 * enabling it afterwards runs the hide-on-enable path.
 */
using UnityEngine;
using Xunit;

public class PopUpEffectTests : GameTest
{
	private readonly CanvasGroup group;
	private readonly PopUpEffect popUp;

	public PopUpEffectTests()
	{
		GameObject go = new GameObject("PopUp");
		go.SetActive(false);
		group = go.AddComponent<CanvasGroup>();
		popUp = go.AddComponent<PopUpEffect>();
		Scene.Set(popUp, "m_CanvasGroup", group);
		Scene.Set(popUp, "m_HideOnEnable", true);
		go.SetActive(true);
	}

	[Fact]
	public void HiddenOnEnableThenFadesInAndOutFromTheCurrentAlpha()
	{
		Assert.Equal(0f, group.alpha);
		Assert.False(group.interactable);

		popUp.Show();
		// A 0.25 s fade-in gives alpha 0.5; fading out from there drops it to 0.25 in the next
		// 0.25 s.
		PlayerLoop.Run(0.25f);
		Assert.Equal(0.5f, group.alpha, 3);
		Assert.True(popUp.Shown);

		popUp.Hide();
		PlayerLoop.Run(0.25f);
		Assert.Equal(0.25f, group.alpha, 3);
		PlayerLoop.Run(0.3f);
		Assert.Equal(0f, group.alpha);
		Assert.False(popUp.Shown);
		Assert.False(group.blocksRaycasts);
	}

	[Fact]
	public void AutoHideFadesOutAfterItsTime()
	{
		Scene.Set(popUp, "m_AutoHide", true);
		popUp.Show();
		// Auto-hide keeps full alpha through 0.9 s and reaches 0 by 1.7 s.
		PlayerLoop.Run(0.6f);
		Assert.Equal(1f, group.alpha);
		PlayerLoop.Run(0.3f);
		Assert.Equal(1f, group.alpha);
		PlayerLoop.Run(0.8f);
		Assert.Equal(0f, group.alpha);
		Assert.False(popUp.Shown);
	}
}
