/*
 * Drives each level's vehicle through the harness and checks how far its parts move and when the
 * level ends. Level 1 is the bulldozer, level 2 is the crane with its cargo, and level 3 is the
 * excavator. Tests press inputs with axis, hold and release commands, and they jump objects with
 * move. Unity reports localEulerAngles in the range 0 to 360, so a part turned back past zero
 * reads near 360.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class VehicleTests : GameTest
{
	/// <summary>
	/// Sets both preference values to the same level before loading GamePlay, then waits 0.1 s so
	/// the scene is running before any checks.
	/// </summary>
	static void Play(int level)
	{
		Preferences.Instance.Level = Preferences.Instance.LevelUnlock = level;
		Run("load GamePlay", "wait 0.1");
	}

	static Transform Part(string name) => Find(name).transform;

	[Fact]
	public void Bulldozer_ArmAndBladeTurnWithinTheirRangeAndBladeLocationFollows()
	{
		Play(1);
		// One second of raising brings the arm to 24–27°, and the blade does not turn yet.
		Run("axis BUD 1", "wait 1", "axis BUD 0");
		Assert.InRange(Part("BuldozerArm").localEulerAngles.z, 24, 27);
		Assert.Equal(0, Part("BuldozerBlade").localEulerAngles.z);
		Assert.Equal(Part("BuldozerBlade").position, Part("BladeLocation").position);
		Assert.True(Part("BladeLocation").position.y > 1.3f);
		Run("axis BUD 1", "wait 3");
		// Held longer, the arm stops near 55°, and only then has the blade turned.
		Assert.InRange(Part("BuldozerArm").localEulerAngles.z, 55, 55.3f);
		Assert.True(Part("BuldozerBlade").localEulerAngles.z > 0);
		Run("axis BUD -1", "wait 5");
		Assert.InRange(Part("BuldozerArm").localEulerAngles.z, 2.7f, 3);
		// Even after the vehicle moves, BladeLocation stays on the blade.
		Run("axis BUD 0", "move Bulldozer 0 0 5");
		Assert.Equal(Part("BuldozerBlade").position, Part("BladeLocation").position);
	}

	[Fact]
	public void Sand_FillsTheBarAndFinishCompletesTheLevelLater()
	{
		Play(1);
		// Each move crosses one sand pile, so three piles fill 3 of the bar's 40 parts (0.075).
		Run("move Bulldozer 0 0 2", "move Bulldozer 0 0 4", "move Bulldozer 0 0 6", "wait 0.1");
		Assert.True(Active("Fillingimage"));
		Assert.Equal(3 / 40f, Get<Image>("InnerBar").fillAmount);
		Assert.False(Get<MeshRenderer>("Sand2").enabled);
		Assert.True(Get<MeshRenderer>("Sand4").enabled);
		// Reaching z 11 finishes the level: the view switches to TopCam and its StartMove
		// animation runs.
		Run("move Bulldozer 0 0 11", "wait 0.1");
		Assert.True(Active("TopCam"));
		Assert.False(Active("VehicleCam"));
		Assert.Equal("StartMove", Get<Animator>("TopCam").trigger);
		Assert.False(Get<MeshRenderer>("Sand4").enabled);
		// The level-complete panel opens between 4.2 and 4.6 s after the finish.
		Run("wait 4.2");
		Assert.False(Active("pnLevelComplete"));
		Run("wait 0.4");
		Assert.True(Active("pnLevelComplete"));
	}

	[Fact]
	public void Crane_TurnsMovesTrolleyAndRopeWithinLimitsAndHookFollows()
	{
		Play(2);
		Run("axis MCLR 1", "wait 5");
		Assert.Equal(90, Part("CraneTop").localEulerAngles.y, 1);
		Run("axis MCLR -1", "wait 8", "axis MCLR 0");
		// A reading of 270 is −90°, so the top has swung 180° back from +90.
		Assert.Equal(270, Part("CraneTop").localEulerAngles.y, 1);
		Run("hold L", "wait 1", "release L");
		Assert.Equal(1, Part("Rope").localScale.y, 1);
		// Holding O lengthens the rope, here from 1 to 9 over 4 s, and the hook follows
		// hookPosition down to height 1.
		Run("hold O", "wait 4", "release O");
		Assert.Equal(9, Part("Rope").localScale.y, 1);
		Assert.Equal(Part("hookPosition").position, Part("Hook").position);
		Assert.Equal(1, Part("Hook").position.y, 1);
		Run("axis MCUD -1", "wait 2");
		// Here the trolley has been driven against its near stop at about 0.3.
		Assert.InRange(Part("Trolley").localPosition.z, 0.3f, 0.4f);
		// Held against a stop, the step ends before the rope keys are read.
		Run("hold L", "wait 0.5", "release L");
		Assert.Equal(9, Part("Rope").localScale.y, 1);
		Run("axis MCUD 1", "wait 3");
		Assert.InRange(Part("Trolley").localPosition.z, 5, 5.1f);
	}

	[Fact]
	public void Cargo_IsCarriedToTheZoneAndCountsTowardTheLevel()
	{
		// The counter is static, so it is set to zero before the level loads.
		WallTriggerLev6.CountDeActive = 0;
		Play(2);
		Assert.False(Active("CraneShift"));
		// Lowering for 2.5 s attaches Cargo1 to the hook.
		Run("hold O", "wait 2.5", "release O");
		Assert.Equal(Part("Hook"), Part("Cargo1").parent);
		// Swinging the cargo into the zone removes it and counts it.
		Run("axis MCLR 1", "wait 4", "axis MCLR 0");
		Assert.False(Active("Cargo1"));
		Assert.Equal(1, WallTriggerLev6.CountDeActive);
		for (int i = 2; i <= 11; i++)
		{
			Run("move Cargo" + i + " 3 1 0");
			// The shift button appears only after the 3rd, 6th and 9th loads, and it is clicked to
			// go on.
			Assert.Equal(i % 3 == 0 && i < 11, Active("CraneShift"));
			if (Active("CraneShift")) Run("click CraneShift");
		}
		// After the last load, the panel opens between 2.4 and 2.6 s, and the counter is back at
		// zero.
		Run("wait 2.4");
		Assert.False(Active("pnLevelComplete"));
		Run("wait 0.2");
		Assert.True(Active("pnLevelComplete"));
		Assert.Equal(0, WallTriggerLev6.CountDeActive);
	}

	[Fact]
	public void Excavator_PartsTurnOnTheirAxesWithinTheirRanges()
	{
		Play(3);
		// Two seconds of CRL turns the cab to 30°.
		Run("axis CRL 1", "wait 2", "axis CRL 0");
		Assert.Equal(30, Part("cab").localEulerAngles.y, 0);
		// All three axes are driven together, and each part stops at its own limit.
		Run("axis BUUD 1", "axis DUD 1", "axis BOUD 1", "wait 6");
		Assert.InRange(Part("bucket").localEulerAngles.z, 300, 300.5f);
		Assert.InRange(Part("dipper").localEulerAngles.z, 359, 359.3f);
		Assert.InRange(Part("boom").localEulerAngles.z, 20, 20.3f);
		Run("axis BUUD -1", "axis DUD -1", "axis BOUD -1", "wait 8");
		Assert.InRange(Part("bucket").localEulerAngles.z, 223.5f, 224);
		Assert.InRange(Part("dipper").localEulerAngles.z, 299.7f, 300);
		Assert.InRange(Part("boom").localEulerAngles.z, 1.7f, 2);
	}
}
