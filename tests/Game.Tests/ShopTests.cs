/*
 * Checks the shop: its two pages and their arrow colours, the drag and swipe carousels that snap
 * to an item, buying a heart with coins or being offered more, and buying and selecting themes and
 * the snap effect that plays. Purchases are checked in the shown text and in the saved prefs, and
 * checked again after Play.Restart where they must last. A theme's effect on play is checked by
 * which pool the arcade plates come from.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	static string Coins => ScoreProcessor.scoreProcScr.coins.text;
	static ThemesProcessor Themes => ThemesProcessor.ptr;

	[Fact]
	public void TheShopOpensOnItsPagesAndCloses()
	{
		Play.Start();
		Play.Do("click VolumeButtonScript.SlideInMain", "wait 1");
		Assert.Contains("VolumePanel", Play.Do("show"));
		// Opening the shop closes the volume panel, hides the menu and shows the cubes page.
		string shop = Play.Do("click GameController.GiftsButton", "wait 1", "show");
		Assert.Contains("Shop: PageName CUBES", shop);
		Assert.DoesNotContain("GameTexts", shop);
		Assert.DoesNotContain("MainMenu", shop);
		Assert.DoesNotContain("VolumePanel", shop);
		var nav = GiftsPageNavScript.ptr;
		// The arrow toward the current end turns grey and the other white; going back left swaps
		// them.
		Assert.Contains("Shop: PageName THEMES", Play.Do("click GiftsPageNavScript.NavigateRight", "show"));
		Assert.Equal(nav.grayCol, nav.rightButton.GetComponent<Image>().color);
		Assert.Equal(nav.whiteCol, nav.leftButton.GetComponent<Image>().color);
		Assert.Contains("Shop: PageName CUBES", Play.Do("click GiftsPageNavScript.NavigateLeft", "show"));
		Assert.Equal(nav.whiteCol, nav.rightButton.GetComponent<Image>().color);
		Assert.Equal(nav.grayCol, nav.leftButton.GetComponent<Image>().color);
		string menu = Play.Do("click GameController.GiftsExitButton", "wait 1", "show");
		Assert.DoesNotContain("Shop", menu);
		Assert.Contains("GameTexts", menu);
		Assert.Contains("MainMenu", menu);
	}

	[Fact]
	public void DraggingACarouselSnapsToAnItemWithinItsWalls()
	{
		Play.Start();
		Play.Do("click GameController.GiftsButton", "wait 1");
		var row = Object.FindObjectsOfType<CubeBuyAndSelectMenuSlideScript>().Single().transform;
		Assert.Contains("Text Extra Life", Play.Do("show"));
		// A 240-pixel leftward drag snaps the row one item, 120 units, and enlarges and focuses
		// item 1.
		Assert.Contains("Text 30 Second Shield", Play.Do("drag 600 900 360 900", "wait 1", "show"));
		Assert.Equal(-120, row.localPosition.x);
		var item = row.GetChild(1).GetComponent<SelectableCubeRotation>();
		Assert.True(item.enlarged && item.enableFocusAnim);
		Assert.True(row.GetChild(5).gameObject.activeSelf);
		// A finger's swipe moves a row on from where it is, as a drag does.
		Play.Do("swipe 600 900 360 900", "wait 1");
		Assert.Equal(-240, row.localPosition.x);
		// A drag of 1800 pixels stops at the row's last item, -360. Dragging as far back stops at
		// 0.
		Assert.Contains("Text Tap to Spin", Play.Do("drag 900 900 -900 900", "wait 1", "show"));
		Assert.Equal(-360, row.localPosition.x);
		Assert.Contains("Text Extra Life", Play.Do("drag -900 900 900 900", "wait 1", "show"));
		Assert.Equal(0, row.localPosition.x);

		Play.Do("click GiftsPageNavScript.NavigateRight");
		var themes = ThemesMenuSlideScript.ptr.transform;
		// The themes row snaps in the same 120-unit steps and stops at -480.
		Assert.Contains("Text GRAPEVINE", Play.Do("drag 600 900 360 900", "wait 1", "show"));
		Assert.Equal(-120, themes.localPosition.x);
		Play.Do("swipe 600 900 360 900", "wait 1");
		Assert.Equal(-240, themes.localPosition.x);
		Assert.Contains("Text COMING SOON!", Play.Do("drag 900 900 -900 900", "wait 1", "show"));
		Assert.Equal(-480, themes.localPosition.x);
	}

	[Fact]
	public void AHeartIsBoughtWithEnoughCoinsElseMoreCoinsAreOffered()
	{
		Play.Start("Coin%20Count=30");
		// Item 1 is a heart: 30 coins drop to 10 and one heart is added. Both are saved, and the
		// buy effect plays.
		Play.Do("click GameController.GiftsButton", "click PurchasableScript.ProcessButton 1", "wait 0.05");
		Assert.Equal("10", Coins);
		Assert.Equal("1", HeartCountScript.ptr.heartText.text);
		Assert.Equal(10, PlayerPrefs.GetFloat("Coin Count"));
		Assert.Equal(1, PlayerPrefs.GetFloat("Heart Count"));
		Assert.True(ItemBuyEffectParentScript.ptr.transform.GetChild(0).gameObject.activeSelf);
		for (int i = 0; i < 2; i++)
		{
			// With 10 coins left, each try opens the no-coins popup and takes nothing. The shop is
			// reopened after the popup is closed.
			Assert.Contains("NoCoinsPopup: Message GET MORE COINS!", Play.Do("click PurchasableScript.ProcessButton 1", "wait 1", "show"));
			Assert.Equal("10", Coins);
			Assert.DoesNotContain("NoCoinsPopup", Play.Do("click NoCoinsPopupScript.EnableDisappearMain", "wait 1", "show"));
			Play.Do("click GameController.GiftsButton");
		}
		Play.Restart();
		// The purchase survives a restart.
		Assert.Contains("GameTexts: Coins 10 | Hearts 1", Play.Do("show"));
	}

	[Fact]
	public void ThemesAreBoughtOnceSelectedAndKept()
	{
		Play.Start("Coin%20Count=150");
		// Theme button 2 buys theme 1 with 100 of the 150 coins and saves its purchase status. It
		// then relabels the button SELECT, selects the theme and earns its achievement.
		Play.Do("click GameController.GiftsButton", "click GiftsPageNavScript.NavigateRight", "click PurchasableScript.ProcessThemeButton 2");
		Assert.Equal("50", Coins);
		Assert.Equal(50, PlayerPrefs.GetFloat("Coin Count"));
		Assert.Equal(1, PlayerPrefs.GetInt("THEME_PURCHASE_STATUS_1"));
		Assert.Equal("SELECT", ThemesMenuSlideScript.ptr.themesBuyButtonsTxtList[1].text);
		Assert.Equal(1, Themes.currThemeIndex);
		Assert.Equal(1, PlayerPrefs.GetInt("CURRENT_THEME_INDEX"));
		Assert.True(Social.achievements.ContainsKey("ACHIEVEMENT_ID_GRAPEVINE_THEME"));
		// With only 50 coins, button 3 changes nothing. Selecting theme 0 and then theme 1 again
		// costs nothing.
		Play.Do("click PurchasableScript.ProcessThemeButton 3");
		Assert.Equal("50", Coins);
		Assert.Equal(1, Themes.currThemeIndex);
		Play.Do("click PurchasableScript.ProcessThemeButton 1", "click PurchasableScript.ProcessThemeButton 2");
		Assert.Equal("50", Coins);
		Assert.Equal(1, Themes.currThemeIndex);
		Play.Do("click GameController.GiftsExitButton", "wait 2");
		// After leaving the shop only theme 1 shows, and an arcade run then takes its plates from
		// the grapes pool.
		Assert.Equal(new[] { false, true, false, false }, ThemesParentScript.ptr.themesList.Select(t => t.gameObject.activeSelf));
		Board.Arcade();
		Play.Do("wait 2");
		var grapes = PlatesProcessor.platesProcScr.grapesPoolerObj.GetComponent<ObjectPoolerAndTag>().pooledObjects;
		Assert.All(Object.FindObjectsOfType<PlateExploder>(), p => Assert.Contains(p.gameObject, grapes));

		// The purchase and the selection are restored after a restart.
		Play.Restart();
		Assert.Equal(1, Themes.currThemeIndex);
		Assert.True(ThemesParentScript.ptr.themesList[1].gameObject.activeSelf);
		Play.Do("click GameController.GiftsButton");
		Assert.Equal("SELECT", ThemesMenuSlideScript.ptr.themesBuyButtonsTxtList[1].text);
	}

	[Fact]
	public void TheSnapEffectReplaysOnEachSelection()
	{
		Play.Start();
		Play.Do("click GameController.GiftsButton", "click GiftsPageNavScript.NavigateRight");
		var snap = SnapToSelectedEffect.ptr.snapToSelectAnim;
		for (int i = 0; i < 2; i++)
		{
			// Each selection sets the snap animation flag, and the flag is cleared within 1 s.
			Play.Do("click PurchasableScript.ProcessThemeButton 1");
			Assert.True(snap.GetBool("AnimateSnapEffect"));
			Play.Do("wait 1");
			Assert.False(snap.GetBool("AnimateSnapEffect"));
		}
	}
}
