/*
 * Checks the menu and loading scenes. GameManager keeps its first instance and field values
 * through a scene change. The menu and loading goat heads follow fixed frame timings for showing,
 * hiding and their IdelNo animator value. The idle choice covers 0 to 5, and a sound plays only on
 * the main page. Timings are counted in frames after the triggering message.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void GameManagerKeepsItsFirstInstanceAcrossLoads()
	{
		Load("Menu");
		GameManager first = GameManager.Instance;
		first.tCount = 3;
		Scenes.Load("Loading");
		Frames(1);
		Assert.Same(first, GameManager.Instance);
		Assert.Equal(3, GameManager.Instance.tCount);
		// Loading must not leave a second GameManager behind.
		Assert.Single(Object.FindObjectsOfType(typeof(GameManager)));
	}

	[Fact]
	public void MenuHeadShowsAndHidesOnTime()
	{
		Load("Menu");
		GameObject head = Find("GoatHead");
		Animator animator = head.GetComponent<Animator>();
		Assert.False(animator.enabled);

		head.SendMessage("EnableAnimator");
		Assert.True(head.renderer.enabled && animator.enabled);
		// IdelNo is still 0 after 14 frames and becomes 100 by frame 16.
		Frames(14);
		Assert.Equal(0, animator.GetInteger("IdelNo"));
		Frames(2);
		Assert.Equal(100, animator.GetInteger("IdelNo"));

		head.SendMessage("DisableAniamtor");
		// Hiding sets IdelNo to 10 at once. The renderer stays on through 24 frames and is off,
		// with IdelNo back at 0, after 26 frames.
		Assert.Equal(10, animator.GetInteger("IdelNo"));
		Frames(24);
		Assert.True(head.renderer.enabled);
		Frames(2);
		Assert.Equal(0, animator.GetInteger("IdelNo"));
		Assert.False(head.renderer.enabled || animator.enabled);
	}

	[Fact]
	public void MenuHeadIdlesFromZeroToFiveAndSoundsOnTheMainPageOnly()
	{
		Load("Menu");
		GameObject head = Find("GoatHead");
		AudioSource sound = Find("SoundHandler").GetComponent<AudioSource>();
		GoatMenuHandler.Instance.mCurrentPage = GoatMenuHandler.CURRENTPAGE.LEVEL_SELECTION;
		HashSet<int> idles = new HashSet<int>();
		// The pick is random, so 300 calls are used to expect every value from 0 to 5 to show up.
		for (int i = 0; i < 300; i++)
		{
			head.SendMessage("GoatHeadAniamtionChange");
			idles.Add(head.GetComponent<Animator>().GetInteger("IdelNo"));
		}
		Assert.Equal(new HashSet<int> { 0, 1, 2, 3, 4, 5 }, idles);
		// Away from the MAIN page the idle change plays no sound.
		Assert.False(sound.isPlaying);

		GoatMenuHandler.Instance.mCurrentPage = GoatMenuHandler.CURRENTPAGE.MAIN;
		head.SendMessage("GoatHeadAniamtionChange");
		Assert.True(sound.isPlaying);
	}

	[Fact]
	public void LoadingHeadShowsItselfOnStart()
	{
		Load("Loading");
		GameObject head = Find("LoadingHead");
		Assert.True(head.renderer.enabled);
		Frames(14);
		Assert.Equal(0, head.GetComponent<Animator>().GetInteger("IdelNo"));
		Frames(2);
		Assert.Equal(100, head.GetComponent<Animator>().GetInteger("IdelNo"));
	}
}
