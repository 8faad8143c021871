using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
	private static string Shader(Menu menu, int ball)
	{
		return menu.Balls[ball].GetComponent<MeshRenderer>().material.shader.name;
	}

	private static void Tap(Transform ball)
	{
		ball.gameObject.SendMessage("OnMouseUpAsButton");
	}

	private static Menu Front(int ball)
	{
		Menu menu = Scenes.BuildMenu();
		Scenes.Turn(menu, ball);
		Engine.Step(10);
		return menu;
	}

	[Fact]
	public void OpeningTintsEachBallByOwnership()
	{
		GameStateSingleton.Instance.BuyAvatar("magic");
		GameStateSingleton.Instance.SetCurrentAvatar("magic");

		Menu menu = Scenes.BuildMenu();

		// chicken: bought; sun: unbought with a texture; footy: unbought without; magic: current.
		Assert.Equal(new[] { "Colored", "Grayscale", "Colored", "Standard", "Colored" }, menu.Balls.Select((b, i) => Shader(menu, i)));
		Assert.Same(menu.Balls[3], menu.Selector.parent);
	}

	[Fact]
	public void TheFrontBallShowsItsEntry()
	{
		Menu menu = Front(1);

		Assert.Same(menu.Balls[1], menu.Carousel.CurrentSelectedAvatar);
		Assert.Equal("太 阳", menu.Name.text);
		Assert.Equal("金币*200", menu.Price.text);
		Assert.True(menu.Carousel.BuyButton.gameObject.activeSelf);
		Assert.False(menu.Carousel.SelectButton.gameObject.activeSelf);
		Assert.True(menu.Balls[1].GetComponent<AudioSource>().isPlaying);
		Assert.False(menu.Balls[0].GetComponent<AudioSource>().isPlaying);
		Assert.True(menu.Balls[1].localScale.x > 1.5f && menu.Balls[0].localScale.x < .6f);
		// It reports itself once while it stays in front.
		menu.Name.text = string.Empty;
		Engine.Step();
		Assert.Equal(string.Empty, menu.Name.text);

		// The free chicken clears the sun's price, on the label and in the static copies.
		Scenes.Turn(menu, 0);
		Engine.Step(3);
		Assert.Equal("帅 鸡 球", menu.Name.text);
		Assert.Equal(string.Empty, menu.Price.text);
		Assert.Equal(string.Empty, CharacterActivation._pricetext);
		Assert.Equal("帅 鸡 球", CharacterActivation._nametext);
		Assert.True(menu.Carousel.SelectButton.gameObject.activeSelf);
	}

	[Fact]
	public void TappingTheFrontUnboughtBallBuysItWhenTheCoinsCoverIt()
	{
		Menu menu = Front(1);
		GameStateSingleton.Instance.TotalCoins = 150;
		Tap(menu.Balls[1]);
		Assert.Equal(150, GameStateSingleton.Instance.TotalCoins);
		Assert.False(GameStateSingleton.Instance.IsAvatarBought("sun"));

		GameStateSingleton.Instance.TotalCoins = 250;
		Tap(menu.Balls[0]);
		Assert.Equal(250, GameStateSingleton.Instance.TotalCoins);

		Tap(menu.Balls[1]);
		Assert.Equal(50, GameStateSingleton.Instance.TotalCoins);
		Assert.True(GameStateSingleton.Instance.IsAvatarBought("sun"));
		Assert.Equal("Colored", Shader(menu, 1));
		Assert.False(menu.Carousel.BuyButton.gameObject.activeSelf);
		Assert.True(menu.Carousel.SelectButton.gameObject.activeSelf);
	}

	[Fact]
	public void TappingTheFrontBoughtBallPlaysIt()
	{
		GameStateSingleton.Instance.BuyAvatar("sun");
		Menu menu = Front(1);

		Tap(menu.Balls[1]);

		Assert.Same(menu.Balls[1], menu.Selector.parent);
		Assert.Equal("sun", GameStateSingleton.Instance.GetCurrentAvatar());
		Assert.Equal("Play", menu.Carousel.Roseta.lastTrigger);
		Assert.False(menu.Carousel.BuyButton.gameObject.activeSelf);
		Assert.False(menu.Carousel.SelectButton.gameObject.activeSelf);
		Engine.Step(60);
		Assert.True(Vector3.Distance(menu.Balls[1].forward, Vector3.back) < .05f);
		Assert.True(Vector3.Distance(menu.Balls[0].forward, Vector3.back) > .1f);
		Assert.Equal(1f, menu.Carousel.LoaderVigniete.localScale.x);
		Engine.Step(10);
		Assert.True(menu.Carousel.LoaderVigniete.localScale.x > 1f);
		Assert.Equal("menu", SceneManager.GetActiveScene().name);
		Engine.Step(40);
		Assert.Equal("gameplay", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void BackLoadsTheGameplayWithoutTheWait()
	{
		Menu menu = Scenes.BuildMenu();

		menu.Carousel.Back();
		Engine.Step(40);

		Assert.Equal("gameplay", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void APaidAvatarIsHandedToTheCarousel()
	{
		Menu menu = Front(3);

		menu.Analytics.onPaySucess("支付失败");
		Assert.False(GameStateSingleton.Instance.IsAvatarBought("magic"));
		Assert.True(menu.Carousel.BuyButton.gameObject.activeSelf);
		Assert.Equal("Grayscale", Shader(menu, 3));

		menu.Analytics.onPaySucess("支付成功");
		Assert.True(GameStateSingleton.Instance.IsAvatarBought("magic"));
		Assert.True(menu.Carousel.SelectButton.gameObject.activeSelf);
		Assert.Equal("Colored", Shader(menu, 3));

		// Another front ball keeps its Buy button.
		Scenes.Turn(menu, 1);
		Engine.Step(3);
		menu.Analytics.onPaySucess("支付成功");
		Assert.True(menu.Carousel.BuyButton.gameObject.activeSelf);
	}

	[Fact]
	public void RestoreAllRecoloursEveryBallOfThatName()
	{
		Menu menu = Scenes.BuildMenu();

		menu.Carousel.restoreALL("sun");

		Assert.Equal("Colored", Shader(menu, 1));
		Assert.Equal("Grayscale", Shader(menu, 3));
	}
}
