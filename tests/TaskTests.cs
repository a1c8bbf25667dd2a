/*
 * Checks the goal page and goal panel in the Game scene. It covers picking a goal set from the
 * taskIndex or IsRandomTask prefs, counters shown as "done / target", and hiding a goal once it is
 * met. It also covers closing the page with Escape and gating the Ok and arrow buttons on the
 * tutorial step in GameManager.tCount. Text reads a counter slot from GameplayManager.UIGUIText.
 */
using UnityEngine;
using Xunit;

public class TaskTests : SceneTest
{
	static string Text(int slot)
	{
		return GameplayManager.Instance.UIGUIText[slot].text;
	}

	[Fact]
	public void GoalSetIsPickedAndEachGoalHidesOnceDone()
	{
		Load("Game", ("taskIndex", 2));
		TaskHandler tasks = TaskHandler.Instance;
		// Set 2 has targets 3, 4, 1 and 3, which add up to the total of 11.
		Assert.Equal(new[] { "0 / 3", "0 / 4", "0 / 1", "0 / 3" }, new[] { Text(0), Text(1), Text(2), Text(3) });
		Assert.Equal(11, tasks.totalTask);
		Assert.False(tasks.targetHideTexture[2].enabled || tasks.targetHideTexture[6].enabled);

		// Meeting the third goal's target of 1 enables hide textures 2 and 6 and empties its text,
		// while the fourth goal stays visible.
		tasks.mtThird = 1;
		Frames(1);
		Assert.True(tasks.targetHideTexture[2].enabled && tasks.targetHideTexture[6].enabled);
		Assert.Equal("", Text(2));
		Assert.Equal("0 / 3", Text(3));
		Assert.False(tasks.targetHideTexture[3].enabled);
	}

	[Fact]
	public void RandomGoalSetIsFourToEight()
	{
		Load("Game", ("IsRandomTask", 1));
		// Indexes run from 0 to 8, and over 60 reloads only sets 4 to 8 may be picked.
		bool[] picked = new bool[9];
		for (int i = 0; i < 60; i++)
		{
			Scenes.Load("Game");
			Frames(1);
			int index = TaskHandler.Instance.currentTaskIndex;
			picked[index] = true;
			// The first counter shows the picked set's target from mFrist.
			Assert.Equal("0 / " + TaskHandler.Instance.mFrist[index], Text(0));
		}
		Assert.Equal(new[] { false, false, false, false, true, true, true, true, true }, picked);
	}

	[Fact]
	public void EscapeClosesTheGoalPage()
	{
		Load("Game");
		Key();
		Assert.Equal(eGAME_STATE.PlayState, GameplayManager.Instance.mGameState);
		Assert.NotNull(Find("InGameUI"));
		Assert.Null(Find("TaskPage"));
	}

	[Fact]
	public void OkAnswersOnlyAtTutorialStepZero()
	{
		Load("Game");
		Assert.NotNull(Find("PressOk"));
		Input.Click(10, 10);
		Frames(1);
		// At tutorial step 2, Ok does nothing and the state stays TaskState.
		GameManager.Instance.tCount = 2;
		Click("Btn_Ok");
		Assert.Equal(eGAME_STATE.TaskState, GameplayManager.Instance.mGameState);

		GameManager.Instance.tCount = 0;
		// At step 0, Ok advances the step to 1 and closes the page.
		Click("Btn_Ok");
		Assert.Equal(1, GameManager.Instance.tCount);
		Assert.Null(Find("TaskPage"));
		Assert.NotNull(Find("InGameUI"));
	}

	[Fact]
	public void ArrowSlidesThePanelInAndOut()
	{
		// With the tutorial complete, the arrow works at any step.
		Load("Game", ("IsTutorialComplete", 1));
		Key();
		Transform panel = Find("TaskPanel").transform;
		Click("Btn_Arrow");
		Frames(10);
		// After 10 frames the panel is mid-slide, between its two resting heights.
		Assert.InRange(panel.position.y, 0.81f, 0.98f);
		Click("Btn_Arrow");
		Frames(30);
		// It rests at y 0.8 when open, with arrow_up shown, and at 0.99 when closed.
		Assert.Equal(0, Vector3.Distance(new Vector3(0.27f, 0.8f, 0), panel.position), 4);
		Assert.Equal("arrow_up", Find("Btn_Arrow").guiTexture.texture.name);
		Assert.Equal("0 / 1", Text(4));

		Click("Btn_Arrow");
		Frames(40);
		Assert.Equal(0, Vector3.Distance(new Vector3(0.27f, 0.99f, 0), panel.position), 4);
		Assert.Equal("arrow_down", Find("Btn_Arrow").guiTexture.texture.name);

		// Game over removes the panel.
		GameplayManager.Instance.mGameState = eGAME_STATE.GameOverState;
		Frames(1);
		Assert.Null(Find("TaskPanel"));
	}

	[Fact]
	public void ArrowAnswersOnlyAtTutorialStepFourAndHidingMovesToStepFive()
	{
		Load("Game");
		Key();
		Transform panel = Find("TaskPanel").transform, tutorial = GameplayManager.Instance.TutorialText.transform;
		Click("Btn_Arrow");
		Frames(40);
		// At step 0 with the tutorial unfinished, the click is ignored and the panel stays up.
		Assert.Equal(0.99f, panel.position.y, 4);

		GameManager.Instance.tCount = 4;
		Click("Btn_Arrow");
		Frames(40);
		Assert.Equal(0.8f, panel.position.y, 4);
		// At step 4 the panel opens, and the tutorial text sits at x 500.
		Assert.Equal(500, tutorial.localPosition.x);

		Click("Btn_Arrow");
		// Hiding the panel at step 4 moves to step 5 at once, without a frame, and shows "Go!" at
		// x 0.5.
		Assert.Equal(5, GameManager.Instance.tCount);
		Assert.Equal("Go!", GameplayManager.Instance.TutorialText.text);
		Assert.Equal(0.5f, tutorial.localPosition.x);
	}
}
