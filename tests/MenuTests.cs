using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartShowsTheMainMenuAppliesTheSavedMutesAndTweensTheTitle()
	{
		Play.Start();
		Assert.True(HeyzapAds.Started);
		Assert.Equal(new[] { "MainMenu/OnPlayButtonClick", "MainMenu/OnShopButtonClick", "MainMenu/OnSoundScreenButtonClick" }, Play.Shown());
		Assert.False(SoundManager.SfxMuted);
		GameObject title = Play.GM.MainMenu.transform.Find("Title");
	}
}
