/*
 * Runs the parking layout's jobs, chosen by passing true to GameTest: the tutorial note and a
 * container truck that is filled at its site and then delivered to the goal.
 */
using UnityEngine;
using Xunit;

/// <summary>The jobs of the parking layout (the start's "parking" argument).</summary>
public class ParkingJobTests : GameTest {

	public ParkingJobTests () : base (true) { }

	[Fact]
	public void J7_TutorialLevelShowsTheNoteUntilEndedAndSaves () {
		// The note shows at once and Continue appears between 0.1 and 1.6 s; ending the tutorial
		// saves showTutorial as 0.
		Load (2, 0);
		Run (0.1f);
		Assert.True (Active ("Note"));
		Assert.False (Active ("Continue"));
		Run (1.5f);
		Assert.True (Active ("Continue"));
		Get<TutorialLevel> ("Level 1").EndTutorial ();
		Frame ();
		Assert.False (Active ("Note"));
		Assert.Equal (0, Saved ("showTutorial"));
	}

	[Fact]
	public void J8_ParkingLevelFillsAtTheSiteThenCompletesAtTheGoal () {
		Load (2, 1);
		ArrowController1 arrow = Get<ArrowController1> ("ContainerTruck1");
		Assert.Equal (Find ("ContainerTruck1").transform, Get<RCC_Camera> ("Main Camera").playerCar);
		Assert.True (Active ("Containers"));
		Assert.False (Active ("Logs"));
		Assert.False (Active ("OilRefinary"));
		Assert.Equal (Find ("ContainerFilling"), arrow.LookatTarget);
		Drive ("ContainerTruck1", "ContainerFilling", 2.5f);
		// Time stops while the fill bar runs and is back at 1 after 2.5 s more, with the arrow
		// then on CompleteObject. The level completes only after more than 4 s at the goal, and
		// has done so by 5.5 s.
		Assert.Equal (0, Time.timeScale);
		Assert.True (Active ("FillBar"));
		Run (2.5f);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (Find ("CompleteObject"), arrow.LookatTarget);
		Drive ("ContainerTruck1", "CompleteObject", 4);
		Assert.False (Active ("LevelComplete"));
		Run (1.5f);
		Assert.True (Active ("LevelComplete"));
		Assert.Equal (1, Saved ("Level2"));
	}
}
